/*
 * Resizes, captures, encodes and watermarks images with GDI+ and with native drawing calls made
 * through the Api and Constants members. The watermark methods draw onto a copy of the source
 * image and return that copy, or they return the source unchanged when they cannot fit the mark.
 * Both watermark methods use the same placement scheme: location codes 2 to 9 place the mark in a
 * three-by-three grid, and any other code leaves it at the top-left corner, inset by the margin
 * percentage. ToThumbnailImages chooses an encoder from the file extension through GetCodecInfo
 * and then writes through SaveImage.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Norsalia.Utils {
	/// <summary>
	/// 图像处理辅助类。
	/// </summary>
	public class ImageHelper {

		/// <summary>
		/// The private constructor means the class can't be instantiated, so every member is used
		/// statically.
		/// </summary>
		private ImageHelper() {
		}
		#region 取图片大小

		/// <summary>
		/// Shrinks one side of the width1 by height1 box so the box takes the aspect ratio of width
		/// by height. For example, a 200 by 100 image fitted into a 100 by 100 box gives ll1 = 2,
		/// ww1 = 1 and s = 2, so height1 becomes 100 / 2 = 50. If the two ratios are equal, the box
		/// is left unchanged.
		/// </summary>
		private static void CalculateSize(int width, int height,ref int width1,ref int height1) {
			double ll;		//底版长度
			double ww;		//底版宽度
			double ll1;		//被缩放图长度
			double ww1;		//被缩放图宽度

			ll = width;
			ww = height;
			ll1=ll/width1;
			ww1=ww/height1;

			double s=ll/ww;

			// The side with the larger ratio of image to box is the tighter one, so it is kept and
			// the other side is recomputed from s.
			if ( ll1>ww1) {
				height1=System.Convert.ToInt32(width1/s);
			}
			else if ( ll1<ww1) {
				width1=System.Convert.ToInt32(height1*s);
			}
		}
		#endregion
		#region 取得Opacity值来获取颜色

		/// <summary>
		/// 取得Opacity值来获取颜色
		/// </summary>
		/// <param name="color"></param>
		/// <param name="opacity"></param>
		/// <returns></returns>
		public static System.Drawing.Color GetArgb(string color, int opacity) {
			// Opacity runs from 0 to 100 and is scaled to an alpha of 0 to 255. For example, 50
			// gives 127.5, which Convert.ToInt16 rounds to 128. The colour "#FF8000" gives R=255,
			// G=128, B=0. A short or non-hex string, or an alpha above 255, throws, and the method
			// then returns Color.Empty.
			try {
				//透明度转换 0-100
				color = color.Replace("#", "");
				int A = System.Convert.ToInt16(opacity * 255 / 100.0);
				int R = System.Convert.ToInt16(color.Substring(0, 2), 16);
				int G = System.Convert.ToInt16(color.Substring(2, 2), 16);
				int B = System.Convert.ToInt16(color.Substring(4, 2), 16);
				return Color.FromArgb(A, R, G, B);
			} catch {
				return System.Drawing.Color.Empty;
			}
		}
		#endregion
		#region 图像生成压缩编码信息

		/// <summary>
		/// 图像生成压缩编码信息
		/// </summary>
		/// <param name="mimeType"></param>
		public static ImageCodecInfo GetCodecInfo(string mimeType) {
			// Searches the installed encoders for an exact, case-sensitive MIME match and returns
			// null when none matches, as happens with the empty string that ToThumbnailImages
			// passes for an unknown extension.
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for (j = 0; j < encoders.Length; ++j) {
				if (encoders[j].MimeType == mimeType) {
					return encoders[j];
				} //end if
			}
			// end for
			return null;
		}
		#endregion
		#region 获取屏幕图像

		/// <summary>
		/// 获取屏幕图像
		/// </summary>
		/// <returns></returns>
		public static Bitmap GetScreenImage() {
			// Captures the whole display, from the origin to the size reported by GetScreenSize.
			Size myScreenSize = GetScreenSize();
			Point pt1 = new Point(0,0);
			Point pt2 = new Point(myScreenSize);

			return GetScreenImage(pt1, pt2);
		}
		#endregion
		#region 获取部分屏幕的图像

		/// <summary>
		/// 获取部分屏幕的图像
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		public static Bitmap GetScreenImage(Point pt1, Point pt2) {
			IntPtr hdc = Api.CreateDC("DISPLAY", null, null, 0);
			IntPtr memDC = Api.CreateCompatibleDC(hdc);
			// pt2 must lie to the right of and below pt1, because the region's size is the
			// difference between the two points.
			int width = pt2.X - pt1.X;
			int height = pt2.Y - pt1.Y;
			IntPtr hBitMap = Api.CreateCompatibleBitmap(hdc, width, height);
			IntPtr selectBitmap = Api.SelectObject(memDC, hBitMap);
			Api.BitBlt(memDC, 0, 0, width, height, hdc,
				pt1.X, pt1.Y, Constants.SRCCOPY);
			// Selecting the previous object back restores memDC and returns the captured bitmap's
			// handle, so the bitmap is no longer selected into a device context when it is
			// converted and deleted.
			hBitMap = Api.SelectObject(memDC, selectBitmap);

			Api.DeleteDC(hdc);
			Api.DeleteDC(memDC);

			// FromHbitmap copies the GDI bitmap, whose handle is then deleted.
			Bitmap screen = Image.FromHbitmap(hBitMap);
			Api.DeleteObject(hBitMap);
			return screen;
		}
		#endregion
		#region 获取屏幕大小

		/// <summary>
		/// 获取屏幕大小
		/// </summary>
		/// <returns></returns>
		public static Size GetScreenSize() {
			//取得桌面DC
			IntPtr hdc = Api.CreateDC("DISPLAY", null, null, 0);
			// HORZRES and VERTRES give the display's width and height in pixels.
			int width = Api.GetDeviceCaps(hdc, Constants.HORZRES);
			int height = Api.GetDeviceCaps(hdc, Constants.VERTRES);
			//释放绘图资源
			Api.DeleteDC(hdc);
			return new Size(width, height);
		}
		#endregion
		#region 获取缩略图

		/// <summary>
		/// 获取缩略图方法1：按比例缩放
		/// </summary>
		/// <param name="ImageFile">图片文件</param>
		/// <param name="Percent">图片大小的百分比</param>
		/// <returns></returns>
		public static Image GetThumbnailImage(string ImageFile, double Percent) {
			//目标文件必须存在
			if (!File.Exists(ImageFile))
				return null;
			else {
				// Image.FromFile keeps the file open until the image is disposed. Percent is a
				// fraction, so 0.8 turns a 1000 by 500 image into 800 by 400.
				Image myImage = Image.FromFile(ImageFile);
				Image.GetThumbnailImageAbort myCallBack =
					new Image.GetThumbnailImageAbort(ThumbnailCallback);
				int w = System.Convert.ToInt32(myImage.Width * Percent);
				int h = System.Convert.ToInt32(myImage.Height * Percent);
				// The thumbnail is a new image, so the file's image is released.
				Image thumbnail = myImage.GetThumbnailImage(w, h, myCallBack, IntPtr.Zero);
				myImage.Dispose();
				return thumbnail;
			}
		}
		/// <summary>
		/// 获取缩略图方法1：按比例缩放，保存图片。
		/// </summary>
		/// <param name="ImageFile">源图片文件</param>
		/// <param name="Percent">缩放百分比大小</param>
		/// <param name="SavePath">保存路径</param>
		/// <returns></returns>
		/// <example>
		/// 使用示例：<br/>
		/// <code>
		/// ImageHelper.GetThumbnailImage(fileUpload1.PostedFile.FileName, 0.8, Server.MapPath("t.jpg"));
		/// </code>
		/// </example>
		public static bool GetThumbnailImage(string ImageFile, double Percent, string SavePath) {
			// A missing file (null thumbnail) and any exception both give false. The output is
			// always JPEG, whatever SavePath's extension.
			Image image = null;
			try {
				image=GetThumbnailImage(ImageFile, Percent);
				if (image == null) return false;
				image.Save(SavePath,System.Drawing.Imaging.ImageFormat.Jpeg);
				return true;
			} catch {
				return false;
			} finally {
				if (image!=null) image.Dispose();
			}
		}
		/// <summary>
		/// 获取缩略图方法2：指定缩略图的宽、高。
		/// </summary>
		/// <param name="ImageFile">源图片文件。</param>
		/// <param name="Width">缩略图的宽</param>
		/// <param name="Height">缩略图的高</param>
		/// <returns></returns>
		public static Image GetThumbnailImage(string ImageFile, int Width, int Height) {
			//目标文件必须存在
			if (!File.Exists(ImageFile))
				return null;
			else {
				Image myImage = Image.FromFile(ImageFile);
				Image.GetThumbnailImageAbort myCallBack =
					new Image.GetThumbnailImageAbort(ThumbnailCallback);
				Image thumbnail = myImage.GetThumbnailImage(Width, Height, myCallBack, IntPtr.Zero);
				myImage.Dispose();
				return thumbnail;
			}
		}
		/// <summary>
		/// 获取缩略图方法2：指定缩略图的宽、高，保存图片。
		/// </summary>
		/// <param name="ImageFile">源图片文件。</param>
		/// <param name="Width">缩略图的宽</param>
		/// <param name="Height">缩略图的高</param>
		/// <param name="targetFilePath">保存路径</param>
		/// <returns></returns>
		/// <example>
		/// 使用示例：<br/>
		/// <code>
		/// ImageHelper.GetThumbnailImage(File1.PostedFile.FileName, 100, 60, Server.MapPath("t.jpg")）;
		/// </code>
		/// </example>
		public static bool GetThumbnailImage(string ImageFile, int Width, int Height,string targetFilePath) {
			// The finally block disposes the thumbnail on every path, including after a failed
			// save.
			Image image = null;
			try {
				image = GetThumbnailImage(ImageFile, Width, Height);
				if (image == null) return false;
				image.Save(targetFilePath);
				return true;
			} catch {
				return false;
			} finally {
				if (image != null) image.Dispose();
			}
		}
		/// <summary>
		/// The abort callback always returns false, so thumbnail creation is never cancelled.
		/// </summary>
		private static bool ThumbnailCallback() {
			return false;
		}
		#endregion
		#region 图片水印

		/// <summary>
		/// 图片水印
		/// </summary>
		/// <param name="source">源图</param>
		/// <param name="path">路径</param>
		/// <param name="opacity">透明度</param>
		/// <param name="location">位置</param>
		/// <param name="width">宽度</param>
		/// <param name="widthP">宽度百分比</param>
		/// <param name="height">高度</param>
		/// <param name="heightP">高度百分比</param>
		/// <param name="margin">间距百分比</param>
		/// <returns></returns>
		public static System.Drawing.Image ImageWatermark(System.Drawing.Image source, string path, int opacity, int location, int width, int widthP, int height, int heightP, int margin) {
			// The margin is a percentage turned into a fraction. An explicit width or height wins
			// over its percentage form, and a percentage applies to the image's size less the
			// margin. For example, w=800, margin=10 and widthP=25 give 800 * 0.9 * 25 / 100 = 180.
			double m = margin/100.0;
			int w = source.Width;
			int h = source.Height;
			// Drawing happens on this copy, which carries the source's resolution, so the caller's
			// image is never changed.
			Bitmap image = new Bitmap(source);
			image.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			Bitmap watermark = (Bitmap) System.Drawing.Image.FromFile(path);
			Graphics g = Graphics.FromImage(image);
			int ww = watermark.Width;
			int wh = watermark.Height;
			if (width>0) {
				ww = width;
			} else if (widthP>0) {
				ww=System.Convert.ToInt32((w*(1-m))*widthP/100.0);
			}
			if (height>0) {
				wh = height;
			} else if (heightP>0) {
				wh=System.Convert.ToInt32((h*(1-m))*heightP/100);
			}
			// Forces the requested size to the watermark file's aspect ratio. For example, a 200
			// by 100 mark with 180 by 180 requested becomes 180 by 90.
			CalculateSize(watermark.Width, watermark.Height, ref ww, ref wh);
			
			//将大图赋给小图做完处理后赋给Image类
			if (ww <= w && wh <= h) {
				// The file-loaded bitmap is disposed once its resized copy exists. The copy is
				// then disposed at the end of the method.
				using (Bitmap original = watermark)
					watermark = new Bitmap(original, ww, wh);
				// x and y start at the margin inset, which is the top-left placement. s and c are
				// the extra offsets that centre the mark. With w=800, m=0.1 and ww=180, x=80 and
				// s=230, so location 2 gives x=310, and location 3 gives 800-80-180=540.
				int x = (int) (w*m);
				int y = (int) (h*m);
				int s = (w-ww)/2 - x;
				int c = (h-wh)/2 - y;
				switch (location) {
						// top center
					case 2:
						x += s;
						break;
						// top right
					case 3:
						x = w-x-ww;
						break;
						// left
					case 4:
						y += c;
						break;
						//center
					case 5:
						x += s;
						y += c;
						break;
						// right
					case 6:
						x = w-x-ww;
						y += c;
						break;
						// bottom left
					case 7:
						y = h-y-wh;
						break;
						// bottom center
					case 8:
						x += s;
						y = h-y-wh;
						break;
						// bottom right
					case 9:
						x = w-x-ww;
						y = h-y-wh;
						break;
				}
				// Uses the same 0 to 100 opacity scale as GetArgb.
				int gg = System.Convert.ToInt16(opacity * 255 / 100.0);
				// Both loops start at 1, so row and column 0 of the mark are not copied.
				for (int i = 1; i < ww; i++) {
					for (int S = 1; S < wh; S++) {
						int R = watermark.GetPixel(i, S).R;
						int G = watermark.GetPixel(i, S).G;
						int B = watermark.GetPixel(i, S).B;
						// Lightens each channel by 25 unless that would reach 255. For example,
						// 100 becomes 125, while 240 stays 240.
						if (R+25 < 255) R += 25;
						if (G+25 < 255) G += 25;
						if (B+25 < 255) B += 25;
						// Each mark pixel is drawn as a 1 by 1 ellipse in a pen carrying the
						// shared alpha.
						using (Pen pen = new Pen(Color.FromArgb(gg, R, G, B)))
							g.DrawEllipse(pen, x+i, y+S, 1, 1);
					}
				}
				source = image;
			
				g.Dispose();
			}
			watermark.Dispose();
			return source;
		}
		#endregion
		#region 保存到图片编码信息字符串里面

		/// <summary>
		/// 保存到图片编码信息字符串里面
		/// </summary>
		/// <param name="image"></param>
		/// <param name="savePath"></param>
		/// <param name="ici"></param>
		public static void SaveImage(System.Drawing.Image image, string savePath, ImageCodecInfo ici) {
			// Saves at a fixed encoder quality of 90.
			EncoderParameters ep = new EncoderParameters(1);
			ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long) 90);
			image.Save(savePath, ici, ep);
			ep.Dispose();
		}
		#endregion
		#region 文本水印

		/// <summary>
		/// 文本水印
		/// </summary>
		/// <param name="source">源图</param>
		/// <param name="text">文字</param>
		/// <param name="size">大小</param>
		/// <param name="percent">百分比</param>
		/// <param name="color">颜色</param>
		/// <param name="opacity">透明度</param>
		/// <param name="font">字体</param>
		/// <param name="style">字型</param>
		/// <param name="shadow">是否阴影</param>
		/// <param name="shadowColor">阴影色</param>
		/// <param name="shadowOpacity">阴影透明度</param>
		/// <param name="shadowOffsetX">阴影X偏移</param>
		/// <param name="shadowOffsetY">阴影Y偏移</param>
		/// <param name="location">位置</param>
		/// <param name="margin">百分比间距</param>
		/// <returns></returns>
		public static System.Drawing.Image TextWatermark(System.Drawing.Image source, string text, int size, int percent, string color, int opacity, string font, int style, bool shadow, string shadowColor, int shadowOpacity, int shadowOffsetX, int shadowOffsetY, int location, int margin) {
			// Chooses a font size in one of two ways. If size is positive, that size is used, and
			// when the text is as wide as the image the size shrinks by 2 until the text fits in
			// 40% of the inner width. Otherwise the size grows from 2 until the text reaches
			// percent of the inner width, with a default of 40.
			int defaultPercent = 40;
			double m = margin/100.0;
			int w = source.Width;
			int h = source.Height;
			Bitmap img = new Bitmap(source);
			Graphics g = Graphics.FromImage(img);
			System.Drawing.Font f = new System.Drawing.Font(font, 12);
			SizeF crSize = g.MeasureString(text, f);
			// style is treated as FontStyle flags, so values can be combined.
			FontStyle ft = (FontStyle) style;
			if (size>0) {
				f = new System.Drawing.Font(font, size, ft);
				crSize = g.MeasureString(text, f);
				if (crSize.Width >= w) {
					// For example, w=500 and margin=0 give maxWidth=200, so the text is tried at
					// the sizes size, size-2 and so on.
					int maxWidth = System.Convert.ToInt32(w*(1-m)*defaultPercent/100);
					for (int i = size; i > 3; i -= 2) {
						f = new System.Drawing.Font(font, i, ft);
						crSize = g.MeasureString(text, f);
						if (crSize.Width <= maxWidth)
							break;
						else if (i == 4) {
							// If even size 4 is too wide, the source is returned without text.
							return source;
						}
					}
				}
			} else {
				if (percent == 0) percent = defaultPercent;
				// For example, w=1000 and margin=5 give 1000 * 0.95 * 40 / 100 = 380.
				int maxWidth = System.Convert.ToInt32(w*(1-m)*percent/100);
				for (int i = 2; i < maxWidth; i += 2) {
					f = new System.Drawing.Font(font, i, ft);
					crSize = g.MeasureString(text, f);
					if (crSize.Width >= maxWidth-2) {
						break;
					}
				}
				// If the first size, 2, already reaches the width, no text is drawn.
				if (f.Size <= 2) {
					return source;
				}
			}
			// Uses the same placement scheme as ImageWatermark, but with the measured text size in
			// place of the mark size.
			int x = (int) (w*m);
			int y = (int) (h*m);
			int s = (int) ((w-crSize.Width)/2) - x;
			int c = (int) ((h-crSize.Height)/2) - y;
			switch (location) {
					// top center
				case 2:
					x += s;
					break;
					// top right
				case 3:
					x = w-x-(int) crSize.Width;
					break;
					// left
				case 4:
					y += c;
					break;
					//center
				case 5:
					x += s;
					y += c;
					break;
					// right
				case 6:
					x = w-x-(int) crSize.Width;
					y += c;
					break;
					// bottom left
				case 7:
					y = h-y-(int) crSize.Height;
					break;
					// bottom center
				case 8:
					x += s;
					y = h-y-(int) crSize.Height;
					break;
					// bottom right
				case 9:
					x = w-x-(int) crSize.Width;
					y = h-y-(int) crSize.Height;
					break;
			}
			//USE Opacity Color Mixing
			if (shadow) {
				System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(GetArgb(shadowColor, shadowOpacity));
				g.DrawString(text, f, br, x + shadowOffsetX, y + shadowOffsetY);
			}
			System.Drawing.SolidBrush br2 = new System.Drawing.SolidBrush(GetArgb(color, opacity));
			g.DrawString(text, f, br2, x, y);
			
			// Returns the drawn copy. The caller's image is untouched.
			source = img;
			g.Dispose();
			return source;
		}
		#endregion
		#region 按照指定大小生成缩略图

		/// <summary>
		/// 按照指定大小生成缩略图
		/// </summary>
		/// <param name="SourceImagePath">原图路径</param>
		/// <param name="ThumbnailImagePath">缩略图路径</param>
		/// <param name="ThumbnailImageWidth">缩略图宽度</param>
		public static void ToThumbnailImages(string SourceImagePath, string ThumbnailImagePath, int ThumbnailImageWidth) {
			string MIMEType;
			// Takes everything after the last dot, in lower case. An unlisted extension gives an
			// empty MIME type, and a path with no dot makes Substring throw.
			switch (SourceImagePath.Substring(SourceImagePath.LastIndexOf(".")).ToLower()) {
				case ".jpg":
				case ".jpeg":
				case ".jpe":
					MIMEType="image/jpeg";
					break;
				case ".png":
					MIMEType="image/png";
					break;
				case ".tif":
				case ".tiff":
					MIMEType="image/tiff";
					break;
				case ".bmp":
					MIMEType="image/bmp";
					break;
				case ".gif":
					MIMEType="image/gif";
					break;
				default:
					MIMEType="";
					break;
			}
			System.Drawing.Image SourceImage = System.Drawing.Image.FromFile(SourceImagePath);
			// The default height is 3/4 of the width, computed with integer division. For example,
			// both 100 and 102 give 75.
			int ThumbnailImageHeight = ThumbnailImageWidth/4*3;
			int SourceImageWidth = SourceImage.Width;
			int SourceImageHeight = SourceImage.Height;
			// Sources as wide as 4:3 or wider keep the requested width. For example, 1600 by 900
			// at width 200 gets height 112. Taller sources keep the 3/4 height instead, so 600 by
			// 800 at width 200 becomes 112 by 150.
			if (((double) SourceImageWidth/SourceImageHeight)>=1.3333334f)
				ThumbnailImageHeight = SourceImageHeight*ThumbnailImageWidth/SourceImageWidth;
			else
				ThumbnailImageWidth = SourceImageWidth*ThumbnailImageHeight/SourceImageHeight;

			// A zero dimension can't make a Bitmap, so nothing is written.
			if (ThumbnailImageWidth < 1 || ThumbnailImageHeight < 1)
				return;

			Bitmap ThumbnailImage = new Bitmap(ThumbnailImageWidth, ThumbnailImageHeight, PixelFormat.Format32bppArgb);
			Graphics Painter = Graphics.FromImage(ThumbnailImage);
			//'清空画布并以透明背景色填充.
			Painter.Clear(Color.Transparent);
			//'在指定位置开始绘制原图片 
			Painter.DrawImage(SourceImage, new Rectangle(0, 0, ThumbnailImageWidth, ThumbnailImageHeight));
			// The source is disposed before saving. This releases the file that FromFile holds, so
			// an empty ThumbnailImagePath can overwrite the source.
			SourceImage.Dispose();
			//'将绘制的会知图片文件保存
			try {
				//'如果图片路径为空，则用原图路径覆盖
				string ImageSavePath = (ThumbnailImagePath == "")? SourceImagePath: ThumbnailImagePath;
				SaveImage(ThumbnailImage, ImageSavePath, GetCodecInfo(MIMEType));
			} catch (Exception ex) {
				throw ex;
			} finally {
				// The bitmap and the Graphics are disposed whether or not saving succeeds.
				ThumbnailImage.Dispose();
				Painter.Dispose();
			}
		}
		#endregion
	}
}
