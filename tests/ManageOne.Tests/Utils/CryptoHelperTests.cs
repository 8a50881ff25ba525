/*
 * Checks that text encrypted with CryptoHelper's DES decrypts only with a matching key, that
 * Big5GBConvert maps characters in both directions, and two TypeHelper.IsDouble cases.
 */
using System;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class CryptoHelperTests
    {
        [Fact]
        public void DesRoundTripNeedsTheSameKey()
        {
            string cipher = CryptoHelper.DesEncrypt("rewind12 中文", "a long key over eight bytes");
            // The two keys share their first eight characters, and the test expects that to be
            // enough to decrypt.
            Assert.Equal("rewind12 中文", CryptoHelper.DesDecrypt(cipher, "a long key"));
            string wrong;
            // A wrong key may throw or yield other text; either passes, so only a correct
            // decryption fails the test.
            try { wrong = CryptoHelper.DesDecrypt(cipher, "other key"); }
            catch (System.Security.Cryptography.CryptographicException) { wrong = null; }
            Assert.NotEqual("rewind12 中文", wrong);
        }

        [Fact]
        public void Big5GBConvertMapsCharactersBothWays()
        {
            // Both 发 become 發 here, yet 髮 and 發 both turn into 发 below, so the mapping toward GB
            // is many-to-one.
            Assert.Equal("頭發發展 abc", Big5GBConvert.GB2Big5("头发发展 abc"));
            Assert.Equal("头发发展 abc", Big5GBConvert.Big52GB("頭髮發展 abc"));
            Assert.True(TypeHelper.IsDouble("3.5"));
            Assert.False(TypeHelper.IsDouble(""));
        }
    }
}
