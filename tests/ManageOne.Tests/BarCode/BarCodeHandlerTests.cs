/*
 * Runs the bar code HTTP handler on a hand-made request for a 250 by 80 code39 image and checks
 * that the response body, caught by a filter stream, is a PNG of exactly that size.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using Norsalia.BarCode;
using Xunit;

namespace ManageOne.Tests.BarCode
{
    public class BarCodeHandlerTests
    {
        [Fact]
        public void HandlerAnswersAQueryWithAPng()
        {
            StringWriter writer = new StringWriter();
            HttpResponse response = new HttpResponse(writer);
            MemoryStream body = new MemoryStream();
            response.Filter = body;
            HttpContext context = new HttpContext(new HttpRequest("barcode.axd", "http://127.0.0.1/barcode.axd", "type=code39&data=ABC&width=250&height=80"), response);

            new BarCodeHandler().ProcessRequest(context);
            // Flushing pushes the buffered output through the filter into body, which would
            // otherwise still be empty.
            response.Flush();

            Assert.Equal("image/png", response.ContentType);
            using (Bitmap image = new Bitmap(new MemoryStream(body.ToArray())))
            {
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(250, 80), image.Size);
            }
        }
    }
}
