/*
 * Delivery address kinds as single-bit flags from 1 to 0x40, so they can be combined. NotSpecified
 * is zero.
 */
namespace Norsalia.Utils.Mime.vCard {
    public enum DeliveryAddressType_enum
    {
        Domestic = 2,
        Home = 0x20,
        Ineternational = 4,
        NotSpecified = 0,
        Parcel = 0x10,
        Postal = 8,
        Preferred = 1,
        Work = 0x40
    }
}
