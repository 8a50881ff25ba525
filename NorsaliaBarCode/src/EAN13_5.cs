/*
 * Sets up a BarCodeSpec for EAN-13 with a five-digit add-on: the constructor fills in the layout
 * and character-set fields, and the overrides hand encoding to shared EANUPC helpers. The main
 * symbol and check character use the general EAN routines, and the add-on uses the five-digit
 * routine.
 */
using System.Drawing.Printing;

namespace Norsalia.BarCode
{
	/// <summary>
	/// EAN-13 + 5 barcode implementation.
	/// </summary>
	internal class EAN13_5 : BarCodeSpec
	{
		public EAN13_5() : base()
		{
			bdType = BarCodeType.EAN13_5;
			bdTypeName = "EAN-13 + 5";
			bdStyle = 0x0f3e;
			bdLongBars = 7;
			bdCharBitNum = 7;
			bdCharNum = 10;
			bdTextLen = 13;
			bdCentralCharInd = 7;
			bdBarExtNum = 1;
			bdBarExt = new byte[4] { 1, 0, 0, 0 };
			bdSpaceExtNum = 1;
			bdSpaceExt = new byte[4] { 1, 0, 0, 0 };
			bdInterCharExt = 0;
			bdLeftMargin = 0xb;
			bdTopMargin = 1;
			bdRightMargin = 5;
			bdBottomMargin = 1;
			bdCentralMargin = 0x8;
			bdCharset = new CharDef[3][] { EANUPC._chardef_eana, EANUPC._chardef_eanb, EANUPC._chardef_eanc};
			bdCharsetSel = EANUPC._ean_sel;
			bdStyle2 = 0x00ce;
			// This length must agree with the five-digit helper called in CalcCharDef2 and with
			// the add5 selection table below.
			bdTextLen2 = 5;
			// The add-on has only two character sets, so the third slot stays null.
			bdCharset2 = new CharDef[3][] { EANUPC._chardef_add2a, EANUPC._chardef_add2b, null };
			bdCharsetSel2 = EANUPC._add5_sel;
		}
		public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			CharDef	c;

			c = EANUPC.s_CalcCharDef(aaABC, aCharsetSel, text, ind);

			return c;
		}
		public override CharDef CalcCharDef2(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			CharDef	c;

			c = EANUPC.s_CalcAdd5CharDef(aaABC, aCharsetSel, text, ind);

			return c;
		}
		public override char CalcCheckChar(char[] acText, int cc)
		{
			char	ret;

			ret = EANUPC.s_CalcCheckChar(acText, cc);

			return ret;
		}
	}
}
