namespace Norsalia.Utils.Mime.vCard {
    public enum PhoneNumberType_enum
    {
        BBS = 0x200,
        Car = 0x800,
        Cellular = 0x40,
        Fax = 0x30,
        Home = 0x12,
        ISDN = 0x1000,
        /// <summary>
        /// 80 is decimal, 0x50: the Cellular and Voice bits together.
        /// </summary>
        Mobile = 80,
        Modem = 0x400,
        Msg = 4,
        NotSpecified = 0,
        Pager = 0x100,
        PCS = 0x2000,
        Preferred = 1,
        Video = 0x80,
        Voice = 0x10,
        /// <summary>
        /// 0x18: the Work and Voice bits together, as Home holds the Home and Voice bits.
        /// </summary>
        Work = 0x18
    }
}
