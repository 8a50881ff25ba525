using System;
using Norsalia.BarCode;

namespace Norsalia.BarCode
{

        // BarCodeSpec standard lib for code class Code 39

        /// <summary>
        /// Normal Code 39 (without check digit)
        /// </summary>
        internal class Code39 : BarCodeSpec
        { // Code39
            public Code39()
            { // constructor
                bdType = BarCodeType.CODE39;
                bdTypeName = "Code 39";

                bdStyle = 24u;
                bdLongBars = 0;
                bdCharBitNum = 9;
                bdCharNum = 43;
                bdTextLen = 0;
                bdCentralCharInd = 0;

                bdBarExtNum = 2;
                bdBarExt = new byte[] { 1, 3, 0, 0 };

                bdSpaceExtNum = 2;
                bdSpaceExt = new byte[] { 1, 3, 0, 0 };

                bdInterCharExt = 2;

                bdLeftMargin = 10;
                bdTopMargin = 1;
                bdRightMargin = 10;
                bdBottomMargin = 1;
                bdCentralMargin = 0;

                bdCharset = new CharDef[][] { _chardef_3of9, null, null };
                bdCharsetSel = null;

                bdStyle2 = 0;
                bdTextLen2 = 0;
                bdCharset2 = null;
                bdCharsetSel2 = null;
            } // constructor

            /// <summary>
            /// The two masks are spread bit by bit into alternating slots of the pattern word, w1
            /// taking one set of positions and w2 the other, with fixed marker bits kept between
            /// them.
            /// </summary>
            static uint _BCM39(uint w1, uint w2)
            { return ((w1 & 1) << 1) | 1 | ((w2 & 1) << 3) |
                     ((w1 & (2 << 0)) << 4) | 16u | ((w2 & (2 << 0)) << 6) |
                     ((w1 & (2 << 1)) << 7) | BCS_3CHARSETS | ((w2 & (2 << 1)) << 9) |
                     ((w1 & (2 << 2)) << 10) | BCS_2STARTCHARS | ((w2 & (2 << 2)) << 12) |
                     ((w1 & (2 << 3)) << 13) | 65536u; }

