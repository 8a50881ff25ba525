using System.Collections.Generic;

namespace Norsalia.BarCode
{
	/// <summary>
	/// Lays out a symbol: left clear area, start character(s), data with the centre guard before
	/// bdCentralCharInd, check characters (the end of the validated text), stop, then the add-on after the
	/// middle clear area, with its start and separators, and the right clear area. Characters of a
	/// non-continuous code are parted by the inter-character gap. Offsets and widths are in modules.
	/// </summary>
	internal class BarCharEnumerator
	{
		private List<Bars> _items = new List<Bars>();
		private int _next;
		private int _x;
		private int[] _barExts;
		private int[] _spaceExts;
		private bool _oneWidth;

		internal BarCharEnumerator(BarCodeSymbol symbol, char[] text, char[] addOnText)
		{
			BarCodeSpec spec = symbol._spec;
			_barExts = symbol.BarExts;
			_spaceExts = symbol.SpaceExts;
			_oneWidth = (spec.bdStyle & BarCodeSpec.BCS_1WIDTHxHEIGHTS) != 0;
			int unit = _barExts[0];
			bool continuous = (spec.bdStyle & BarCodeSpec.BCS_CONTINUOUS) != 0;
			int gap = symbol.InterCharExt * _spaceExts[0];

			_x = symbol.GetMargin(BarCodeClearArea.Left) * unit;
			if (text != null)
			{
				bool first = true;
				if ((spec.bdStyle & BarCodeSpec.BCS_STARTCHAR) != 0)
					Add(spec.CalcCharDef(spec.bdCharset, spec.bdCharsetSel, text, -1), -1, Bars.BGNB_MAINBARS, spec.bdLongBars, BarCodeSpec.BCLB_STARTCHAR, ref first, continuous, gap);
				if ((spec.bdStyle & BarCodeSpec.BCS_2STARTCHARS) != 0)
					Add(spec.CalcCharDef(spec.bdCharset, spec.bdCharsetSel, text, -5), -1, Bars.BGNB_MAINBARS, 0, 0, ref first, continuous, gap);
				for (int i = 0; i < text.Length; i++)
				{
					if ((spec.bdStyle & BarCodeSpec.BCS_CENTRALCHAR) != 0 && i == spec.bdCentralCharInd)
						Add(spec.CalcCharDef(spec.bdCharset, spec.bdCharsetSel, text, -2), -1, Bars.BGNB_MAINBARS, spec.bdLongBars, BarCodeSpec.BCLB_CENTRALCHAR, ref first, continuous, gap);
					byte longBar = (byte)((i == 0 ? BarCodeSpec.BCLB_FIRSTCHAR : 0) | (i == text.Length - 1 ? BarCodeSpec.BCLB_LASTCHAR : 0));
					Add(spec.CalcCharDef(spec.bdCharset, spec.bdCharsetSel, text, i), spec.bdCharBitNum, Bars.BGNB_MAINBARS, spec.bdLongBars, longBar, ref first, continuous, gap);
				}
				if ((spec.bdStyle & BarCodeSpec.BCS_STOPCHAR) != 0)
					Add(spec.CalcCharDef(spec.bdCharset, spec.bdCharsetSel, text, -3), -1, Bars.BGNB_MAINBARS, spec.bdLongBars, BarCodeSpec.BCLB_STOPCHAR, ref first, continuous, gap);

				if (addOnText != null)
				{
					_x += symbol.GetMargin(BarCodeClearArea.Middle) * unit;
					first = true;
					if ((spec.bdStyle2 & BarCodeSpec.BCS_STARTCHAR) != 0)
						Add(spec.CalcCharDef2(spec.bdCharset2, spec.bdCharsetSel2, addOnText, -1), -1, Bars.BGNB_ADDONBARS, 0, 0, ref first, true, 0);
					for (int i = 0; i < addOnText.Length; i++)
					{
						if (i > 0 && (spec.bdStyle2 & BarCodeSpec.BCS_SEPCHAR) != 0)
							Add(spec.CalcCharDef2(spec.bdCharset2, spec.bdCharsetSel2, addOnText, -4), -1, Bars.BGNB_ADDONBARS, 0, 0, ref first, true, 0);
						Add(spec.CalcCharDef2(spec.bdCharset2, spec.bdCharsetSel2, addOnText, i), spec.bdCharBitNum, Bars.BGNB_ADDONBARS, 0, 0, ref first, true, 0);
					}
				}
			}
			_x += symbol.GetMargin(BarCodeClearArea.Right) * unit;
		}

		// numStripes -1: a start, centre, stop or separator entry, whose code is its stripe count.
		private void Add(CharDef def, int numStripes, uint style, byte longBars, byte longBar, ref bool first, bool continuous, int gap)
		{
			if (def == null)
				return;
			if (numStripes < 0)
				numStripes = def._BCGETCHARCODE();
			if (!first && !continuous)
				_x += gap;
			first = false;
			CharDef copy = new CharDef();
			copy.Set(def, numStripes);
			int width = 0;
			for (int i = 0; i < numStripes; i++)
			{
				uint stripe = copy.BCGETSTRIPE(i);
				int[] exts = CharDef.BCSTRIPEISBAR(stripe) ? _barExts : _spaceExts;
				width += exts[_oneWidth ? 0 : CharDef.BCSTRIPEWTHIND(stripe)];
			}
			_items.Add(new Bars(copy, _x, width, style | ((longBars & longBar) != 0 ? (uint)Bars.BGNB_LONGBARS : 0)));
			_x += width;
		}

		internal int ModuleCount
		{
			get { return _x; }
		}

		// Fills bars (its char def in buffer) with the next character; false after the last.
		internal bool NextBars(Bars bars, CharDef buffer)
		{
			if (_next >= _items.Count)
				return false;
			Bars item = _items[_next++];
			buffer.Set(item.GetCharDef(), item.GetCharDef().BCGETNUMSTRIPE());
			bars.SetAll(buffer, item.GetOffset(), item.GetWidth(), item.GetStyle());
			return true;
		}
	}
}
