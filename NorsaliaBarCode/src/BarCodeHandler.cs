using System.Web;
using System.Drawing.Imaging;

namespace Norsalia.BarCode
{
	/// <summary>Implements the IHttpHandler interface to generate a barcode image for an HTTP request.</summary>
	public class BarCodeHandler : IHttpHandler
	{
		/// <summary>Implements the IHttpHandler.ProcessRequest to generate a barcode image for an HTTP request.</summary>
		public void ProcessRequest(HttpContext context)
		{
			// All request parsing and response writing is done by BarCodeWeb.Render.
			BarCodeWeb.Render(context.Request, context.Response);
		}

		/// <summary>Implements the IHttpHandler.IsReusable property.</summary>
		public bool IsReusable
		{
			get
			{
				// The handler holds no state, so ASP.NET may reuse one instance for many requests
				// at once.
				bool ret = true;

				return ret;
			}
		}
	}
}
