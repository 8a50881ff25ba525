/*
 * Configures the EAN-128 B variant on the shared EAN128 base class. The constructor sets every
 * layout field itself rather than relying on the base. Both overrides forward to EAN128's static
 * helpers with the selector 1, so character lookup and the check character go through the same
 * routines that EAN128C uses with its own selector.
 */
using System;
using Norsalia.BarCode;

namespace Norsalia.BarCode
{

        // BarCodeSpec standard lib for code class EAN-128 B
        // formatting by Code128

        /// <summary>
        /// EAN-128 format B (UCC 128)
        /// </summary>
        internal class EAN128B : EAN128
        { // EAN128B
            public EAN128B()
            { // constructor
                bdType = BarCodeType.EAN128B;
                bdTypeName = "EAN-128 B";

                bdStyle = 45850u;
                bdLongBars = 0;
                bdCharBitNum = 6;
                bdCharNum = 103;
                bdTextLen = 0;
                bdCentralCharInd = 0;

                bdBarExtNum = 4;
                bdBarExt = new byte[] { 1, 2, 3, 4 };

                bdSpaceExtNum = 4;
                bdSpaceExt = new byte[] { 1, 2, 3, 4 };

                bdInterCharExt = 0;

                bdLeftMargin = 6;
                bdTopMargin = 1;
                bdRightMargin = 6;
                bdBottomMargin = 1;
                bdCentralMargin = 0;

                // Tables are ordered A, B, C, so the selector 1 passed below matches the position
                // of the B table in this array.
                bdCharset = new CharDef[][] { _chardef_ean128_a, _chardef_ean128_b, _chardef_ean128_c };
                bdCharsetSel = null;

                bdStyle2 = 0;
                bdTextLen2 = 0;
                bdCharset2 = null;
                bdCharsetSel2 = null;
            } // constructor

            public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel,
                                                Char[] text, int ind)
            { // CalcCharDef
                // Lookup is delegated entirely, and aCharsetSel is not passed on; bdCharsetSel is
                // null for this type anyway.
                return EAN128.s_C128CharDef(1, aaABC, text, ind);
            } // CalcCharDef

            public override Char CalcCheckChar(Char[] text, int cc)
            { // CalcCheckChar
                return EAN128.s_C128CheckChar(1, true, text, cc);
            } // CalcCheckChar
        } // EAN128B
}
