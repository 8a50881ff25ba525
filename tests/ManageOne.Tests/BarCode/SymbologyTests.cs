/*
 * Checks the barcode encoder against module patterns built by hand from each symbology's tables,
 * along with the check characters it computes. Modules flattens the encoder's bar enumeration into
 * a string of 1 and 0, and Make builds a barcode and fails at once on rejected data. Widths
 * expands Code 128 width tables into the same form, so every comparison is between two such
 * strings.
 */
using System.Text;
using Norsalia.BarCode;
using Xunit;

namespace ManageOne.Tests.BarCode
{
    // Each spec class draws one sample as its standard prescribes, check characters included.
    public class SymbologyTests
    {
        // The modules from the first bar to the last, 1 for bar and 0 for space.
        internal static string Modules(Norsalia.BarCode.BarCode barcode)
        {
            StringBuilder s = new StringBuilder();
            BarEnumerator bars = barcode.EnumerateBars(1);
            int start = -1;
            while (bars.MoveNext())
            {
                Bar bar = (Bar)bars.Current;
                if (start < 0) start = bar.X;
                // start holds the first bar's X, so the string begins at the first bar, and the
                // zeros fill the gap between the string's end and this bar. For example, bars at X
                // 10 width 1 and X 12 width 2 give no zeros then 1, then 12-10-1 = 1 zero then 11,
                // so 1011.
                s.Append('0', bar.X - start - s.Length).Append('1', bar.Width);
            }
            return s.ToString();
        }

        static Norsalia.BarCode.BarCode Make(BarCodeType type, string data, string addOn = null)
        {
            Norsalia.BarCode.BarCode barcode = new Norsalia.BarCode.BarCode();
            barcode.BarCodeType = type;
            barcode.Data = data;
            if (addOn != null) barcode.AddOnData = addOn;
            // Rejected data fails here rather than later as a pattern mismatch.
            Assert.False(barcode.DataInvalid);
            return barcode;
        }

        // Alternating bars and spaces of the given widths in modules, each character starting with a bar.
        static string Widths(params string[] characters)
        {
            StringBuilder s = new StringBuilder();
            foreach (string widths in characters)
                for (int i = 0; i < widths.Length; i++)
                    s.Append(i % 2 == 0 ? '1' : '0', widths[i] - '0');
            return s.ToString();
        }

        const string Ean13 = "10100010110100111011001100100110111101001110101010110011011011001000010101110010011101000100101";
        const string UpcA = "10100011010111101010111100011010001101000110101010110110011101001100110101110010011101101100101";

        [Fact]
        public void Ean13WithAddOns()
        {
            Norsalia.BarCode.BarCode two = Make(BarCodeType.EAN13_2, "590123412345", "12");
            // Weights 1 and 3 alternate from the left: 5+0+2+4+2+4 = 17 plus 3×(9+1+3+1+3+5) = 66
            // makes 83, and 7 brings it to 90.
            Assert.Equal("7", two.CheckChars);
            // Eight spaces come next, then the add-on's 1011 start, with 01 between its digits.
            Assert.Equal(Ean13 + new string('0', 8) + "10110011001010010011", Modules(two));
            Assert.Equal(Ean13 + new string('0', 8) + "10110111001010010011010011101010001011010110001",
                Modules(Make(BarCodeType.EAN13_5, "590123412345", "52495")));
        }

        [Fact]
        public void UpcAAndUpcE()
        {
            Norsalia.BarCode.BarCode a = Make(BarCodeType.UPCA, "03600029145");
            // Weight 3 falls on the odd positions: 3×(0+6+0+2+1+5) = 42 plus 3+0+0+9+4 = 16 makes
            // 58, and 2 brings it to 60.
            Assert.Equal("2", a.CheckChars);
            Assert.Equal(UpcA, Modules(a));
            Assert.StartsWith(UpcA + new string('0', 9) + "1011", Modules(Make(BarCodeType.UPCA_2, "03600029145", "12")));

            Norsalia.BarCode.BarCode e = Make(BarCodeType.UPCE, "0425261");
            Assert.Equal("04252614", e.FullData);
            Assert.Equal("101001110100100110111001001101101011110011001010101", Modules(e));
            // Number system 1 takes the opposite parities.
            Assert.Equal("101010001100100110111001001001100001010110011010101", Modules(Make(BarCodeType.UPCE, "1425261")));
        }

