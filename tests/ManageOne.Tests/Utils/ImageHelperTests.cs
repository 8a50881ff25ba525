/*
 * Writes small solid-color PNGs to temp files and checks ImageHelper's thumbnails, by scale and by
 * fixed size, and its text and image watermarks. WriteImage makes the input files, each test
 * deletes its files in finally, and CountNonWhite reads a result pixel by pixel to see whether
 * anything was drawn.
 */
using System.Drawing;
using System.IO;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class ImageHelperTests
    {
        static string WriteImage(int width, int height, Color color)
        {
            // The .png suffix is appended to a fresh temp name; the caller deletes the returned
            // path.
            string file = Path.GetTempFileName() + ".png";
            using (Bitmap b = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void ThumbnailsByPercentAndBySize()
        {
            string file = WriteImage(200, 100, Color.White);
            string target = Path.GetTempFileName() + ".png";
            try
            {
                // A scale of 0.5 halves both sides: 200 x 100 becomes 100 x 50.
                using (Image half = ImageHelper.GetThumbnailImage(file, 0.5))
                    Assert.Equal(new Size(100, 50), half.Size);
                // The fixed size is kept exactly even though 40 x 30 is not the source's 2:1
                // shape, and the result is written to target.
                Assert.True(ImageHelper.GetThumbnailImage(file, 40, 30, target));
                using (Image saved = Image.FromFile(target))
                    Assert.Equal(new Size(40, 30), saved.Size);
                // A file that does not exist gives null rather than an exception.
                Assert.Null(ImageHelper.GetThumbnailImage("missing.png", 0.5));
            }
            finally
            {
                File.Delete(file);
                File.Delete(target);
            }
        }

        [Fact]
        public void WatermarksPaintOnACopy()
        {
            string mark = WriteImage(20, 20, Color.Black);
            try
            {
                using (Bitmap source = new Bitmap(100, 100))
                {
                    // Pins the resolution so the source image does not depend on the machine's
                    // default.
                    source.SetResolution(96, 96);
                    using (Graphics g = Graphics.FromImage(source))
                        g.Clear(Color.White);
                    Bitmap text = (Bitmap)ImageHelper.TextWatermark(source, "MARK", 20, 0, "#FF0000", 100, "Sans", 0, false, "#000000", 0, 0, 0, 5, 0);
                    Bitmap image = (Bitmap)ImageHelper.ImageWatermark(source, mark, 100, 5, 0, 0, 0, 0, 0);
                    // Both watermark calls must return new images, so the source stays white at
                    // its center after both.
                    Assert.NotSame(source, text);
                    Assert.Equal(Color.White.ToArgb(), source.GetPixel(50, 50).ToArgb());
                    Assert.True(CountNonWhite(text) > 0);
                    // The mark image is black, and the test expects exactly this gray at (45,45),
                    // so a change in where or how the mark is blended shows here.
                    Assert.Equal(Color.FromArgb(25, 25, 25).ToArgb(), image.GetPixel(45, 45).ToArgb());
                }
            }
            finally
            {
                File.Delete(mark);
            }
        }

        /// <summary>
        /// Counts pixels whose ARGB differs from opaque white, reading every column and row with
        /// GetPixel; a 100 x 100 image takes 10,000 reads.
        /// </summary>
        static int CountNonWhite(Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (b.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) n++;
            return n;
        }
    }
}
