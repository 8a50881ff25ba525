/*
 * Checks that IndexPermission turns single positions of its flag string on and off, ignores
 * positions past its length, and reports a negative position as not allowed.
 */
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class IndexPermissionTests
    {
        [Fact]
        public void GrantAndRevokeByIndex()
        {
            IndexPermission p = new IndexPermission("000");
            p.Add(1);
            p.Add(5);
            // Index 5 is past the three-character string, so Add(5) leaves Value at three
            // characters with only index 1 set.
            Assert.Equal("010", p.Value);
            Assert.True(p.CanDo(1));
            p.Remove(1);
            Assert.False(p.CanDo(1));
            Assert.False(p.CanDo(-1));
        }
    }
}
