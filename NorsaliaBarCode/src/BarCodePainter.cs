/*
 * Fits a barcode into a target rectangle on a Graphics and paints its background, bars and caption
 * text. Draw runs the steps in a fixed order. DrawInit reads the module count and reference bar
 * width. CalcActualRect snaps the rectangle so each module spans a whole number of device pixels
 * and sets the world-units-per-module scale. PrepareDC builds the fonts and metrics, and
 * CalcPositions turns margins and text heights into top and bottom gaps for each kind of bar.
 * DrawBars then places every bar and records the edges of the bar groups, which DrawTexts uses to
 * position caption characters; DrawEnd reports the final rectangle back to the barcode. All
 * intermediate results pass between these steps through instance fields.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Microsoft.Win32;

/**
 * <summary>
 * Draws BarCode on System.Drawing.Graphics
 * </summary>
 * */
namespace Norsalia.BarCode
{
	/// <summary>
	/// Holds the whole state of one drawing pass: the target Graphics, the flags (which the steps
	/// below also adjust), the computed scale and gaps, and the bar-group edges.
	/// </summary>
	internal class BarCodePainter
	{
		/// <summary>
		/// Bit flags that are OR-ed together and decoded only by DrawAlignedChars. TA_BASELINE and
		/// TA_LEFT are never tested, so they act as the default when no other vertical or
		/// horizontal flag is set.
		/// </summary>
		internal const uint TA_BASELINE = 16;
		internal const uint TA_BOTTOM = 32;
		internal const uint TA_CENTER = 4;
		internal const uint TA_LEFT = 1;
		internal const uint TA_RIGHT = 2;
		internal const uint TA_TOP = 8;
		internal const uint TA_VCENTER = 64;


		/// <summary>
		/// Sets _vrcActualRect, _vrcActualRect2 and the per-module scale (_vxUPM/_vxd horizontally,
		/// _vyUPM/_vyd vertically) that every later step uses to turn module units into world
		/// coordinates. The module count must be non-zero, because both paths divide by it.
		/// </summary>
		private void CalcActualRect()
		{
			RectangleF rect;
			int span;
			PointF[] corners;
			int alignedSpan;
			PointF[] origCorners;
			int i;
			int width;
			float dyPerPixel;
			float widthScale;
			int pixelsPerModuleH;
			int height;
			float dxPerPixel;
			float heightScale;
			int pixelsPerModuleV;
			int dx;
			int dy;
			// Without pixel alignment the rectangle is used as given, and one module is
			// Width/_iModuleNum world units wide, because _vxUPM holds the width and _vxd the
			// module count.
			if(((_flags & BarCodeDrawFlags.NotPixelAligned) != 0))
			{
				rect = new RectangleF(_rectOrig.Location, _rectOrig.Size);
				_vxUPM = rect.Width;
				_vxd = _iModuleNum;
				_vyUPM = _vxUPM;
				_vyd = _vxd;
				_vrcActualRect = new RectangleF(rect.Location, rect.Size);
				_vrcActualRect2 = new RectangleF(_vrcActualRect.Location, _vrcActualRect.Size);
				return;
			}
			rect = new RectangleF(_rectOrig.Location, _rectOrig.Size);
			
			// Works on the four corners in device pixels, so alignment is done in real pixels even
			// when the world transform scales or rotates the drawing.
			corners = new PointF[]{new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom)};
			_g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, corners);
			// Rounds to the nearest whole pixel, with +0.5 before truncation. A negative
			// coordinate truncates toward zero.
			for(i = 0; i < 4; i++)
			{
				corners[i].X = (int)(corners[i].X + 0.5f);
				corners[i].Y = (int)(corners[i].Y + 0.5f);
			}
			// Keeps the rounded, unaligned corners so the alignment shifts below can measure how
			// much room the snapping freed.
			origCorners = (PointF[])corners.Clone();
			// Chooses the axis the bars run along. If the top edge moves more in X than in Y in
			// device space, the modules are laid out horizontally; otherwise (for example under a
			// 90-degree rotation) they are laid out vertically.
			if(((float)System.Math.Abs((corners[1].X - corners[0].X)) >= (float)System.Math.Abs((corners[1].Y - corners[0].Y))))
			{
				width = (int)((corners[1].X - corners[0].X) + 0.5f);
				span = width;
				// Whole pixels per module, truncated. For example, a 250 px span with 95 modules
				// gives 2 px per module and an aligned span of 190 px, which leaves 60 px unused.
				pixelsPerModuleH = (span) / _iModuleNum;
				// A span narrower than the module count would give 0, so this forces one pixel per
				// module in the span's direction, and the barcode then overflows the rectangle. A
				// negative span (a mirrored transform) keeps its sign.
				if((pixelsPerModuleH == 0))
				{
					if((span >= 0))
					{
						pixelsPerModuleH = 1;
					}
					else
					{
						pixelsPerModuleH = -1;
					}
				}
				alignedSpan = (_iModuleNum) * (pixelsPerModuleH);
				// Slope of the top edge per pixel of width. The new right corners keep the edge's
				// tilt when it is shortened to alignedSpan, and a zero width avoids a division by
				// zero.
				dyPerPixel = (((width) == 0) ? 0f : (((corners[1].Y - corners[0].Y)) / ((width))));
				corners[1].Y = (int)(((corners[0].Y + ((alignedSpan) * (dyPerPixel)))) + 0.5f);
				corners[1].X = (int)(((corners[0].X + alignedSpan)) + 0.5f);
				corners[2].Y = (int)(((corners[3].Y + ((alignedSpan) * (dyPerPixel)))) + 0.5f);
				corners[2].X = (int)(((corners[3].X + alignedSpan)) + 0.5f);
				// Shrinks the side edges by the same factor as the width. In the example above,
				// 190/250 = 0.76, so a 100 px high rectangle becomes 76 px high, and the bars keep
				// their proportions.
				if(((_flags & BarCodeDrawFlags.RetainAspectRatio) != 0))
				{
					widthScale = (((width) == 0) ? 0f : (((corners[1].X - corners[0].X)) / ((width))));
					corners[2].X = (int)(((corners[1].X + (((corners[2].X - corners[1].X)) * (widthScale)))) + 0.5f);
					corners[2].Y = (int)(((corners[1].Y + (((corners[2].Y - corners[1].Y)) * (widthScale)))) + 0.5f);
					corners[3].X = (int)(((corners[0].X + (((corners[3].X - corners[0].X)) * (widthScale)))) + 0.5f);
					corners[3].Y = (int)(((corners[0].Y + (((corners[3].Y - corners[0].Y)) * (widthScale)))) + 0.5f);
				}
			}
			else
			{
				// Mirror of the horizontal branch with X and Y swapped: modules are counted along
				// the top edge's Y extent, and the tilt comes from its X change.
				height = (int)((corners[1].Y - corners[0].Y) + 0.5f);
				span = (int)((corners[1].Y - corners[0].Y) + 0.5f);
				pixelsPerModuleV = (span) / _iModuleNum;
				if((pixelsPerModuleV == 0))
				{
					if((span >= 0))
					{
						pixelsPerModuleV = 1;
					}
					else
					{
						pixelsPerModuleV = -1;
					}
				}
				alignedSpan = (_iModuleNum) * (pixelsPerModuleV);
				dxPerPixel = (((height) == 0) ? 0f : (((corners[1].X - corners[0].X)) / ((height))));
				corners[1].X = (int)(((corners[0].X + ((alignedSpan) * (dxPerPixel)))) + 0.5f);
				corners[1].Y = (int)(((corners[0].Y + alignedSpan)) + 0.5f);
				corners[2].X = (int)(((corners[3].X + ((alignedSpan) * (dxPerPixel)))) + 0.5f);
				corners[2].Y = (int)(((corners[3].Y + alignedSpan)) + 0.5f);
				if(((_flags & BarCodeDrawFlags.RetainAspectRatio) != 0))
				{
					heightScale = (((height) == 0) ? 0f : (((corners[1].Y - corners[0].Y)) / ((height))));
					corners[2].X = (int)(((corners[1].X + (((corners[2].X - corners[1].X)) * (heightScale)))) + 0.5f);
					corners[2].Y = (int)(((corners[1].Y + (((corners[2].Y - corners[1].Y)) * (heightScale)))) + 0.5f);
					corners[3].X = (int)(((corners[0].X + (((corners[3].X - corners[0].X)) * (heightScale)))) + 0.5f);
					corners[3].Y = (int)(((corners[0].Y + (((corners[3].Y - corners[0].Y)) * (heightScale)))) + 0.5f);
				}
			}			
			dx = 0;
			dy = 0;
			
