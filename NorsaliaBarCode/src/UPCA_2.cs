/*
 * Configures the shared barcode spec for a UPC-A symbol with a two-character add-on. The
 * constructor fills the inherited bd fields with sizes, margins and character tables. The
 * overrides route main-symbol encoding and the check character to UPCA helpers, and add-on
 * encoding to an EANUPC helper.
 */
using System.Drawing.Printing;

namespace Norsalia.BarCode
{
	/// <summary>
	/// UPC-A + 2 barcode implementation.
	/// </summary>
	internal class UPCA_2 : BarCodeSpec
	{
		public UPCA_2() : base()
		{
			bdType = BarCodeType.UPCA_2;
			bdTypeName = "UPC-A + 2";
			bdStyle = 0x0f3e;
			bdLongBars = 31;
			bdCharBitNum = 7;
			bdCharNum = 10;
			bdTextLen = 12;
			bdCentralCharInd = 6;
			bdBarExtNum = 1;
			bdBarExt = new byte[4] { 1, 0, 0, 0 };
			bdSpaceExtNum = 1;
			bdSpaceExt = new byte[4] { 1, 0, 0, 0 };
			bdInterCharExt = 0;
			bdLeftMargin = 9;
			bdTopMargin = 1;
			bdRightMargin = 5;
			bdBottomMargin = 1;
			bdCentralMargin = 9;
			bdCharset = new CharDef[3][] { EANUPC._chardef_eana, EANUPC._chardef_eanb, EANUPC._chardef_eanc};
			bdCharsetSel = EANUPC._ean_sel;
			bdStyle2 = 0x00ce;
			bdTextLen2 = 2;
			// The add-on uses only two character tables, so the third slot is left null.
			bdCharset2 = new CharDef[3][] { EANUPC._chardef_add2a, EANUPC._chardef_add2b, null };
			bdCharsetSel2 = EANUPC._add2_sel;
		}
		public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			CharDef	c;

			c = UPCA.s_CalcCharDef(aaABC, aCharsetSel, text, ind);

			return c;
		}
		/// <summary>
		/// Encodes characters of the two-character add-on rather than the main symbol.
		/// </summary>
		public override CharDef CalcCharDef2(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			CharDef	c;

			c = EANUPC.s_CalcAdd2CharDef(aaABC, aCharsetSel, text, ind);

			return c;
		}
		public override char CalcCheckChar(char[] acText, int cc)
		{
			char	ret;

			ret = UPCA.s_CalcCheckChar(acText, cc);

			return ret;
		}
	}
}
