/*
 * Renders bar codes to streams, a temporary file and a Windows Forms control, then checks format
 * and size and reads the bars back pixel by pixel against the pattern SymbologyTests.Modules gives
 * for the same bar code. ReadModules turns one pixel row into a string of dark and light modules,
 * and DarkPixels counts the dark pixels of a fixed-size bitmap so the invalid-data test can
 * compare how much each InvalidDataAction draws.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Norsalia.BarCode;
using Xunit;

namespace ManageOne.Tests.BarCode
{
    public class ImageTests
    {
        /// <summary>
        /// Each call builds a fresh object, so the three tests using it may change it freely.
        /// </summary>
        static Norsalia.BarCode.BarCode Ean13()
        {
            Norsalia.BarCode.BarCode barcode = new Norsalia.BarCode.BarCode();
            barcode.BarCodeType = BarCodeType.EAN13_2;
            barcode.Data = "590123412345";
            barcode.AddOnData = "12";
            return barcode;
        }

        // Reads a pixel row as modules of the given width in pixels, from the first dark pixel to the last.
        static string ReadModules(Bitmap image, int y, int moduleWidth)
        {
            StringBuilder s = new StringBuilder();
            for (int x = 0; x < image.Width; x += moduleWidth)
                s.Append(image.GetPixel(x, y).GetBrightness() < 0.5 ? '1' : '0');
            // Sampling each module's left pixel, a row of 4 light, 2 dark, 2 light, 2 dark and 2
            // light pixels at width 2 gives 001010, trimmed to 101; light modules at either end
            // vanish with the margins.
            return s.ToString().Trim('0');
        }

        [Fact]
        public void MakeImageDrawsABarcodeThatReadsBack()
        {
            Norsalia.BarCode.BarCode barcode = Ean13();
            MemoryStream png = new MemoryStream();
            // The test expects exactly two pixels per module across and 120 high, so reading row
            // 20 at width 2 must rebuild the whole pattern.
            barcode.MakeImage(ImageFormat.Png, 2, 120, true, false, null, png);
            using (Bitmap image = new Bitmap(png))
            {
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(2 * barcode.ModuleCount, 120), image.Size);
                Assert.Equal(SymbologyTests.Modules(barcode), ReadModules(image, 20, 2));
            }
        }

        [Fact]
        public void TallNarrowImageStillGetsItsBars()
        {
            Norsalia.BarCode.BarCode barcode = new Norsalia.BarCode.BarCode();
            barcode.BarCodeType = BarCodeType.CODE39;
            barcode.Data = "A";
            barcode.Font = new Font(FontFamily.GenericSansSerif, 60f);
            MemoryStream png = new MemoryStream();
            // A 60-point font must not widen the image to 100 pixels, and at one pixel per module
            // every pixel of row 50 is sampled.
            barcode.MakeImage(ImageFormat.Png, 1, 400, true, false, null, png);
            using (Bitmap image = new Bitmap(png))
            {
                Assert.True(image.Width < 100);
                Assert.Equal(SymbologyTests.Modules(barcode), ReadModules(image, 50, 1));
            }
        }

        [Fact]
        public void SaveImageWritesTheRequestedSizeAndFormat()
        {
            // GetTempFileName creates an empty file; the finally block deletes it even when an
            // assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                Ean13().SaveImage(ImageFormat.Jpeg, 300, 100, false, false, null, file);
                using (Image image = Image.FromFile(file))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                    Assert.Equal(new Size(300, 100), image.Size);
                }
                Assert.Equal("image/jpeg", Norsalia.BarCode.BarCode.ImageFormatToMimeType(ImageFormat.Jpeg));
            }
            finally
            {
                File.Delete(file);
            }
        }

        static int DarkPixels(Norsalia.BarCode.BarCode barcode)
        {
            MemoryStream bmp = new MemoryStream();
            // The bitmap is always 200 by 80, so counts run from 0 to 16000 and stay comparable
            // between settings.
            barcode.MakeImage(ImageFormat.Bmp, 200, 80, false, false, null, bmp);
            int dark = 0;
            using (Bitmap image = new Bitmap(bmp))
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.5) dark++;
            return dark;
        }

        [Fact]
        public void InvalidDataIsHandledAsInvalidDataActionSays()
        {
            Norsalia.BarCode.BarCode barcode = Ean13();
            int valid = DarkPixels(barcode);
            barcode.Data = "59012341234X";
            Assert.True(barcode.DataInvalid);

            // Under the action in force before any is set, the invalid data are replaced by this
            // fallback, drawn exactly as a bar code holding it.
            Assert.Equal("123456789012", barcode.ActualData);
            Norsalia.BarCode.BarCode fallback = Ean13();
            fallback.Data = "123456789012";
            Assert.Equal(SymbologyTests.Modules(fallback), SymbologyTests.Modules(barcode));

            barcode.InvalidDataAction = InvalidDataAction.DisplayNone;
            Assert.Equal("", barcode.ActualData);
            Assert.Equal(0, DarkPixels(barcode));

            barcode.InvalidDataAction = InvalidDataAction.DisplayTextOnly;
            int text = DarkPixels(barcode);
            // Text only must draw something, yet at most a quarter of the valid drawing: if valid
            // were 6000, the bound is 1500.
            Assert.InRange(text, 1, valid / 4);

            barcode.InvalidDataAction = InvalidDataAction.DisplayInvalid;
            Assert.InRange(DarkPixels(barcode), 1, valid / 4);
            // DisplayInvalid keeps under that bound but must differ from the text-only drawing.
            Assert.NotEqual(text, DarkPixels(barcode));

            // Valid data clear the invalid flag even while DisplayInvalid stays set.
            barcode.Data = "590123412345";
            Assert.False(barcode.DataInvalid);
            Assert.Equal("590123412345", barcode.ActualData);
        }

        [Fact]
        public void ControlPaintsItsBarcode()
        {
            using (BarCodeControl control = new BarCodeControl())
            {
                control.Size = new Size(240, 100);
                control.BarCodeType = BarCodeType.CODE39;
                control.Data = "ABC";
                using (Bitmap image = new Bitmap(240, 100))
                {
                    control.DrawToBitmap(image, new Rectangle(0, 0, 240, 100));
                    // The caption wraps the data in asterisks; row 30 must hold a dark pixel and
                    // the corner must stay white.
                    Assert.Equal("*ABC*", control.DefaultCaption);
                    Assert.Contains('1', ReadModules(image, 30, 1));
                    Assert.Equal(Color.White.ToArgb(), image.GetPixel(2, 2).ToArgb());
                }
            }
        }
    }
}
