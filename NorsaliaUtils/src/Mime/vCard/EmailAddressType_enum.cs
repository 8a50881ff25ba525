/*
 * Email address kinds as single-bit flags that can be combined. NotSpecified is zero.
 */
namespace Norsalia.Utils.Mime.vCard {
    public enum EmailAddressType_enum
    {
        Internet = 2,
        NotSpecified = 0,
        Preferred = 1,
        X400 = 4
    }
}