        [Fact]
        public void Code39WithAndWithoutCheck()
        {
            Assert.Equal("10001011101110100111011101000101001110101110100010010101110001011100111010111000101001110111000101010010111000101110100100010111011101",
                Modules(Make(BarCodeType.CODE39, "CODE39")));
            Norsalia.BarCode.BarCode check = Make(BarCodeType.CODE39CHECK, "CODE39");
            // Modulo 43: C 12, O 24, D 13, E 14, 3 and 9 sum to 75, which leaves 32, the value of
            // W.
            Assert.Equal("W", check.CheckChars);
            Assert.Equal("*CODE39*", check.DefaultCaption);
            Assert.Equal("1000101110111010011101110100010100111010111010001001010111000101110011101011100010100111011100010101001011100010111010011100011101010100100010111011101",
                Modules(check));
        }

        [Fact]
        public void Industrial2Of5()
        {
            Assert.Equal("1110111010111010101011101011101010111011101110101010111010111", Modules(Make(BarCodeType.C2OF5, "123")));
        }

        [Fact]
        public void MsiPlesseyChecks()
        {
            // Start 1110, each bit 1000 (0) or 1110 (1), stop 10001.
            string data = "1110" + "1000100010001110" + "1000100011101000" + "1000100011101110" + "1000111010001000"
                + "1000111010001110" + "1000111011101000" + "1000111011101110";
            Assert.Equal(data + "10001", Modules(Make(BarCodeType.MSIPLESSEY, "1234567")));
            Norsalia.BarCode.BarCode mod11 = Make(BarCodeType.MSIPLESSEYCHECK11, "1234567");
            // Weights 2 to 7 run from the right: 14+18+20+20+18+14+2 = 106, which leaves 7 modulo
            // 11, and 11−7 = 4.
            Assert.Equal("4", mod11.CheckChars);
            Assert.Equal(data + "1000111010001000" + "10001", Modules(mod11));
            Norsalia.BarCode.BarCode mod1110 = Make(BarCodeType.MSIPLESSEYCHECK1110, "1234567");
            // The second digit is mod 10 over 12345674, doubling every other digit from the right
            // and adding digits: 8+7+3+5+8+3+4+1 = 39, so 1.
            Assert.Equal("41", mod1110.CheckChars);
            Assert.Equal(data + "1000111010001000" + "1000100010001110" + "10001", Modules(mod1110));
        }

        [Fact]
        public void PostnetBarHeights()
        {
            Norsalia.BarCode.BarCode postnet = Make(BarCodeType.POSTNET, "12345");
            Assert.Equal("5", postnet.CheckChars);
            StringBuilder heights = new StringBuilder();
            BarEnumerator bars = postnet.EnumerateBars(1);
            while (bars.MoveNext())
                heights.Append((((Bar)bars.Current).Style & BarCodeBarStyles.LongBar) != 0 ? 'L' : 'S');
            // There is a long frame bar at each end and five bars per digit, two of them long; the
            // check 5 takes the digit sum 15 to 20.
            Assert.Equal("L" + "SSSLL" + "SSLSL" + "SSLLS" + "SLSSL" + "SLSLS" + "SLSLS" + "L", heights.ToString());
        }

        [Fact]
        public void Ean128SetsWithFnc1AndCheck()
        {
            // Start, FNC1, data codewords, the modulo 103 check and the stop, from the Code 128 table.
            Assert.Equal(Widths("211412", "411131", "111323", "131123", "111422", "2331112"), Modules(Make(BarCodeType.EAN128A, "AB")));
            // Set B: 104 + 102 + 66 + 102 + 17×4 + 18×5 = 532, which leaves 17, the same pattern
            // as the digit 1.
            Assert.Equal(Widths("211214", "411131", "111323", "131123", "123221", "223211", "123221", "2331112"), Modules(Make(BarCodeType.EAN128B, "AB12")));
            // Set C packs 12 and 34 into one codeword each: 105 + 102 + 12×2 + 34×3 = 333, which
            // leaves 24.
            Assert.Equal(Widths("211232", "411131", "112232", "131123", "311222", "2331112"), Modules(Make(BarCodeType.EAN128C, "1234")));
        }
    }
}