			// Horizontal placement inside the original rectangle. Right moves the aligned
			// top-right corner onto the original one (the whole 60 px in the example), Center
			// moves it half that far (30 px), and the default keeps the aligned result against the
			// left edge.
			if(((_flags & BarCodeDrawFlags.Right) != 0))
			{
				dx = (int)((origCorners[1].X - corners[1].X) + 0.5f);
				dy = (int)((origCorners[1].Y - corners[1].Y) + 0.5f);
			}
			else
			{
				if(((_flags & BarCodeDrawFlags.Center) != 0))
				{
					dx = (int)((origCorners[1].X - corners[1].X)/2 + 0.5f);
					dy = (int)((origCorners[1].Y - corners[1].Y)/2 + 0.5f);
				}				
			}
			if((dx != 0) || (dy != 0))
			{
				for(i = 0; i < 4; i++)
				{
					corners[i].X = (int)((corners[i].X + dx) + 0.5f);
					corners[i].Y = (int)((corners[i].Y + dy) + 0.5f);
				}
			}
			// Vertical placement is only needed when the height was also shrunk. Right uses the
			// bottom-right corner, Center uses the midpoint of the bottom edge, and left alignment
			// uses the bottom-left corner. Bottom applies the full difference and Middle applies
			// half of it.
			if(((_flags & BarCodeDrawFlags.RetainAspectRatio) != 0) && ((_flags & (BarCodeDrawFlags.Bottom | BarCodeDrawFlags.Middle)) != 0))
			{
				if(((_flags & BarCodeDrawFlags.Right) != 0))
				{
					dx = (int)((origCorners[2].X - corners[2].X) + 0.5f);
					dy = (int)((origCorners[2].Y - corners[2].Y) + 0.5f);
				}
				else
				{
					if(((_flags & BarCodeDrawFlags.Center) != 0))
					{
						dx = (int)((((origCorners[2].X + origCorners[3].X)) / 2 - ((corners[2].X + corners[3].X))/2 + 0.5f));
						dy = (int)((((origCorners[2].Y + origCorners[3].Y)) / 2 - ((corners[2].Y + corners[3].Y))/2 + 0.5f));
					}
					else
					{
						dx = (int)((origCorners[3].X - corners[3].X) + 0.5f);
						dy = (int)((origCorners[3].Y - corners[3].Y) + 0.5f);
					}
				}
				if(((_flags & BarCodeDrawFlags.Middle) != 0))
				{
					dx /= 2;
					dy /= 2;
				}
				if((dx != 0) || (dy != 0))
				{
					for(i = 0; i < 4; i++)
					{
						corners[i].X = (int)((corners[i].X + dx) + 0.5f);
						corners[i].Y = (int)((corners[i].Y + dy) + 0.5f);
					}
				}
			}
			// Converts back to world coordinates, so the scale below is expressed in the units the
			// caller draws in.
			_g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, corners);
			// After alignment, one module is the aligned world width divided by the module count,
			// with _vxd fixed at 1. The vertical scale reuses the horizontal one, so margins given
			// in modules come out the same size in both directions.
			_vxUPM = (corners[2].X - corners[0].X) / _iModuleNum;
			_vxd = 1f;
			_vyUPM = _vxUPM;

			_vyd = 1f;
			rect = new RectangleF(corners[0].X, corners[0].Y, (corners[2].X - corners[0].X), (corners[2].Y - corners[0].Y));
			_vrcActualRect = new RectangleF(rect.Location, rect.Size);
			_vrcActualRect2 = new RectangleF(_vrcActualRect.Location, _vrcActualRect.Size);
		}

		/// <summary>
		/// Computes the distances, in world units, from the top and bottom edges of _vrcActualRect2
		/// to where each kind of bar and each text band starts and ends. It needs _fm from
		/// PrepareDC and the scale from CalcActualRect. It also sets AddOnTextAtTop or
		/// MainTextAtBottom when no explicit choice was made, and DrawTexts relies on these flags.
		/// </summary>
		private void CalcPositions()
		{
			BarCodeSymbol symbol = _barcode._symbol;
			uint style = symbol.GetStyle();
			// Margins are held as multiples of the reference width _iRef, which gives module
			// units; the lines below scale them into world units.
			float topMargin = symbol.GetMargin(BarCodeClearArea.Top) * _iRef; // in UPM
			float bottomMargin = symbol.GetMargin(BarCodeClearArea.Bottom) * _iRef; // in UPM
			topMargin = (topMargin) * _vyUPM / _vyd;
			bottomMargin = (bottomMargin) * _vyUPM / _vyd;
			// Two-height symbols have long bars that reach lower than the short ones, so the short
			// bars end above the text and the long bars extend into the text band. UniBarHeight
			// makes every bar the same length and uses the plain branch further down.
			if(((style & BarCodeSpec.BCS_2BARHEIGHTS) != 0) && ((_flags & BarCodeDrawFlags.UniBarHeight) == 0))
			{
				if((_flags & BarCodeDrawFlags.HideMainText) != 0)
				{
					_iLongBarBottomGap = bottomMargin;
					// With the main text hidden, short bars still stop half a text height above
					// the long bars, so the two heights stay visible.
					_iShortBarBottomGap = bottomMargin + (_fm.tmHeight + _fm.InternalLeading - _fm.CellDescent)/2f;
					_iTopGap = topMargin;
					if((_flags & BarCodeDrawFlags.HideAddOnText) != 0)
					{
						_iAddonBottomGap = _iLongBarBottomGap;
						_iAddonTopGap = _iTopGap;
					}
					else if((_flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0)
					{
						_iAddonBottomGapForText = _iLongBarBottomGap;
						// The bars end one text line above the bottom margin. _raiseBottomTextBy
						// lets them overlap the text by that amount; for example, tmHeight 12 and
						// a raise of 2 leave a 10-unit gap over a zero margin.
						_iAddonBottomGap = _iLongBarBottomGap + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iAddonTopGap = _iTopGap;
					}
					else
					{
						// Neither a hidden nor a bottom add-on text was requested, so the add-on
						// text goes on top, and the flag records this for DrawTexts.
						_flags |= BarCodeDrawFlags.AddOnTextAtTop;
						_iAddonTopGapForText = _iTopGap;
						_iAddonTopGap = _iAddonTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iAddonBottomGap = _iLongBarBottomGap;
					}
				}
				else if((_flags & BarCodeDrawFlags.MainTextAtTop) != 0)
				{
					_iTopGapForText = topMargin;
					_iTopGap = _iTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
					_iLongBarBottomGap = bottomMargin;
					_iShortBarBottomGap = _iLongBarBottomGap + _fm.InternalLeading + _fm.CellAscent/2f;
					if((_flags & BarCodeDrawFlags.HideAddOnText) != 0)
					{
						_iAddonBottomGap = _iLongBarBottomGap;
						_iAddonTopGap = _iTopGap;
					}
					else if((_flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0)
					{
						_iAddonBottomGapForText = _iLongBarBottomGap;
						_iAddonBottomGap = _iAddonBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iAddonTopGap = _iTopGap;
					}
					else
					{
						_flags |= BarCodeDrawFlags.AddOnTextAtTop;
						_iAddonBottomGap = _iLongBarBottomGap;
						_iAddonTopGapForText = _iTopGapForText;
						_iAddonTopGap = _iTopGap;
					}
				}
				else
				{
					// Main text defaults to the bottom, and the flag is set so that DrawTexts
					// takes the bottom path.
					_flags |= BarCodeDrawFlags.MainTextAtBottom;
					_iBottomGapForText = bottomMargin;
					_iTopGap = topMargin;
					// With a custom caption (_acMsg), the long bars stop above the text line and
					// the short bars are raised further. Without one, the short bars stop above
					// the text and the long bars drop into it by descent plus half the ascent,
					// between the digit groups.
					if(_barcode._acMsg != null)
					{
						_iLongBarBottomGap = _iBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iShortBarBottomGap = _iLongBarBottomGap + _fm.CellDescent + _fm.CellAscent/2f;
					}
					else
					{
						_iShortBarBottomGap = _iBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iLongBarBottomGap = _iShortBarBottomGap - _fm.CellDescent - _fm.CellAscent/2f;
					}
					if((_flags & BarCodeDrawFlags.HideAddOnText) != 0)
					{
						_iAddonBottomGap = _iLongBarBottomGap;
						_iAddonTopGap = _iTopGap;
					}
					else if((_flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0)
					{
						_iAddonBottomGapForText = _iBottomGapForText;
						if(_barcode._acMsg != null)
						{
							_iAddonBottomGap = _iLongBarBottomGap;
						}
						else
						{
							_iAddonBottomGap = _iShortBarBottomGap;
						}
						_iAddonTopGap = _iTopGap;
					}
					else
					{
						_flags |= BarCodeDrawFlags.AddOnTextAtTop;
						_iAddonTopGapForText = _iTopGap;
						_iAddonTopGap = _iAddonTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iAddonBottomGap = _iLongBarBottomGap;
					}
				}
			}
			else
			{
				// Single-height bars: the long and short bottom gaps are always equal, and only
				// the text bands' positions differ between the cases.
				if((_flags & BarCodeDrawFlags.HideMainText) != 0)
				{
					if((_flags & BarCodeDrawFlags.HideAddOnText) != 0)
					{
						_iAddonBottomGap = bottomMargin;
						_iAddonTopGap = topMargin;
						_iLongBarBottomGap = bottomMargin;
						_iShortBarBottomGap = bottomMargin;
						_iTopGap = topMargin;
					}
					else if((_flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0)
					{
						_iAddonBottomGapForText = bottomMargin;
						_iAddonBottomGap = _iAddonBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iAddonTopGap = topMargin;
						_iLongBarBottomGap = _iAddonBottomGapForText;
						_iShortBarBottomGap = _iLongBarBottomGap;
						_iTopGap = topMargin;
					}
					else
					{
						_flags |= BarCodeDrawFlags.AddOnTextAtTop;
						_iAddonTopGapForText = topMargin;
						_iAddonTopGap = _iAddonTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iAddonBottomGap = bottomMargin;
						_iLongBarBottomGap = _iAddonBottomGap;
						_iShortBarBottomGap = _iAddonBottomGap;
						_iTopGap = _iAddonTopGapForText;
					}
				}
				else if((_flags & BarCodeDrawFlags.MainTextAtTop) != 0)
				{
					if((_flags & BarCodeDrawFlags.HideAddOnText) != 0)
					{
						_iTopGapForText = topMargin;
						_iTopGap = _iTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iLongBarBottomGap = bottomMargin;
						_iShortBarBottomGap = bottomMargin;
						_iAddonBottomGap = _iLongBarBottomGap;
						_iAddonTopGap = _iTopGap;
					}
					else if((_flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0)
					{
						_iAddonBottomGapForText = bottomMargin;
						_iAddonBottomGap = _iAddonBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iTopGapForText = topMargin;
						_iTopGap = _iTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iLongBarBottomGap = _iAddonBottomGapForText;
						_iShortBarBottomGap = _iLongBarBottomGap;
						_iAddonTopGap = _iTopGap;
					}
					else
					{
						_flags |= BarCodeDrawFlags.AddOnTextAtTop;
						_iTopGapForText = topMargin;
						_iTopGap = _iTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iLongBarBottomGap = bottomMargin;
						_iShortBarBottomGap = bottomMargin;
						_iAddonTopGapForText = _iTopGapForText;
						_iAddonTopGap = _iTopGap;
						_iAddonBottomGap = _iLongBarBottomGap;
					}
				}
				else
				{
					_flags |= BarCodeDrawFlags.MainTextAtBottom;
					if((_flags & BarCodeDrawFlags.HideAddOnText) != 0)
					{
						_iBottomGapForText = bottomMargin;
						_iLongBarBottomGap = _iBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iShortBarBottomGap = _iLongBarBottomGap;
						_iTopGap = topMargin;
						_iAddonTopGap = _iTopGap;
						_iAddonBottomGap = _iLongBarBottomGap;
					}
					else if((_flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0)
					{
						_iBottomGapForText = bottomMargin;
						_iLongBarBottomGap = _iBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iShortBarBottomGap = _iLongBarBottomGap;
						_iTopGap = topMargin;
						_iAddonBottomGapForText = _iBottomGapForText;
						_iAddonTopGap = _iTopGap;
						_iAddonBottomGap = _iLongBarBottomGap;
					}
					else
					{
						_flags |= BarCodeDrawFlags.AddOnTextAtTop;
						_iBottomGapForText = bottomMargin;
						_iLongBarBottomGap = _iBottomGapForText + _fm.tmHeight - _barcode._raiseBottomTextBy;
						_iShortBarBottomGap = _iLongBarBottomGap;
						_iAddonTopGapForText = topMargin;
						_iAddonTopGap = _iAddonTopGapForText + _fm.tmHeight - _barcode._lowerTopTextBy;
						_iTopGap = _iAddonTopGapForText;
						_iAddonBottomGap = _iLongBarBottomGap;
					}
				}
			}
		}

		public void Draw(string textOnlyString)
		{
			System.Drawing.Region clippingRegion = null;

			DrawInit();
			CalcActualRect();
			PrepareDC();
			CalcPositions();

			// Clipping to the requested rectangle matters because pixel alignment can make the
			// barcode larger than the rectangle (at least one pixel per module). The caller's clip
			// is saved and restored afterwards.
			if(((_flags & BarCodeDrawFlags.Clip) != 0) && ((_flags & BarCodeDrawFlags.CalculateSizeOnly) == 0))
			{
				clippingRegion = _g.Clip;
				_g.IntersectClip(_rectOrig);
			}

			// Runs even in size-only or text-only mode, because it computes the bar-group edges
			// that the text layout uses and the rectangles reported to the barcode. The flags
			// there decide whether anything is painted.
			DrawBars();

			if((_flags & (BarCodeDrawFlags.CalculateSizeOnly | BarCodeDrawFlags.DrawBackgroundOnly)) == 0)
			{
				if(((_flags & BarCodeDrawFlags.DrawTextOnly) != 0))
				{
					DrawTextOnly(textOnlyString);
				}
				else
				{
					DrawTexts();
				}
			}

			if((clippingRegion != null))
			{
				_g.Clip = clippingRegion;
			}

			DrawEnd();
		}

		/// <summary>
		/// Draws text from text[off..off+len) so that the point (x, y) is its anchor. The vertical
		/// flag picks whether y is the top, the bottom, the vertical centre or (by default) the
		/// baseline. The horizontal flag picks whether x is the right end, the centre or (by
		/// default) the left end.
		/// </summary>
		private static void DrawAlignedChars( Graphics g, char[] text, 
			int off, int len, float x, float y, Font font, FontMetric fm, 
			Brush brush, uint align)
		{

			float yd;
			// DrawString places text by the top of its cell, so the anchor is shifted up: not at
			// all for TA_TOP, by ascent plus descent for TA_BOTTOM, by half of that for
			// TA_VCENTER, and by the ascent for the baseline default.
			if(((align & TA_TOP) != 0))
			{
				yd = 0f;
			}
			else
			{
				if(((align & TA_BOTTOM) != 0))
				{
					yd = -(fm.CellAscent + fm.CellDescent);
				}
				else
				{
					if(((align & TA_VCENTER) != 0))
					{
						yd = -(fm.CellAscent + fm.CellDescent)/2f;
					}
					else
					{
						yd = -fm.CellAscent;
					}
				}
			}

			string s = new string(text, off, len);
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			// With a point origin, the StringFormat alignment positions the text around x, so Far
			// puts its right end on x and Center centres it there.
			if(((align & TA_RIGHT) != 0))
			{
				sf.Alignment = StringAlignment.Far;
			}
			else
			{
				if(((align & TA_CENTER) != 0))
				{
					sf.Alignment = StringAlignment.Center;
				}
				else
				{
					sf.Alignment = StringAlignment.Near;
				}
			}


			g.DrawString(s, font, brush, x, y+yd, sf);
			sf.Dispose();

		}

		/// <summary>
		/// Converts the integer rectangle and forwards to the float constructor.
		/// </summary>
		public BarCodePainter(BarCode barcode, Graphics g, Rectangle rectOrig, BarCodeDrawFlags flags, 
			Font font, 
			Color foreColor, Color backColor) : 
			this(barcode, g, new RectangleF(rectOrig.Location, rectOrig.Size), flags, font, 
			foreColor, backColor) {}
		
		/// <summary>
		/// Only stores the inputs and creates the brushes; no layout happens until Draw.
		/// </summary>
		public BarCodePainter(BarCode barcode, Graphics g, RectangleF rectOrig, BarCodeDrawFlags flags, 
			Font font, 
			Color foreColor, Color backColor) 
		{		
			_barcode = barcode;
			_g = g;
			_rectOrig = rectOrig;
			_flags = flags;

			_clrBack = backColor;

			_clrText = foreColor;
			
			_brushText = new SolidBrush(_clrText);

			// A null background brush is how DrawBars knows to skip the background. This happens
			// in size-only mode, with NoDrawBackground, or when the back colour is Color.Empty.
			if(((_flags & BarCodeDrawFlags.CalculateSizeOnly) != 0) || ((_flags & BarCodeDrawFlags.NoDrawBackground) != 0))
			{
				_brushBack = null;
			}
			else
			{
				_brushBack = _clrBack == Color.Empty ? null : new SolidBrush(_clrBack);
			}

			_copyrightText = null;
			
			if(_copyrightText != null)
			{
				_random = new Random();
			}
			else
			{
				_random = null;
			}
		}

		/// <summary>
		/// Paints the background and then each bar from the barcode's enumerator, with the bar's X
		/// and Width in modules. Along the way it records where the main and add-on parts start and
		/// end and where runs of long and short bars change. These edges are converted to world X
		/// positions at the end and are used by DrawTexts.
		/// </summary>
		private void DrawBars()
		{
			RectangleF barRect = new RectangleF(0,0,0,0);
			uint style = _barcode._symbol.GetStyle();
			
			int X, prevX = 0;
			int Width, prevWidth = 0;
			BarCodeBarStyles prevStyle = 0;

			// The actual rectangle is filled first. PaintWholeRect also fills the whole requested
			// rectangle, which covers the strip that pixel alignment left unused.
			if(_brushBack != null && ((_flags & BarCodeDrawFlags.CalculateSizeOnly) == 0) && ((_flags & BarCodeDrawFlags.NoDrawBackground) == 0))
			{
				_g.FillRectangle(_brushBack, _vrcActualRect);
				if(((_flags & BarCodeDrawFlags.PaintWholeRect) != 0))
				{
					_g.FillRectangle(_brushBack, _rectOrig);
				}
			}
			// -1 means "not seen yet" for every edge tracked in the loop.
			_nMainBarStart = -1;
			_nMainBarEnd = -1;
			_nAddOnStart = -1;
			_nAddOnEnd = -1;
			_nLongBarStart1 = -1;
			_nLongBarEnd1 = -1;
			_nLongBarStart2 = -1;
			_nLongBarEnd2 = -1;
			_nLongBarStart3 = -1;
			_nLongBarEnd3 = -1;
			_nShortBarStart1 = -1;
			_nShortBarEnd1 = -1;
			_nShortBarStart2 = -1;
			_nShortBarEnd2 = -1;
			// The argument 1 passed to EnumerateBars is handed through unchanged; its meaning
			// belongs to BarCode.
			BarEnumerator enu = _barcode.EnumerateBars(1);
			while((enu.MoveNext()))
			{
				Bar bar = (Bar)(enu.Current);
				X = bar.X;
				Width = bar.Width;
				BarCodeBarStyles barStyle = bar.Style;

				float TopGap;
				float BottomGap;

				if((barStyle & BarCodeBarStyles.AddOnBar) != 0)
				{
					TopGap = _iAddonTopGap;
					BottomGap = _iAddonBottomGap;
				}
				else if((barStyle & BarCodeBarStyles.LongBar) != 0)
				{
					TopGap = _iTopGap;
					BottomGap = _iLongBarBottomGap;
				}
				else
				{
					TopGap = _iTopGap;
					BottomGap = _iShortBarBottomGap;
				}

				// Module position times world units per module, offset from the left of the bar
				// area. For example, X = 11 at 2 world units per module lies 22 units right of
				// _vrcActualRect2.X.
				barRect.X =_vrcActualRect2.X + (X * _vxUPM/_vxd);
				barRect.Width = Width * _vxUPM/_vxd;

				// The top gap pushes the bar down from the top edge and the bottom gap pulls its
				// lower end up from the bottom edge. The sign flips when _vyd is negative.
				barRect.Y = _vrcActualRect2.Y + (_vyd > 0 ? (TopGap) : (-(TopGap)));
				barRect.Height = _vrcActualRect2.Y + _vrcActualRect2.Height - (_vyd > 0 ? (BottomGap) : (-(BottomGap))) - barRect.Y;
				
				if((style & BarCodeSpec.BCS_1WIDTHxHEIGHTS) != 0)
				{
					// Postal bars of this type keep full height when long; short bars lose the top
					// 4/7 of the height and stay anchored to the bottom. For example, 14 units
					// tall leaves the bottom 6 units.
					if(_barcode._type == BarCodeType.POSTNET || _barcode._type == BarCodeType.PLANET)
					{
						float delta = (barRect.Height*4/7f);
						if((barStyle & BarCodeBarStyles.LongBar) == 0)
						{
							barRect.Y += delta;
							barRect.Height -= delta;
						}
					}
					else if(_barcode._type == BarCodeType.ROYALMAIL)
					{
						// Royal Mail bars have four forms. Long bars keep full height. Lower bars
						// drop the top 8/21, higher bars drop the bottom 8/21, and the remaining
						// bars drop both and keep only the middle 5/21. A height of 21 gives a
						// middle bar from Y+8 that is 5 units tall.
						float delta = (barRect.Height*8/21f);
						if((barStyle & BarCodeBarStyles.LongBar) == 0)
						{
							if((barStyle & BarCodeBarStyles.LowerBar) != 0)
							{
								barRect.Y += delta;
								barRect.Height -= delta;
							}
							else if((barStyle & BarCodeBarStyles.HigherBar) != 0)
							{
								barRect.Height -= delta;
							}
							else
							{
								barRect.Y += delta;
								barRect.Height -= 2*delta;
							}
						}
					}
				}

				// The main part starts at the first bar of any kind. Its end follows the last
				// non-add-on bar, and the add-on span covers the first to the last add-on bar.
				if(_nMainBarStart == -1)
				{
					_nMainBarStart = X;
				}
				if((barStyle & BarCodeBarStyles.AddOnBar) == 0)
				{
					_nMainBarEnd = X + Width;
				}
				if(((barStyle & BarCodeBarStyles.AddOnBar) != 0) && (_nAddOnStart == -1))
				{
					_nAddOnStart = X;
				}
				if((barStyle & BarCodeBarStyles.AddOnBar) != 0)
				{
					_nAddOnEnd = X + Width;
				}
				// A change between long and short bars marks a group boundary at the right edge of
				// the previous bar. It closes the currently open run and opens one of the other
				// kind. Up to three long runs and two short runs are recorded, and later changes
				// are ignored. prevStyle starts at 0, so a barcode whose first bar is long opens
				// the first long run at 0.
				if(((prevStyle & BarCodeBarStyles.LongBar) != 0) && ((barStyle & BarCodeBarStyles.LongBar) == 0))
				{
					if(_nLongBarStart1 != -1 && _nLongBarEnd1 == -1)
					{
						_nLongBarEnd1 = prevX + prevWidth;
					}
					else if(_nLongBarStart2 != -1 && _nLongBarEnd2 == -1)
					{
						_nLongBarEnd2 = prevX + prevWidth;
					}
					else if(_nLongBarStart3 != -1 && _nLongBarEnd3 == -1)
					{
						_nLongBarEnd3 = prevX + prevWidth;
					}

					if(_nShortBarStart1 == -1)
					{
						_nShortBarStart1 = prevX + prevWidth;
					}
					else if(_nShortBarStart2 == -1)
					{
						_nShortBarStart2 = prevX + prevWidth;
					}
				}
				else if(((prevStyle & BarCodeBarStyles.LongBar) == 0) && ((barStyle & BarCodeBarStyles.LongBar) != 0))
				{
					if(_nShortBarStart1 != -1 && _nShortBarEnd1 == -1)
					{
						_nShortBarEnd1 = prevX + prevWidth;
					}
					else if(_nShortBarStart2 != -1 && _nShortBarEnd2 == -1)
					{
						_nShortBarEnd2 = prevX + prevWidth;
					}

					if(_nLongBarStart1 == -1)
					{
						_nLongBarStart1 = prevX + prevWidth;
					}
					else if(_nLongBarStart2 == -1)
					{
						_nLongBarStart2 = prevX + prevWidth;
					}
					else if(_nLongBarStart3 == -1)
					{
						_nLongBarStart3 = prevX + prevWidth;
					}
				}

				prevStyle = barStyle;
				prevX = X;
				prevWidth = Width;

				// Bars are skipped when only size, only text or only background is asked for, and
				// when the gaps together fill the height.
				if(((_flags & BarCodeDrawFlags.CalculateSizeOnly) == 0) && ((_flags & BarCodeDrawFlags.DrawTextOnly) == 0) && ((_flags & BarCodeDrawFlags.DrawBackgroundOnly) == 0) && ((TopGap + BottomGap) < _vrcActualRect2.Height))
				{
					_g.FillRectangle(_brushText, barRect);
				}
			}
			// Converts the edges from modules to world X coordinates with the same scale as the
			// bars.
			_nMainBarStart = _vrcActualRect2.X + _nMainBarStart * _vxUPM/_vxd;
			_nMainBarEnd = _vrcActualRect2.X + _nMainBarEnd * _vxUPM/_vxd;
			_nAddOnStart = _vrcActualRect2.X + _nAddOnStart * _vxUPM/_vxd;
			_nAddOnEnd = _vrcActualRect2.X + _nAddOnEnd * _vxUPM/_vxd;
			_nLongBarStart1 = _vrcActualRect2.X + _nLongBarStart1 * _vxUPM/_vxd;
			_nLongBarEnd1 = _vrcActualRect2.X + _nLongBarEnd1 * _vxUPM/_vxd;
			_nLongBarStart2 = _vrcActualRect2.X + _nLongBarStart2 * _vxUPM/_vxd;
			_nLongBarEnd2 = _vrcActualRect2.X + _nLongBarEnd2 * _vxUPM/_vxd;
			_nLongBarStart3 = _vrcActualRect2.X + _nLongBarStart3 * _vxUPM/_vxd;
			_nLongBarEnd3 = _vrcActualRect2.X + _nLongBarEnd3 * _vxUPM/_vxd;
			_nShortBarStart1 = _vrcActualRect2.X + _nShortBarStart1 * _vxUPM/_vxd;
			_nShortBarEnd1 = _vrcActualRect2.X + _nShortBarEnd1 * _vxUPM/_vxd;
			_nShortBarStart2 = _vrcActualRect2.X + _nShortBarStart2 * _vxUPM/_vxd;
			_nShortBarEnd2 = _vrcActualRect2.X + _nShortBarEnd2 * _vxUPM/_vxd;
			// The main rectangle spans the long bars vertically, from the top gap down to the
			// long-bar bottom gap. The add-on rectangle uses the add-on gaps.
			_barcode.SetActualMainRectangle(
				_nMainBarStart, 
				_vrcActualRect2.Y + _iTopGap, 
				_nMainBarEnd - _nMainBarStart, 
				_vrcActualRect2.Y + _vrcActualRect2.Height - (_vrcActualRect2.Y + _iTopGap) - _iLongBarBottomGap);
			_barcode.SetActualAddOnRectangle(
				_nAddOnStart, 
				_vrcActualRect2.Y + _iAddonTopGap, 
				_nAddOnEnd - _nAddOnStart, 
				_vrcActualRect2.Y + _vrcActualRect2.Height - (_vrcActualRect2.Y + _iAddonTopGap) - _iAddonBottomGap);
		}

		private void DrawEnd()
		{
			_barcode.SetActualRectangle(_vrcActualRect.X, _vrcActualRect.Y, _vrcActualRect.Width, _vrcActualRect.Height);
			// A painter draws once, so the brushes and fonts it made are released here.
			_brushText.Dispose();
			if(_brushBack != null)
				_brushBack.Dispose();
			if(_UPCSmallFont != _fontNormal)
				_UPCSmallFont.Dispose();
			if(_fontNormal != _fontOld)
				_fontNormal.Dispose();
		}

		/// <summary>
		/// Resets the per-draw state and adjusts the flags before any layout is computed.
		/// </summary>
		private void DrawInit()
		{
			_iCopyrightTextGap = 0;
			_bCopyrightTextAbove = (_random == null || (_random.Next(1) % 2 == 0));
		
			_fontCopyright = null;
			_fontOld = null;
			_UPCSmallFont = null;

			// These postal symbologies never show their main text.
			if((_barcode._type == BarCodeType.POSTNET) || (_barcode._type == BarCodeType.PLANET) || (_barcode._type == BarCodeType.ROYALMAIL))
			{
				_flags |= BarCodeDrawFlags.HideMainText;
			}
			// Resolves conflicting flags: a top add-on text wins over a bottom one, and a bottom
			// main text wins over a top one. CalcPositions can therefore test a single flag of
			// each pair.
			if((_flags & BarCodeDrawFlags.AddOnTextAtTop) != 0)
			{
				_flags &= ~BarCodeDrawFlags.AddOnTextAtBottom;
			}
			if((_flags & BarCodeDrawFlags.MainTextAtBottom) != 0)
			{
				_flags &= ~BarCodeDrawFlags.MainTextAtTop;
			}
			// The first bar-type width is the reference unit in which the symbol's margins are
			// expressed.
			_iRef = _barcode.BarTypeWidths[0];
			_iModuleNum = _barcode.ModuleCount;
		}

		/// <summary>
		/// Draws one line of text centred on the middle of the requested rectangle, with no bars or
		/// layout bands. The centre point is the text's baseline.
		/// </summary>
		private void DrawTextOnly(string text)
		{
			// Null asks for the default text: the original data followed by " / " and the add-on
			// data, when each is present.
			if(text == null)
			{
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				if(_barcode._acOrigData != null)
				{
					s.Append(_barcode._acOrigData);
				}
				if(_barcode._acOrigAddOnData != null)
				{
					s.Append(" / ");
					s.Append(_barcode._acOrigAddOnData);
				}
				text = s.ToString();
			}
			
			float x = _rectOrig.X + _rectOrig.Width/2;
			float y = _rectOrig.Y + _rectOrig.Height/2;

			DrawAlignedChars(_g, text.ToCharArray(), 0, text.Length, x, y, _fontNormal, _fm, 
				_brushText, TA_BASELINE | TA_CENTER);
		}

		private void DrawTexts()
		{
			int i;
			float x;
			float y;
			RectangleF textRect = new RectangleF(0,0,0,0);
			uint style = _barcode._symbol.GetStyle();

			char[] addOnCaption = GetAddOnCaption();
			// The add-on caption spans the add-on bars. Its band lies between the two add-on text
			// gaps, at the top or the bottom depending on the flag CalcPositions settled.
			if(addOnCaption != null && ((_flags & BarCodeDrawFlags.HideAddOnText) == 0))
			{
				textRect.X = _nAddOnStart;
				textRect.Width = _nAddOnEnd - textRect.X;

				if((_flags & BarCodeDrawFlags.AddOnTextAtTop) != 0)
				{
					textRect.Y = _vrcActualRect2.Y + (_vyd > 0 ? _iAddonTopGapForText : -_iAddonTopGapForText);
					textRect.Height = _vrcActualRect2.Y - textRect.Y + (_vyd > 0 ? _iAddonTopGap : -_iAddonTopGap);
				}
				else
				{
					textRect.Y = _vrcActualRect2.Y + _vrcActualRect2.Height - (_vyd > 0 ? _iAddonBottomGap : -_iAddonBottomGap);
					textRect.Height = _vrcActualRect2.Y + _vrcActualRect2.Height - textRect.Y - (_vyd > 0 ? _iAddonBottomGapForText : -_iAddonBottomGapForText);
				}

				if((_flags & BarCodeDrawFlags.NoStretchText) != 0)
				{
					x = textRect.X + textRect.Width/2;
					y = textRect.Y;
					DrawAlignedChars(_g, addOnCaption, 0, addOnCaption.Length, x, y, _fontNormal, _fm, 
						_brushText, TA_TOP | TA_CENTER);
				}
				else
				{
					// Stretched text puts each character in its own equal slot and centres it
					// there: x = X + W·(2i+1)/(2n). For 5 characters over 50 units the centres are
					// at 5, 15, 25, 35 and 45.
					for(i = 0; i < addOnCaption.Length; i++)
					{
						x = textRect.X + (textRect.Width * (2*i+1))/(2*addOnCaption.Length);
						y = textRect.Y;
						DrawAlignedChars(_g, addOnCaption, i, 1, x, y, _fontNormal, _fm, 
							_brushText, TA_TOP | TA_CENTER);
					}
				}
			}

			char[] caption = GetCaption();

			if((_flags & BarCodeDrawFlags.HideMainText) == 0)
			{
				// Two-height layout with the caption at the bottom and no custom message: the
				// digits are split into groups under the two short-bar runs, with optional single
				// characters outside the bars.
				if(((style & BarCodeSpec.BCS_2BARHEIGHTS) != 0) && ((_flags & BarCodeDrawFlags.UniBarHeight) == 0) && ((_flags & BarCodeDrawFlags.MainTextAtTop) == 0) && (_barcode._acMsg == null))
				{
					int offset = 0; // Offset where start
					int leftTextLen = 0;
					int rightTextLen = 0;
					// The band runs from the short bars' lower end down to the text baseline,
					// which is the bottom text gap plus the descent above the bottom edge.
					// Characters are anchored on that baseline.
					textRect.Y = _vrcActualRect2.Y + _vrcActualRect2.Height - _iShortBarBottomGap;
					textRect.Height = _vrcActualRect2.Y + _vrcActualRect2.Height - textRect.Y - (_iBottomGapForText + _fm.CellDescent);
					// Splits the caption by symbology. For example, EAN-13 has 13 characters:
					// index 0 goes outside on the left, 1 to 6 under the first short run and 7 to
					// 12 under the second. UPC-A has 12: index 0 on the left, 1 to 5 and 6 to 10
					// in the runs, and 11 after the bars. Other types leave all lengths at 0, so
					// only the leading and trailing characters can be drawn.
					switch(_barcode._type)
					{
					case BarCodeType.EAN13:
					case BarCodeType.EAN13_2:
					case BarCodeType.EAN13_5:
						offset = 1;
						leftTextLen = 6;
						rightTextLen = 6;
						break;
					case BarCodeType.EAN8:
					case BarCodeType.EAN8_2:
					case BarCodeType.EAN8_5:
						offset = 0;
						leftTextLen = 4;
						rightTextLen = 4;
						break;
					case BarCodeType.UPCA:
					case BarCodeType.UPCA_2:
					case BarCodeType.UPCA_5:
						offset = 1;
						leftTextLen = 5;
						rightTextLen = 5;
						break;
					case BarCodeType.UPCE:
					case BarCodeType.UPCE_2:
					case BarCodeType.UPCE_5:
						offset = 1;
						leftTextLen = 6;
						rightTextLen = 0;
						break;
					}

					textRect.X = _nShortBarStart1;
					textRect.Width= _nShortBarEnd1 - textRect.X;

					// Each group is spread evenly over its run with the same slot-centring formula
					// as above, re-based so that the group's first character is slot 0.
					for(i = offset; i < offset + leftTextLen; i++)
					{
						x = textRect.X + (textRect.Width * (2*(i-offset + 1) - 1))/(2*leftTextLen);
						y = textRect.Y + textRect.Height;
						DrawAlignedChars(_g, caption, i, 1, x, y, _fontNormal, _fm, 
							_brushText, TA_BASELINE | TA_CENTER);
					}
					textRect.X = _nShortBarStart2;
					textRect.Width = _nShortBarEnd2 - textRect.X;

					// With rightTextLen 0 (UPC-E) this loop runs no times, so its division by zero
					// never happens.
					for(i = offset + leftTextLen; i < offset + leftTextLen + rightTextLen; i++)
					{
						x = textRect.X + (textRect.Width * (2*(i-leftTextLen-offset + 1) - 1))/(2*rightTextLen);
						y = textRect.Y + textRect.Height;
						DrawAlignedChars(_g, caption, i, 1, x, y, _fontNormal, _fm, 
							_brushText, TA_BASELINE | TA_CENTER);
					}

					bool bSmall;
					bSmall = false;
					switch(_barcode._type)
					{
					case BarCodeType.UPCA_2:
					case BarCodeType.UPCA_5:
					case BarCodeType.UPCE_2:
					case BarCodeType.UPCE_5:
						bSmall = true;
						break;
					}
			
					// The leading character is drawn left-aligned at the left edge of the bar
					// area, in the smaller UPC font when one exists.
					if(offset > 0)
					{
						textRect.X = _vrcActualRect2.X;
						textRect.Width= textRect.X - textRect.X + _barcode._symbol.GetMargin(BarCodeClearArea.Left) * _iRef * _vxUPM/_vxd;
						x = textRect.X;
						y = textRect.Y + textRect.Height;
						DrawAlignedChars(_g, caption, 0, 1, x, y, _UPCSmallFont, _fmUPCSmall, 
							_brushText, TA_BASELINE | TA_LEFT);
					}
					// A character left over after the groups is placed after the main bars. With
					// an add-on (bSmall) it is centred in the gap before the add-on; otherwise it
					// is right-aligned to the right edge of the bar area.
					if(caption.Length - offset - leftTextLen - rightTextLen > 0)
					{
						uint align;
						if(bSmall)
						{
							align = TA_BASELINE | TA_CENTER;
						}
						else
						{
							align = TA_BASELINE | TA_RIGHT;
						}

						textRect.X = _nMainBarEnd;
						if(bSmall)
						{
							textRect.Width = _nAddOnStart - textRect.X;
						}
						else
						{
							textRect.Width = _vrcActualRect2.X + _vrcActualRect2.Width - textRect.X;
						}
						if(bSmall)
						{
							x = textRect.X + textRect.Width/2;
						}
						else
						{
							x = textRect.X + textRect.Width;
						}
			
						y = textRect.Y + textRect.Height;
						DrawAlignedChars(_g, caption, offset+leftTextLen+rightTextLen, 1, x, y, _UPCSmallFont, _fmUPCSmall, 
							_brushText, align);
					}
				}
				else
				{
					// The general case spreads the whole caption over the main bars, in the top or
					// bottom band that CalcPositions reserved.
					textRect.X = _nMainBarStart;
					textRect.Width = _nMainBarEnd - textRect.X;

					if((_flags & BarCodeDrawFlags.MainTextAtTop) != 0)
					{
						textRect.Y = _vrcActualRect2.Y + _iTopGapForText;
						textRect.Height = _vrcActualRect2.Y - textRect.Y + _iTopGap;
					}
					else
					{
						textRect.Y = _vrcActualRect2.Y + _vrcActualRect2.Height - _iLongBarBottomGap;
						textRect.Height = _vrcActualRect2.Y + _vrcActualRect2.Height - textRect.Y - _iBottomGapForText;
					}

					if((_flags & BarCodeDrawFlags.NoStretchText) != 0)
					{
						x = textRect.X + textRect.Width/2;
						y = textRect.Y;

						DrawAlignedChars(_g, caption, 0, caption.Length, x, y, _fontNormal, _fm, 
							_brushText, TA_TOP | TA_CENTER);
					}
					else
					{
						// This indexes the caption without a null check, so GetCaption must return
						// a non-null array whenever the main text is shown.
						for(i = 0; i < caption.Length; i++)
						{
							x = textRect.X + (textRect.Width * (2*i+1))/(2*caption.Length);
							y = textRect.Y;
							DrawAlignedChars(_g, caption, i, 1, x, y, _fontNormal, _fm, 
								_brushText, TA_TOP | TA_CENTER);
						}
					}
				}
			}
			if(_copyrightText != null)
			{
				string copyrightText = _copyrightText;			
				DrawAlignedChars(_g, copyrightText.ToCharArray(), 0, copyrightText.Length, 
					_vrcActualRect.X + _vrcActualRect.Width/2, 
					_bCopyrightTextAbove ? _vrcActualRect.Y : _vrcActualRect.Y + _vrcActualRect.Height,
					_fontCopyright, _fmCopyright, 
					_brushText, (_bCopyrightTextAbove ? TA_TOP : TA_BOTTOM) | TA_CENTER);
			}
		}

		/// <summary>
		/// An explicit add-on message takes priority over text derived from the symbol. The result
		/// can be null, and DrawTexts checks for that.
		/// </summary>
		private char[] GetAddOnCaption()
		{
			char[] res;
			if(_barcode._acAddOnMsg != null)
			{
				res = _barcode._acAddOnMsg;
			}
			else
			{
				res = _barcode._symbol.GetAddOnText(false);
			}
			return res;
		}
		
		/// <summary>
		/// An explicit message takes priority; otherwise the barcode builds a default caption,
		/// which may depend on the draw flags.
		/// </summary>
		private char[] GetCaption()
		{
			char[] res;
			if(_barcode._acMsg != null)
			{
				res = _barcode._acMsg;
			}
			else
			{
				res = _barcode.GetDefaultCaption(_flags);
			}
			return res;
		}
		
		/// <summary>
		/// Collects the family's design-unit metrics. The last argument, the font's line height on
		/// _g divided by the family's line spacing, is the size of one design unit in drawing
		/// units.
		/// </summary>
		private FontMetric GetFontMetric(Font font, Graphics g)
		{
			FontFamily ff = font.FontFamily;
			FontStyle fs = font.Style;
			
			FontMetric res = new FontMetric(
				ff.GetCellAscent(fs), 
				ff.GetCellDescent(fs),
				ff.GetEmHeight(fs),
				ff.GetLineSpacing(fs),
				font.GetHeight(_g)
				/ ff.GetLineSpacing(fs)
				);

			return res;
		}
		
		private void PrepareCopyright()
		{
			int iLiveHeights;
			switch(_barcode._type)
			{
			case BarCodeType.UPCA:
			case BarCodeType.UPCE:
			case BarCodeType.UPCA_2:
			case BarCodeType.UPCA_5:
			case BarCodeType.UPCE_2:
			case BarCodeType.UPCE_5:
				iLiveHeights = 6;
				break;
			case BarCodeType.POSTNET:
			case BarCodeType.ROYALMAIL:
			case BarCodeType.PLANET:
				iLiveHeights = 4;
				break;
			default:
				iLiveHeights = 5;
				break;
			}
			
			// The band is a fixed fraction of the actual height: 1/6 for UPC, 1/4 for postal codes
			// and 1/5 otherwise. For example, 100 units tall for UPC gives about 16.7.
			_iCopyrightTextGap = (_vrcActualRect.Height)/(iLiveHeights);
			
			// Only _vrcActualRect2 shrinks, so the bars and their text are laid out in the rest,
			// while _vrcActualRect still covers the band.
			if(_bCopyrightTextAbove)
			{
				_vrcActualRect2.Y = _vrcActualRect.Y + _iCopyrightTextGap;
				_vrcActualRect2.Height = _vrcActualRect.Height - _iCopyrightTextGap;
			}
			else
			{
				_vrcActualRect2.Height = _vrcActualRect.Y + _vrcActualRect.Height - _vrcActualRect2.Y - _iCopyrightTextGap;
			}
			// The gap becomes the font size, so it is made positive and at least 1 for the Font
			// constructor.
			if(_iCopyrightTextGap < 0)
			{
				_iCopyrightTextGap = -_iCopyrightTextGap;
			}
			else
			{
				if(_iCopyrightTextGap == 0)
				{
					_iCopyrightTextGap = 1;
				}
			}

			float emSize = _iCopyrightTextGap;

			FontFamily ff = new FontFamily("Arial");
			
			// World units make the font height match the band size in the current coordinate
			// system.
			_fontCopyright = new Font(ff, emSize, FontStyle.Regular, GraphicsUnit.World);
			_fmCopyright = GetFontMetric(_fontCopyright, _g);
		}

		private void PrepareDC()
		{
			_fontOld = null;
			_UPCSmallFont = null;
			
			_fontOld = _barcode.Font;

			FontFamily ff = _fontOld.FontFamily;
			FontStyle fs = _fontOld.Style;

			// Fonts sized in Pixel or World units are rebuilt at the same size in points; fonts in
			// other units are used as they are.
			if(_fontOld.Unit != GraphicsUnit.Pixel && _fontOld.Unit != GraphicsUnit.World)
			{
				_fontNormal = _fontOld;
			}
			else
			{
				_fontNormal = new Font(ff, _fontOld.SizeInPoints, _fontOld.Style, GraphicsUnit.Point);
			}
			_fm = GetFontMetric(_fontNormal, _g);
			bool bSmall;
			bSmall = false;
			// UPC types get a smaller font for the characters drawn outside the bars, unless it is
			// switched off or the main text is hidden. EAN add-on types fall through without one.
			switch(_barcode._type)
			{
			case BarCodeType.UPCA:
			case BarCodeType.UPCE:
			case BarCodeType.UPCA_2:
			case BarCodeType.UPCA_5:
			case BarCodeType.UPCE_2:
			case BarCodeType.UPCE_5:
				if(((_flags & BarCodeDrawFlags.NoUpcSmallFont) == 0) && ((_flags & BarCodeDrawFlags.HideMainText) == 0))
				{
					bSmall = true;
				}
				break;
			case BarCodeType.EAN13_2:
			case BarCodeType.EAN13_5:
			case BarCodeType.EAN8_2:
			case BarCodeType.EAN8_5:
				break;
			}

			if(bSmall)
			{
				// The small font is 80% of the normal size in the same unit; for example, 10 pt
				// gives 8 pt.
				_UPCSmallFont = new Font(ff, _fontNormal.Size*8/10, _fontNormal.Style, _fontNormal.Unit);
				_fmUPCSmall = GetFontMetric(_UPCSmallFont, _g);
			}
			else
			{
				_UPCSmallFont = _fontNormal;
				_fmUPCSmall = _fm;
			}

			_fontCopyright = _fontNormal;
			_fmCopyright = _fm;
			
			if(_copyrightText != null)
			{
				PrepareCopyright();
			}
		}

		private static void SetRectangle(RectangleF dstRect, RectangleF srcRect)
		{
			dstRect.X = srcRect.X;
			dstRect.Y = srcRect.Y;
			dstRect.Width = srcRect.Width;
			dstRect.Height = srcRect.Height;
		}
		
		private static void SetRectangle(RectangleF dstRect, float x, float y, float width, float height)
		{
			dstRect.X = x;
			dstRect.Y = y;
			dstRect.Width = width;
			dstRect.Height = height;
		}

		private BarCode _barcode;
		private Color _clrBack;
		private Color _clrText;
		private FontMetric _fm;
		private FontMetric _fmCopyright;
		private FontMetric _fmUPCSmall;
		private Font _fontCopyright;
		private Font _fontNormal;
		private Font _fontOld;
		private RectangleF _rectOrig;
		private Font _UPCSmallFont;
		private RectangleF _vrcActualRect;
		/// <summary>
		/// The area for bars and their text. It equals _vrcActualRect unless PrepareCopyright took
		/// a band from it.
		/// </summary>
		private RectangleF _vrcActualRect2;
		/// <summary>
		/// One module is _vxUPM/_vxd world units wide. After alignment _vxd is 1; without alignment
		/// it is the module count.
		/// </summary>
		private float _vxd;
		private float _vxUPM;
		private float _vyd;
		private float _vyUPM;
		private Random _random;
		private string _copyrightText;
		private Brush _brushBack;
		private Brush _brushText;
		bool _bCopyrightTextAbove;
		private BarCodeDrawFlags _flags;
		private Graphics _g;


		/// <summary>
		/// Gaps are distances in world units from the top or bottom edge of _vrcActualRect2, set by
		/// CalcPositions.
		/// </summary>
		private float _iAddonBottomGap;
		private float _iAddonBottomGapForText;
		private float _iAddonTopGap;
		private float _iAddonTopGapForText;
		private float _iBottomGapForText;
		private float _iCopyrightTextGap;
		private float _iLongBarBottomGap;
		private int _iModuleNum;
		private int _iRef;
		private float _iShortBarBottomGap;
		private float _iTopGap;
		private float _iTopGapForText;
		/// <summary>
		/// Before DrawBars finishes these hold module positions, with -1 for "not seen"; afterwards
		/// they hold world X coordinates.
		/// </summary>
		private float _nAddOnEnd;
		private float _nAddOnStart;
		private float _nLongBarEnd1;
		private float _nLongBarEnd2;
		private float _nLongBarEnd3;
		private float _nLongBarStart1;
		private float _nLongBarStart2;
		private float _nLongBarStart3;
		private float _nMainBarEnd;
		private float _nMainBarStart;
		private float _nShortBarEnd1;
		private float _nShortBarEnd2;
		private float _nShortBarStart1;
		private float _nShortBarStart2;
	}
}
