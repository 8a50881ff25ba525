/*
 * Checks LocalStringHelper's Chinese wording of amounts and whole numbers, its full-width and
 * half-width conversions, and its GB length and CJK character tests.
 */
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class LocalStringHelperTests
    {
        [Fact]
        public void FormatCurrencyWritesYuanJiaoFen()
        {
            Assert.Equal("壹仟贰佰叁拾肆圆伍角陆分", LocalStringHelper.FormatCurrency(1234.56, 0));
        }

        [Theory]
        [InlineData(0.29, 0, "零圆贰角玖分")]
        [InlineData(2.999, 0, "叁圆")]
        [InlineData(-1.5, 1, "负一元五角")]
        [InlineData(0, 0, "零圆")]
        public void FormatCurrencyRoundsToFenAndKeepsSignAndZero(double value, int mode, string expected)
        {
            Assert.Equal(expected, LocalStringHelper.FormatCurrency(value, mode));
        }

        [Theory]
        [InlineData(1005, "一千零五")]
        [InlineData(100010000, "一亿零一万")]
        [InlineData(110000000, "一亿一千万")]
        [InlineData(-20, "负二十")]
        public void FormatNumberPutsZeroWhereAUnitIsSkipped(long value, string expected)
        {
            Assert.Equal(expected, LocalStringHelper.FormatNumber(value, 1));
        }

        [Fact]
        public void WidthConversionRoundTripsAsciiOnly()
        {
            string wide = LocalStringHelper.ToSBC("A b!é");
            // Only ASCII is widened, the space becoming the ideographic space U+3000; é passes
            // through unchanged.
            Assert.Equal("Ａ\u3000ｂ！é", wide);
            Assert.Equal("A b!é", LocalStringHelper.ToDBC(wide));
            // ￥ and ￣ lie outside the full-width forms of ASCII, so ToDBC leaves them alone.
            Assert.Equal("￥￣", LocalStringHelper.ToDBC("￥￣"));
        }

        [Fact]
        public void GbLengthAndCjkChecks()
        {
            // Each Chinese character counts as two and each ASCII letter as one: 2 × 2 + 2 = 6.
            Assert.Equal(6, LocalStringHelper.GBStrLen("中文ab"));
            Assert.True(LocalStringHelper.IsCnString("中文"));
            Assert.False(LocalStringHelper.IsCnString("中a"));
            Assert.False(LocalStringHelper.IsCnChar('a'));
        }
    }
}
