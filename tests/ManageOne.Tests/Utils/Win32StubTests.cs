/*
 * Checks the results of the Norsalia.Utils helpers that rest on Windows calls: Chinese script and
 * width conversion under two locales, screen size and capture with no display, and a MAC lookup
 * with no ARP reply.
 */
using System;
using System.Drawing;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    // Jobs of NorsaliaUtils that call the Windows API, served here by stubs/win32.
    public class Win32StubTests
    {
        /// <summary>
        /// Windows locale identifiers, passed as the third argument of LocalStringHelper.Convert.
        /// </summary>
        const int ZhCN = 0x804, EnUS = 0x409;

        [Fact]
        public void SimplifiedAndTraditionalChineseConvertBothWays()
        {
            // zh-CN goes through the ANSI (GBK) entry point, en-US through the wide one.
            Assert.Equal("漢字轉換測試", LocalStringHelper.Convert("汉字转换测试", ConversionType.TraditionalChinese, ZhCN));
            Assert.Equal("汉字转换测试", LocalStringHelper.Convert("漢字轉換測試", ConversionType.SimplifiedChinese, ZhCN));
            Assert.Equal("漢字轉換測試", LocalStringHelper.Convert("汉字转换测试", ConversionType.TraditionalChinese, EnUS));
        }

        [Fact]
        public void WideNarrowAndCase()
        {
            // Wide turns ASCII letters, digits and the space into their full-width forms, and
            // Narrow turns them back.
            Assert.Equal("ＡＢＣ　１２３", LocalStringHelper.Convert("ABC 123", ConversionType.Wide, ZhCN));
            Assert.Equal("ABC 123", LocalStringHelper.Convert("ＡＢＣ　１２３", ConversionType.Narrow, ZhCN));
            // The flags combine, so "abc" is upper-cased and widened in one call.
            Assert.Equal("ＡＢＣ", LocalStringHelper.Convert("abc", ConversionType.UpperCase | ConversionType.Wide, ZhCN));
            // Width conversion under the en-US locale throws ArgumentException, while the Chinese
            // script conversion above works under en-US.
            Assert.Throws<ArgumentException>(() => LocalStringHelper.Convert("abc", ConversionType.Wide, EnUS));
        }

        [Fact]
        public void ScreenCaptureFindsNoDisplay()
        {
            // With no display the size is Size.Empty and a capture of a 10-by-10 area throws.
            Assert.Equal(Size.Empty, ImageHelper.GetScreenSize());
            Assert.ThrowsAny<Exception>(() => ImageHelper.GetScreenImage(new Point(0, 0), new Point(10, 10)));
        }

        [Fact]
        public void MacLookupGetsNoArpAnswer()
        {
            // Loopback gets no ARP reply, so the result is an all-zero MAC in dashed form.
            Assert.Equal("00-00-00-00-00-00", NetHelper.GetMacAddress("127.0.0.1"));
        }
    }
}
