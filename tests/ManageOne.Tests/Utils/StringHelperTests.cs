/*
 * Checks StringHelper's VB-style helpers, its IndexOf search with and without case, and Remove,
 * which cuts every block between a start marker and an end marker. The Asc and Chr case for a
 * Chinese character switches the thread's culture to zh-CN and restores it in finally, since both
 * depend on the current culture's code page.
 */
using System;
using System.Globalization;
using System.Threading;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class StringHelperTests
    {
        [Fact]
        public void VbStyleFunctions()
        {
            Assert.Equal(65, StringHelper.Asc('A'));
            Assert.Equal('A', StringHelper.Chr(65));
            // Mid counts from 0 and clips the length to the string: start 1 with length 10 on
            // "abc" gives "bc".
            Assert.Equal("bc", StringHelper.Mid("abc", 1, 10));
            Assert.Equal("ab", StringHelper.Mid("x[ab]y", "[", "]"));
            // A null start marker reads from the beginning of the string up to the end marker.
            Assert.Equal("ab", StringHelper.Mid("ab]y", null, "]"));
            // With these arguments, only the first "." is replaced.
            Assert.Equal("a-b.c", StringHelper.Replace("a.b.c", ".", "-", 0, 1, false));
            // Five characters in pieces of two leave a last piece of one.
            Assert.Equal(new[] { "ab", "cd", "e" }, StringHelper.Split("abcde", 2));

            // a Chinese character's code is its two bytes in the locale's ANSI code page, as Chr reads it
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                Assert.Equal(unchecked((short)0xD6D0), StringHelper.Asc('中'));
                Assert.Equal('中', StringHelper.Chr(StringHelper.Asc('中')));
            }
            finally
            {
                // Restores the culture so that later tests on this thread are unaffected.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void KmpSearchFindsFromTheStartAndIgnoresCaseWhenAsked()
        {
            Assert.Equal(6, StringHelper.IndexOf("Hello World", "World", 0));
            Assert.Equal(-1, StringHelper.IndexOf("Hello World", "world", 0, false));
            Assert.Equal(6, StringHelper.IndexOf("Hello World", "world", 0, true));
            // The match at 4 follows overlapping partial matches of "ab", so after a mismatch the
            // search must not skip past a possible start.
            Assert.Equal(4, StringHelper.IndexOf("abababc", "abc", 0));
            // Searching from 4 misses the second "abc", which starts at 3.
            Assert.Equal(-1, StringHelper.IndexOf("abcabc", "abc", 4));
        }

        [Fact]
        public void RemoveCutsAdjacentBlocks()
        {
            Assert.Equal("ac", StringHelper.Remove("a<x><y>c", "<", ">"));
            // With the fourth argument false, the result is the same as with the default.
            Assert.Equal("ac", StringHelper.Remove("a<x><y>c", "<", ">", false));
            // A start marker with no end marker is left in place.
            Assert.Equal("a<x", StringHelper.Remove("a<x", "<", ">"));
            // the lines are kept: a block's line breaks stay, and a block on one line leaves none
            Assert.Equal("a" + Environment.NewLine + "c", StringHelper.Remove("a<x" + Environment.NewLine + "y>c", "<", ">", true));
            Assert.Equal("ac", StringHelper.Remove("a<x>c", "<", ">", true));
        }
    }
}
