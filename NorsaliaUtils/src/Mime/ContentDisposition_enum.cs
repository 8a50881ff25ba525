/*
 * Disposition kinds: NotSpecified and Unknown sit apart from the others, at 30 and 40.
 */
namespace Norsalia.Utils.Mime {
    public enum ContentDisposition_enum
    {
        Attachment = 0,
        Inline = 1,
        NotSpecified = 30,
        Unknown = 40
    }
}
