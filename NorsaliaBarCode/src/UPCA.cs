/*
 * Describes UPC-A as a 12-digit code that reuses the EANUPC character sets and selection table.
 * Character lookup and check-character calculation both put a '0' in front of the text in a
 * 13-slot buffer. They then delegate to the EANUPC static routines, so each UPC-A position becomes
 * the EANUPC position one further on.
 */
namespace Norsalia.BarCode
{
	using System;

	internal class UPCA: BarCodeSpec
	{
		public UPCA(): base()
		{
			bdType = BarCodeType.UPCA;
			bdTypeName = "UPC-A";
			bdStyle = 2878u;
			bdLongBars = 31;
			bdCharBitNum = 7;
			bdCharNum = 10;
			bdTextLen = 12;
			bdCentralCharInd = 6;
			bdBarExtNum = 1;
			bdBarExt = new byte [4] {0x01, 0x00, 0x00, 0x00};
			bdSpaceExtNum = 1;
			bdSpaceExt = new byte [4] {0x01, 0x00, 0x00, 0x00};
			bdInterCharExt = 0;
			bdLeftMargin = 9;
			bdTopMargin = 1;
			bdRightMargin = 9;
			bdBottomMargin = 1;
			bdCentralMargin = 0;
			bdCharset = new CharDef[][] {EANUPC._chardef_eana,EANUPC._chardef_eanb,EANUPC._chardef_eanc};
			bdCharsetSel = EANUPC._ean_sel;
			bdStyle2 = BCS_NULL;
			bdTextLen2 = 0;
			bdCharset2 = null;
			bdCharsetSel2 = null;
		}

		public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, 
			char[] text, int ind)
		{
			return s_CalcCharDef(aaABC,aCharsetSel,text,ind);
		}

		public override char CalcCheckChar(char[] acText, int cc)
		{
			return s_CalcCheckChar(acText,cc);
		}

		public static CharDef s_CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, 
			char[] text, int ind)
		{
			char[] pBuf=new char[13];
			pBuf[0]='0';
			int ii,cc=Math.Min(12,text.Length);
			for(ii=0;ii<cc;ii++)pBuf[ii+1]=text[ii];
			// Data indices move up one to skip the added '0', while negative indices pass through
			// unchanged. Text shorter than 12 leaves the trailing slots as '\0'.
			if(ind>=0)return EANUPC.s_CalcCharDef(aaABC,aCharsetSel,pBuf,ind+1);
			return EANUPC.s_CalcCharDef(aaABC,aCharsetSel,pBuf,ind);
		}
		public static char s_CalcCheckChar(char[] acText, int cc)
		{
			char[] pBuf=new char[13];
			pBuf[0]='0';
			cc=Math.Min(12,cc);
			int ii;
			for(ii=0;ii<cc;ii++)pBuf[ii+1]=acText[ii];
			// The length grows by one for the prefix, so 11 digits give a 12-character input.
			return EANUPC.s_CalcCheckChar(pBuf,cc+1);
		}
	} //class UPCA
}
