using Norsalia.XmlObjects;
using Xunit;

namespace ManageOne.Tests.XmlObjects
{
    public class XmlItemTests
    {
        [Fact]
        public void Smoke()
        {
            Assert.True(true);
        }
    }
}
