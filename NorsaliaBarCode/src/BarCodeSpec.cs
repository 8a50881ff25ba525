using System;
using System.Web.UI;
using System.Web;
using System.Windows.Forms;
using System.Resources;
#region
#endregion

namespace Norsalia.BarCode
{
    // Holds necessary information about a barcode type.
    internal abstract class BarCodeSpec
    {
        #region bytes of bdType/bdType2
        /// <summary>
        /// Each value is a distinct bit, so several can be combined in one byte.
        /// </summary>
        public const byte BCLB_STARTCHAR = 1;
        public const byte BCLB_STOPCHAR = 2;
        public const byte BCLB_CENTRALCHAR = 4;
        public const byte BCLB_FIRSTCHAR = 8;
        public const byte BCLB_LASTCHAR = 16;
        #endregion

        #region bits of bdStyle/bdStyle2
        public const uint BCS_NULL = 0;
        public const uint BCS_INTERLEAVED = 1;
        public const uint BCS_CONTINUOUS = 2;
        public const uint BCS_FIXEDLENGTH = 4;
        public const uint BCS_STARTCHAR = 8;
        public const uint BCS_STOPCHAR = 16;
        public const uint BCS_CENTRALCHAR = 32;
        public const uint BCS_SEPCHAR = 64;
        public const uint BCS_CHECKCHAR = 512;
        public const uint BCS_PATCHED = 1024;
        public const uint BCS_2STARTCHARS = 4096;
        public const uint BCS_2BARHEIGHTS = 2048;
        public const uint BCS_HIDECHECKCHAR = 8192;
        public const uint BCS_2CHECKCHARS = 16384;
        public const uint BCS_CASESENSITIVE = 32768;
        public const uint BCS_2CHARSETS = 128;
        public const uint BCS_3CHARSETS = 256;
        public const uint BCS_NOCAPTION = 131072;
        public const uint BCS_1WIDTHxHEIGHTS = 65536;
        /// <summary>
        /// Alias of BCS_1WIDTHxHEIGHTS, so both names test the same bit.
        /// </summary>
        public const uint BCS_1WIDTH2HEIGHTS = BCS_1WIDTHxHEIGHTS;
        #endregion