            /// <summary>
            /// Compute the character definition for text string position or given negative character code.
            /// </summary>
            /// <param name="aaABC">indexable by code set and code</param>
            /// <param name="aCharsetSel">indexable by code to get code representation</param>
            /// <param name="text">text string (empty string if barcode is constructed for string 
            /// representation in caller)</param>
            /// <param name="ind">index in text string or negative representation of text character</param>
            /// <returns>character definition, or null if the character cannot be encoded</returns>
            public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, 
                                                Char[] text, int ind)
            { // CalcCharDef
                // A negative ind always passes this test, so the negative code path is reached
                // even for empty text.
                if (ind < text.Length) {
                    // Only the two start or stop entries can be asked for by code; any other
                    // negative value is a caller error.
                    if (!(ind >= 0 || ind == -1 || ind == -3)) { // error (programming)
                        return null;
                    } // ind is wrong
                    if (ind >= 0) {
                        Char c = text[ind];
                        if (c >= '0' && c <= '9') {
                            // Digits sit at entries 5 to 14, after the five control entries.
                            return aaABC[0][c - '0' + 5];
                        } // digit
                        if (c >= 'A' && c <= 'Z')
                        {
                            // Upper-case letters fold to lower case because the table holds only
                            // the lower-case forms.
                            c = (char)((c - 'A') + 'a');
                        }
                        if (c >= 'a' && c <= 'z') {
                            // Letters follow the digits, so 'a' is entry 15 and 'z' entry 40.
                            return aaABC[0][c - 'a' + 15];
                        } // asci lower or upper 

                        // Punctuation from entry 41 on is searched linearly; the bound of 49 takes in
                        // the last entry, '*', which ValidateData has already refused as data.
                        int index = 41;
                        while (index < 49)
                        {
                            if (aaABC[0][index]._BCGETCHARCODE() == c)
                            {
                                return aaABC[0][index];
                            }

                            index++;
                        }
                    } // correct ind
                    else { // Code value is text (only used after error conditions)
                        ind = -ind - 1;
                        // Code -1 gives entry 0 and -3 gives entry 2.
                        return aaABC[0][ind];
                    } // ok code
                } // end of test text index
                return null;
            } // CalcCharDef
            /// <summary>
            /// Order matters: CalcCharDef and the check-digit code index this table by position,
            /// starting the digits at entry 5.
            /// </summary>
            protected static readonly CharDef[] _chardef_3of9 = new CharDef[]
            { // 46+3
                new CharDef(9, _BCM39(0x06, 0x08)),
                new CharDef(0, 0),
                new CharDef(9,_BCM39(0x06, 0x08)),
                
                new CharDef(0, 0), new CharDef(0, 0),

                new CharDef('0', _BCM39(0x06, 0x04)),
                new CharDef('1', _BCM39(0x11, 0x04)),
                new CharDef('2', _BCM39(0x09, 0x04)),
                new CharDef('3', _BCM39(0x18, 0x04)),
                new CharDef('4', _BCM39(0x05, 0x04)),
                new CharDef('5', _BCM39(0x14, 0x04)),
                new CharDef('6', _BCM39(0x0C, 0x04)),
                new CharDef('7', _BCM39(0x03, 0x04)),
                new CharDef('8', _BCM39(0x12, 0x04)),
                new CharDef('9', _BCM39(0x0A, 0x04)),
                new CharDef('a', _BCM39(0x11, 0x02)),
                new CharDef('b', _BCM39(0x09, 0x02)),
                new CharDef('c', _BCM39(0x18, 0x02)),
                new CharDef('d', _BCM39(0x05, 0x02)),
                new CharDef('e', _BCM39(0x14, 0x02)),
                new CharDef('f', _BCM39(0x0C, 0x02)),
                new CharDef('g', _BCM39(0x03, 0x02)),
                new CharDef('h', _BCM39(0x12, 0x02)),
                new CharDef('i', _BCM39(0x0A, 0x02)),
                new CharDef('j', _BCM39(0x06, 0x02)),
                new CharDef('k', _BCM39(0x11, 0x01)),
                new CharDef('l', _BCM39(0x09, 0x01)),
                new CharDef('m', _BCM39(0x18, 0x01)),
                new CharDef('n', _BCM39(0x05, 0x01)),
                new CharDef('o', _BCM39(0x14, 0x01)),
                new CharDef('p', _BCM39(0x0C, 0x01)),
                new CharDef('q', _BCM39(0x03, 0x01)),
                new CharDef('r', _BCM39(0x12, 0x01)),
                new CharDef('s', _BCM39(0x0A, 0x01)),
                new CharDef('t', _BCM39(0x06, 0x01)),
                new CharDef('u', _BCM39(0x11, 0x08)),
                new CharDef('v', _BCM39(0x09, 0x08)),
                new CharDef('w', _BCM39(0x18, 0x08)),
                new CharDef('x', _BCM39(0x05, 0x08)),
                new CharDef('y', _BCM39(0x14, 0x08)),
                new CharDef('z', _BCM39(0x0C, 0x08)),
                new CharDef('-', _BCM39(0x03, 0x08)),
                new CharDef('.', _BCM39(0x12, 0x08)),
                new CharDef(' ', _BCM39(0x0A, 0x08)),

                new CharDef('$', _BCM39(0x00, 0x0E)),
                new CharDef('/', _BCM39(0x00, 0x0D)),
                new CharDef('+', _BCM39(0x00, 0x0B)),
                new CharDef('%', _BCM39(0x00, 0x07)),

                new CharDef('*', _BCM39(0x06, 0x08)),
            }; // _chardef_3of9
        } // Code39
}
