/*
 * Checks HtmlString edits on single tags: adding or replacing an attribute, setting a link's
 * target, and reading an element's inner HTML.
 */
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class HtmlStringTests
    {
        [Fact]
        public void FragmentEdits()
        {
            // With no tag or pattern given, the attribute is appended just before the closing
            // bracket, in double quotes.
            Assert.Equal("<img src=x alt=\"y\">", HtmlString.SetAttribute("<img src=x>", "alt", "y"));
            // The pattern matches the existing attribute inside the named tag, and that match is
            // replaced rather than a second src added.
            Assert.Equal("<img src=\"z\">", HtmlString.SetAttribute("<img src=\"a\">", "src", "z", "img", "\\s+src=\"[^\"]*\""));
            // An existing target is replaced, not doubled, and the new one is written in single
            // quotes.
            string link = HtmlString.SetLinkTarget("<a href=x target=main>", "_blank");
            Assert.Contains("target='_blank'", link);
            Assert.DoesNotContain("main", link);
            Assert.Equal("<a href=x target='top'>", HtmlString.SetLinkTarget("<a href=x>", "top"));
            // Only the opening tag changes; the text and the closing tag stay as they were.
            Assert.Equal("<a href=x target='top'>go</a>", HtmlString.SetLinkTarget("<a href=x>go</a>", "top"));
            Assert.Equal("in", HtmlString.GetInnerHtml("<b class=c>in</b>", "b"));
        }
    }
}