        internal BarCodeType bdType;  // type of barcode
        internal string bdTypeName; // name
        internal short bdCharNum; // number of valid characters
        internal byte bdTopMargin, bdBottomMargin, bdLeftMargin, bdRightMargin, bdCentralMargin;
        internal byte bdLongBars; // how many bars are longer
        internal byte bdInterCharExt; // how many times to extend the gap between characters
        internal byte bdCentralCharInd; // index of central character
        internal byte bdCharBitNum; // how many bits used to represent a character
        internal byte bdBarExtNum, bdSpaceExtNum; // how many times bar/space character can extend
        internal byte[] bdBarExt, bdSpaceExt; // extension modes
        internal CharDef[][] bdCharset, bdCharset2; // characters sets
        internal byte[] bdCharsetSel, bdCharsetSel2; // used to select the character set of a certain character in input
        internal uint bdStyle, bdStyle2; // style bits
        internal short bdTextLen, bdTextLen2; // length of text
        #region CharDef
        // Returns the character definition for the character at index ind of the text.
        public abstract CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind);
        // Returns the second character definition for the character at index ind of the text.
        public virtual CharDef CalcCharDef2(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
        {
            // A null result means the type has no second definition for this character.
            return null;
        }
        #endregion
        #region CheckChar
        // Takes an array of char parameters as text and calculates the check character over
        // the first cc characters.
        // Returns the check character.
        public virtual char CalcCheckChar(char[] acText, int cc)
        {
            // The base returns 0 for types without a check character. Subclasses that set
            // BCS_CHECKCHAR override this.
            return (char)(0);
        }


        // Takes an array of char parameters as text and calculates the 2nd check character over
        // the first cc characters.
        public virtual char Calc2ndCheckChar(char[] acText, int cc)
        {
            return (char)(0);
        }
        #endregion
        // Takes an array of chars and checks whether the data is
        // of valid length and contains only valid chars.
        // Returns 'null' if one of the above are not true, else the text that should be encoded.
        public virtual char[] ValidateData(char[] data, int cc)
        {
            int len = bdTextLen;
            // Only the first cc characters are validated and copied, so data must hold at least cc
            // characters. It may be longer.
            if (data == null || cc <= 0)
                return null; // String null or of wrong length

            // Check for invalid characters
            for (int i = 0; i < cc; i++)
            {
                int j;
                // A character with bit 128 set is not looked up by value; its low seven bits are
                // taken directly as an index into the character set. For example, 0x83 selects
                // entry 3 and must be below bdCharNum.
                if ((data[i] & (char)128) == 0)
                {
                    // Search for a match in the character set
                    for (j = 0; j < bdCharNum; j++)
                    {
                        if ((bdStyle & (uint)(BCS_CASESENSITIVE)) != 0)
                        {
                            // Character definitions in bdCharset[0] begin at offset 5, so valid
                            // character j is entry 5 + j. Only set 0 is consulted for validation,
                            // even for types with several charsets.
                            if (data[i] == bdCharset[0][5 + j]._BCGETCHARCODE()) break;
                        }
                        else if (Char.ToUpper(data[i]) == Char.ToUpper(bdCharset[0][5 + j]._BCGETCHARCODE()))
                            break;
                    }
                }
                else
                {
                    char c = (char)(data[i] & ~((char)128));
                    if (c >= bdCharNum)
                        return null;
                    j = c;
                }
                // j equals bdCharNum only when the search loop ran to the end without a match.
                if (j >= bdCharNum)
                    return null; // not found in set
            }

            // Check appropriate length
            if ((bdStyle & BarCodeSpec.BCS_FIXEDLENGTH) != 0)
            {
                // if data too long, return null
                // else if check char is added and data length too short, return null
                // else the char that should be the check is replaced by itself
                if ((bdStyle & BarCodeSpec.BCS_CHECKCHAR) != 0)
                {
                    // Fixed length with a check character accepts either the text without its
                    // check (len - 1) or the text with it (len). For example, with len 13, inputs
                    // of 12 or 13 characters pass.
                    if ((cc != len - 1) && (cc != len)) return null;

                    // The check is always computed over the first len - 1 characters. When the
                    // full len characters are given, the supplied last character must equal it.
                    char cChk = CalcCheckChar(data, len - 1); // ignore last char in input
                    if ((cc == len) && (cChk != data[bdTextLen - 1])) return null;

                    char[] ac = new char[len]; // return only len chars with original check val
                    int ins;
                    for (ins = 0; ins < ac.Length - 1; ins++) ac[ins] = data[ins];
                    // The result is always exactly len characters and ends with the computed check
                    // character.
                    ac[ins] = cChk;
                    return ac;
                }
                else
                {
                    if (cc != len) return null;
                    char[] ac = new char[cc];
                    for (int ins = 0; ins < ac.Length; ins++) ac[ins] = data[ins];
                    return ac;
                }
            }

            // Interleaved codes need an even number of characters
            if ((bdStyle & BarCodeSpec.BCS_INTERLEAVED) != 0)
            {
                if ((bdStyle & BarCodeSpec.BCS_CHECKCHAR) != 0)
                {
                    // An even cc is taken to already end with its check character, so the check
                    // covers cc - 1 characters. An odd cc gets the check appended, which makes the
                    // total even. For example, 7 digits become 8, while 8 digits are checked
                    // against the 8th.
                    char c = CalcCheckChar(data, (cc % 2 == 0) ? cc - 1 : cc);
                    if ((cc % 2 == 0) && (c != data[cc - 1])) return null;

                    // cc could be odd
                    int cTotal = (cc % 2 == 0) ? cc : cc + 1;
                    char[] ac = new char[cTotal];
                    // if cc == odd, fill in one extra space
                    for (int ins = 0; ins < cc; ins++) ac[ins] = data[ins];
                    ac[cTotal - 1] = c;
                    return ac;
                }
                else
                {
                    // Without a check character there is nothing to pad with, so an odd count is
                    // rejected.
                    if (cc % 2 == 1) return null;

                    char[] ac = new char[cc];
                    for (int ins = 0; ins < ac.Length; ins++) ac[ins] = data[ins];
                    return ac;
                }
            }
            else
            {
                // up to 2 check characters
                int chkLen = cc;

                if ((bdStyle & BarCodeSpec.BCS_CHECKCHAR) != 0)
                    chkLen++;
                if ((bdStyle & BarCodeSpec.BCS_2CHECKCHARS) != 0)
                    chkLen++;
                char[] ac = new char[chkLen];
                for (int ins = 0; ins < cc; ins++)
                    ac[ins] = data[ins];

                if ((bdStyle & BarCodeSpec.BCS_CHECKCHAR) != 0)
                    ac[cc] = CalcCheckChar(data, cc);
                // The second check is computed over the same cc data characters and does not
                // include the first check character.
                if ((bdStyle & BarCodeSpec.BCS_2CHECKCHARS) != 0)
                    ac[cc + 1] = Calc2ndCheckChar(data, cc);
                return ac;
            }
        }
    }


}
