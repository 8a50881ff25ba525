using System;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace Norsalia.BarCode
{
	/// <summary>Writes the barcode that a query string describes into an HTTP response.</summary>
	public class BarCodeWeb
	{
		private BarCodeWeb()
		{
		}

		/// <summary>
		/// Query values: type (a BarCodeType name), data, addon, caption, width and height (pixels; with
		/// barwidth=true width is the pixels of one module), format (png, gif, jpeg or bmp) and transparent.
		/// </summary>
		public static void Render(HttpRequest request, HttpResponse response)
		{
			BarCode barcode = new BarCode();
			string s;
			if ((s = request.QueryString["type"]) != null)
				barcode.BarCodeType = (BarCodeType)Enum.Parse(typeof(BarCodeType), s, true);
			if ((s = request.QueryString["data"]) != null)
				barcode.Data = s;
			if ((s = request.QueryString["addon"]) != null)
				barcode.AddOnData = s;
			if ((s = request.QueryString["caption"]) != null)
				barcode.Caption = s;

			ImageFormat format = ImageFormat.Png;
			switch ((request.QueryString["format"] ?? "png").ToLower())
			{
				case "gif": format = ImageFormat.Gif; break;
				case "jpeg": case "jpg": format = ImageFormat.Jpeg; break;
				case "bmp": format = ImageFormat.Bmp; break;
			}
			int width = int.Parse(request.QueryString["width"] ?? "300");
			int height = int.Parse(request.QueryString["height"] ?? "100");

			// GDI+ writes PNG only to a stream it can seek in.
			MemoryStream image = new MemoryStream();
			barcode.MakeImage(format, width, height, request.QueryString["barwidth"] == "true",
				request.QueryString["transparent"] == "true", null, image);
			response.ContentType = BarCode.ImageFormatToMimeType(format);
			image.WriteTo(response.OutputStream);
		}
	}
}
