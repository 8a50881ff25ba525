using System;
using Norsalia.BarCode;

namespace Norsalia.BarCode
{
        // BarCodeSpec standard lib for code class Postnet

        /// <summary>
        /// US Postnet code
        /// </summary>
        internal class Postnet : BarCodeSpec
        { // Postnet
            public Postnet()
            { // constructor
                bdType = BarCodeType.POSTNET;
                bdTypeName = "POSTNET";

                bdStyle = 205338u;
                bdLongBars = 0;
                bdCharBitNum = 10;
                bdCharNum = 10;
                bdTextLen = 10;
                bdCentralCharInd = 0;

                bdBarExtNum = 1;
                bdBarExt = new byte[] { 1, 0, 0, 0 };

                bdSpaceExtNum = 1;
                bdSpaceExt = new byte[] { 2, 0, 0, 0 };

                bdInterCharExt = 0;

                bdLeftMargin = 0;
                bdTopMargin = 0;
                bdRightMargin = 0;
                bdBottomMargin = 0;
                bdCentralMargin = 0;

                bdCharset = new CharDef[][] { _chardef_postnet, null, null };
                bdCharsetSel = null;

                bdStyle2 = 0;
                bdTextLen2 = 0;
                bdCharset2 = null;
                bdCharsetSel2 = null;
            } // constructor

            /// <summary>
            /// Each digit packs five bar flags into the pattern word, four bits apart, with the
            /// fixed marker bits between them; the first argument lands highest.
            /// </summary>
            static uint _PNC(uint u1, uint u2, uint u3, uint u4, uint u5)
            { return ((u5 << 1) | 1) |
                     ((u4 << 5) | 16u) |
                     ((u3 << 9) | BCS_3CHARSETS) |
                     ((u2 << 13) | BCS_2STARTCHARS) |
                     ((u1 << 17) | 65536u); }

            /// <summary>
            /// Compute char definition for given index in test string or for given code.
            /// </summary>
            /// <param name="aaABC">indexable by code set and code</param>
            /// <param name="aCharsetSel">indexable by code that must be selected to select code</param>
            /// <param name="text">text string</param>
            /// <param name="ind">index in text string or negative code</param>
            /// <returns>character definition (barcode, barcode style, code value, code set,...)</returns>
            public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, 
                                                Char[] text, int ind)
            { // CalcCharDef
                // A non-negative index reads a digit from the text; a negative value names a table
                // entry directly.
                if (ind >= 0) {
                    if (ind >= text.Length) {
                        // An index past the end, or any non-digit, yields null so the caller can
                        // treat the input as not encodable.
                        return null;
                    }
                    else {
                        // Get character
                        Char c = text[ind];
                        if (c < '0' || c > '9') {
                            return null;
                        }
                        else {
                            // Digit codes follow the five control entries at the start of the
                            // table, so '0' maps to entry 5 and '9' to entry 14.
                            return aaABC[0][c - '0' + 5];
                        }
                    } // text index is valid
                } // correct text index
                else { // input is code value
                    // Only the two non-empty control entries may be requested by code: -1 gives
                    // entry 0 and -3 gives entry 2.
                    if (!(ind == -1 || ind == -3)) {
                        return null;
                    } // error condition
                    ind = -ind - 1;
                    return aaABC[0][ind];
                } // code value given
            } // CalcCharDef

            /// <summary>
            /// Compute check character.
            /// </summary>
            /// <param name="acText">text string</param>
            /// <param name="cc">check character index</param>
            /// <returns>check character</returns>
            public override char CalcCheckChar(Char[] acText, int cc)
            { // CalcCheckChar
                // The check digit brings the digit sum up to a multiple of ten, e.g. digits
                // 1,2,3,4,5 sum to 15, 15 % 10 = 5, so the check digit is '5'.
                int sum = 0;

                for (int i = 0; i < cc; i++) {
                    // Every character before cc is taken as a digit, so dashes must already be
                    // removed, as ValidateData does.
                    sum += acText[i] - '0';
                } // for

                sum = sum % 10;
                // A remainder of zero must stay zero; 10 - 0 would give a two-digit value.
                if (sum != 0) {
                    sum = 10 - sum;
                }

                return (Char)(sum + '0');
            } // CalcCheckChar

            /// <summary>
            /// Validate data.
            /// </summary>
            /// <param name="data">text string</param>
            /// <param name="cc">check character index</param>
            /// <returns>validated data</returns>
            public override Char[] ValidateData(Char[] data, int cc)
            { // ValidateData
                // Check the length
                if (cc < 5 || cc >= 20) {
                    return null;
                }

                // Remove dashes
                Char[] data2 = new Char[data.Length];
                int ind = 0;
                for (int i = 0; i < cc; i++) {
                    if (data[i] != '-') {
                        data2[ind] = data[i];
                        ind++;
                    } // if
                } // for

                // The shorter count is passed on, so the base check sees the dash-free digits
                // only.
                return base.ValidateData(data2, ind);
            } // ValidateData

            /// <summary>
            /// The first five entries are the control patterns, reached through negative codes; the
            /// digits must stay in order from index 5.
            /// </summary>
            private static readonly CharDef[] _chardef_postnet = new CharDef[] {
                new CharDef(1, 3u),
                new CharDef(0, 0u),
                new CharDef(2, 3u),
                new CharDef(0, 0u),
                new CharDef(0, 0u),

                new CharDef('0', _PNC(1,1,0,0,0)),
                new CharDef('1', _PNC(0,0,0,1,1)),
                new CharDef('2', _PNC(0,0,1,0,1)),
                new CharDef('3', _PNC(0,0,1,1,0)),
                new CharDef('4', _PNC(0,1,0,0,1)),
                new CharDef('5', _PNC(0,1,0,1,0)),
                new CharDef('6', _PNC(0,1,1,0,0)),
                new CharDef('7', _PNC(1,0,0,0,1)),
                new CharDef('8', _PNC(1,0,0,1,0)),
                new CharDef('9', _PNC(1,0,1,0,0)),
            }; // _chardef_postnet
        } // Postnet
}
