/*
 * Parses a raw header block with HeaderFieldCollection, then checks lookup, unfolding, decoding of
 * encoded words, removal, adding, and writing the block back in one charset.
 */
using Norsalia.Utils.Mime;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class MimeTests
    {
        [Fact]
        public void HeadersParseUnfoldDecodeAndWriteBack()
        {
            HeaderFieldCollection headers = new HeaderFieldCollection();
            // The To line is folded with CRLF and a tab, X-Bare ends with a bare LF, and the empty
            // line ends the headers, so Body is not one of them.
            headers.Parse("Subject: =?utf-8?B?5Lit5paH?= =?gb2312?Q?=D6=D0_x?=\r\nTo: a@b.c,\r\n\tc@d.e\nX-Bare: lf\r\n\r\nBody: no");

            Assert.Equal(3, headers.Count);
            // Lookup ignores case; the two encoded words are decoded and joined with no space
            // between them, and the Q word's underscore becomes a space.
            Assert.Equal("中文中 x", headers.GetFirst("subject").Value);
            // Unfolding drops the line break but keeps the tab, and a trailing colon on the name
            // is accepted.
            Assert.Equal("a@b.c,\tc@d.e", headers.Get("To:")[0].Value);
            Assert.True(headers.Contains("X-Bare"));
            Assert.Null(headers.Get("Body"));

            headers.RemoveAll("x-bare:");
            headers.Add("Cc", "e@f.g");
            // Subject is written back as one utf-8 B word, the headers keep their order with Cc
            // appended last, and each line ends with CRLF.
            Assert.Equal("Subject: =?utf-8?B?5Lit5paH5LitIHg=?=\r\nTo: a@b.c,\tc@d.e\r\nCc: e@f.g\r\n", headers.ToHeaderString("utf-8"));
        }
    }
}
