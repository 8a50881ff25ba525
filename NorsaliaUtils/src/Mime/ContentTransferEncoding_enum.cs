/*
 * Transfer encodings numbered 1 to 5. NotSpecified and Unknown sit apart from them, at 30 and 40.
 */
namespace Norsalia.Utils.Mime {
    public enum ContentTransferEncoding_enum
    {
        _7bit = 1,
        _8bit = 2,
        Base64 = 5,
        Binary = 3,
        NotSpecified = 30,
        QuotedPrintable = 4,
        Unknown = 40
    }
}
