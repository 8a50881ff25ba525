/*
 * Configures the EAN-128 C variant on the shared EAN128 base class. It matches EAN128B field for
 * field except for a bdTextLen of 7 instead of 0. It passes the selector 2 rather than 1 to
 * EAN128's static character and check-character helpers, so both variants share one set of
 * encoding routines.
 */
using System;

namespace Norsalia.BarCode
{
        // BarCodeSpec standard lib for code class EAN-128 C

        /// <summary>
        /// EAN-128 format C (UCC 128)
        /// </summary>
        internal class EAN128C : EAN128
        {
            public EAN128C()
            {
                bdType = BarCodeType.EAN128C;
                bdTypeName = "EAN-128 C";

                bdStyle = 45850u;
                bdLongBars = 0;
                bdCharBitNum = 6;
                bdCharNum = 103;
                // This is the only layout value that differs from EAN128B, where it is 0.
                bdTextLen = 7;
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

                // The C table sits at position 2 in this array, which is the value passed to both
                // helpers below.
                bdCharset = new CharDef[][] { _chardef_ean128_a, _chardef_ean128_b, _chardef_ean128_c };
                bdCharsetSel = null;

                bdStyle2 = 0;
                bdTextLen2 = 0;
                bdCharset2 = null;
                bdCharsetSel2 = null;
            } // EAN128C constructor

            public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel,
                                                Char[] text, int ind)
            {
                // aCharsetSel is not passed on; bdCharsetSel is null for this type as well.
                return EAN128.s_C128CharDef(2, aaABC, text, ind);
            } // CalcCharDef

            public override Char CalcCheckChar(Char[] text, int cc)
            {
                return EAN128.s_C128CheckChar(2, true, text, cc);
            } // CalcCheckChar

        } // EAN128C
}
