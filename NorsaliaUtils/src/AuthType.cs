/*
 * Authentication method codes with explicit numeric values, Plain being zero.
 */
namespace Norsalia.Utils {
    public enum AuthType
    {
        APOP = 1,
        CRAM_MD5 = 3,
        DIGEST_MD5 = 4,
        LOGIN = 2,
        Plain = 0
    }
}
