/*
 * Two barcode types are defined here: each constructor fills the shared layout, margin and
 * character-table fields, and each override hands its per-character and check-character work to
 * static helpers. EAN128A has three character tables and no selector table, while EAN13_2 adds a
 * 2-character add-on with its own tables, selector and lookup hook.
 */
using System.Web;

namespace Norsalia.BarCode
{
	#region EAN128A

	internal class EAN128A : EAN128
	{
		public EAN128A()
		{
			bdType			= BarCodeType.EAN128A;
			bdTypeName		= "EAN-128 A";
			bdStyle			= 0xB31A;
			bdLongBars		= 0;
			bdCharBitNum	= 6;
			bdCharNum		= 103;
			bdTextLen		= 0;
			bdCentralCharInd= 0;
			bdBarExtNum		= 4;
			bdBarExt		= new byte[] {1,2,3,4};
			bdSpaceExtNum	= 4;
			bdSpaceExt		= new byte[] {1,2,3,4};
			bdInterCharExt	= 0;
			bdLeftMargin	= 6;
			bdTopMargin		= 1;
			bdRightMargin	= 6;
			bdBottomMargin	= 1;
			bdCentralMargin = 0;
			bdCharset		= new CharDef[][] {
							 _chardef_ean128_a, _chardef_ean128_b, _chardef_ean128_c };
			bdCharsetSel	= null;
			bdStyle2		= 0;
			bdTextLen2		= 0;
			bdCharset2		= null;
			bdCharsetSel2	= null;
		}

		public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			// aCharsetSel is not used here, which fits bdCharsetSel being null for this type; the
			// fixed 0 and the table array go to the shared lookup.
			return s_C128CharDef(0, aaABC, text, ind);
		}

		public override char CalcCheckChar(char[] text, int cc)
		{
			return s_C128CheckChar(0, true, text, cc);
		}
	}

	#endregion
	#region EAN13_2

	internal class EAN13_2 : BarCodeSpec
	{
		public EAN13_2()
		{
			bdType			= BarCodeType.EAN13_2;
			bdTypeName		= "EAN-13 + 2";
			bdStyle			= 0xF3E;
			bdLongBars		= 7;
			bdCharBitNum	= 7;
			bdCharNum		= 10;
			bdTextLen		= 13;
			bdCentralCharInd= 7;
			bdBarExtNum		= 1;
			bdBarExt		= new byte[] {1,0,0,0};
			bdSpaceExtNum	= 1;
			bdSpaceExt		= new byte[] {1,0,0,0};
			bdInterCharExt	= 0;
			bdLeftMargin	= 11;
			bdTopMargin		= 1;
			bdRightMargin	= 7;
			bdBottomMargin	= 1;
			bdCentralMargin = 8;
			CharDef[][] AAbc= new CharDef[][] {
							 EANUPC._chardef_eana, EANUPC._chardef_eanb, EANUPC._chardef_eanc };
			bdCharset		= AAbc;
			bdCharsetSel	= EANUPC._ean_sel;
			bdStyle2		= 0xCE;
			bdTextLen2		= 2;
			// Reassigning AAbc leaves bdCharset pointing at the main-symbol array; the add-on gets
			// a new array whose third slot is null, so it has only two usable tables.
			AAbc			= new CharDef[][] {
							 EANUPC._chardef_add2a, EANUPC._chardef_add2b, null };
			bdCharset2		= AAbc;
			bdCharsetSel2	= EANUPC._add2_sel;
		}

		public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			return EANUPC.s_CalcCharDef(aaABC, aCharsetSel, text, ind);
		}

		/// <summary>
		/// Add-on counterpart of CalcCharDef: it delegates to the add-on lookup instead of the main
		/// EAN lookup.
		/// </summary>
		public override CharDef CalcCharDef2(CharDef[][] aaABC, byte[] aCharsetSel, char[] text, int ind)
		{
			return EANUPC.s_CalcAdd2CharDef(aaABC, aCharsetSel, text, ind);
		}

		public override char CalcCheckChar(char[] acText, int cc)
		{
			return EANUPC.s_CalcCheckChar(acText, cc);
		}
	}

	#endregion
}
