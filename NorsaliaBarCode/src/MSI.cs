/*
 * Encodes digit strings as MSI/Plessey. It uses a table of 4-bit groups per digit plus start and
 * stop entries, and a lookup that maps text indices to table entries. ValidateData rejects
 * non-digits, copies the digits and, depending on the style flags, appends CalcCheckChar (written
 * as "10" when it is ten) and then Calc2ndCheckChar. Both are computed from the original digits,
 * and the modulo routines share MsiCheckCharSum for their mod-10 step.
 */
namespace Norsalia.BarCode
{
	using System;

	internal class MSI: BarCodeSpec
	{
		public MSI(): base()
		{
			bdType = BarCodeType.MSIPLESSEY;
			bdTypeName = name;
			bdStyle = 26u;
			bdLongBars = 0;
			bdCharBitNum = 8;
			bdCharNum = 10;
			bdTextLen = 0;
			bdCentralCharInd = 0;
			bdBarExtNum = 2;
			bdBarExt = new byte [4] {0x01, 0x03, 0x00, 0x00};
			bdSpaceExtNum = 2;
			bdSpaceExt = new byte [4] {0x01, 0x03, 0x00, 0x00};
			bdInterCharExt = 0;
			bdLeftMargin = 9;
			bdTopMargin = 1;
			bdRightMargin = 9;
			bdBottomMargin = 1;
			bdCentralMargin = 0;
			bdCharset = new CharDef[3][] {_chardef_msi, null, null};
			bdCharsetSel = null;
			bdStyle2 = BCS_NULL;
			bdTextLen2 = 0;
			bdCharset2 = null;
			bdCharsetSel2 = null;
		}
		/// <summary>
		/// Each bit becomes a 4-bit group: 0 gives 6 (0110), anything else 12 (1100). _PLESSEYCODE
		/// packs four groups with the first argument highest, so digit 1 (0,0,0,1) becomes 0x666C.
		/// </summary>
		private static uint _PLESSEY_BIT(uint x)
		{
			return (x==0)?6U:12U;
		}
		private static uint _PLESSEYCODE(uint a, uint b, uint c, uint d)
		{
			return (_PLESSEY_BIT(a)<<12) + (_PLESSEY_BIT(b)<<8) + (_PLESSEY_BIT(c)<<4) + _PLESSEY_BIT(d);
		}

		private static uint _PLESSEYCODE_1(uint d)
		{
			return _PLESSEY_BIT(d);
		}

		private static uint _PLESSEYCODE_2(uint c, uint d)
		{
			return _PLESSEY_BIT(c)<<4 | _PLESSEY_BIT(d);
		}

		/// <summary>
		/// Entries 0 to 4 are the special positions reached by negative indices in CalcCharDef, and
		/// digits '0' to '9' follow at 5 to 14.
		/// </summary>
		protected static readonly CharDef[] _chardef_msi = new CharDef[]
		{
			new CharDef(2, _PLESSEYCODE_1(1)),//Start
			new CharDef(0, 0x00000000),		//Central
			new CharDef(3, _PLESSEY_BIT(0)<<2 | 1),//Stop
			new CharDef(0, 0x00000000),	//Separator
			new CharDef(0, 0x00000000),	//Convert

			new CharDef('0', _PLESSEYCODE( 0, 0, 0, 0)),
			new CharDef('1', _PLESSEYCODE( 0, 0, 0, 1)),
			new CharDef('2', _PLESSEYCODE( 0, 0, 1, 0)),
			new CharDef('3', _PLESSEYCODE( 0, 0, 1, 1)),
			new CharDef('4', _PLESSEYCODE( 0, 1, 0, 0)),
			new CharDef('5', _PLESSEYCODE( 0, 1, 0, 1)),
			new CharDef('6', _PLESSEYCODE( 0, 1, 1, 0)),
			new CharDef('7', _PLESSEYCODE( 0, 1, 1, 1)),
			new CharDef('8', _PLESSEYCODE( 1, 0, 0, 0)),
			new CharDef('9', _PLESSEYCODE( 1, 0, 0, 1)),
		};

		public static readonly string name = "MSI/Plessey";

		public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel, 
			char[] text, int ind)
		{
			if ((ind >= text.Length) || (ind < -3)) return null;
			if ((ind < 0) && (ind >= -3))
			{
				// Maps -1, -2 and -3 to entries 0, 1 and 2 (start, central, stop).
				ind = -ind-1;
				return aaABC[0][ind];
			}
			char c = text[ind];
			// With 0x80 set, the low bits pick the digit entry, so (char)0x83 selects entry 8, the
			// same as '3'.
			if ((c & 0x0080) != 0)
			{
				c = (char)(c & ~0x0080);
				return aaABC[0][c+5];
			}
			else if ((c >= '0') && (c <= '9'))
			{
				return aaABC[0][c-'0'+5];
			}
			else return null;
		}

		internal static char MsiCheckCharModulo10(char[] lpstrText, int cc)
		{
			int nSum = MsiCheckCharSum(lpstrText, cc)%10;
			// Gives the amount needed to reach a multiple of 10: for "1234" the sum is 16, giving
			// '4'.
			if (nSum == 0) nSum = 0; else nSum = 10-nSum;
			return (char)(nSum+'0');
		}

		internal static char MsiCheckCharModulo1010Second(char[] lpstrText, int cc)
		{
			int ii;
			char[] acBuf = new char[cc+1];
			for (ii=0; ii<cc; ii++) acBuf[ii] = lpstrText[ii];
			// The first mod-10 digit is appended to a copy before the second pass: "1234" becomes
			// "12344", whose sum is 22, giving '8'.
			acBuf[ii++] = MsiCheckCharModulo10(lpstrText, cc);
			int nSum = MsiCheckCharSum(acBuf, ii)%10;
			if (nSum == 0) nSum = 0; else nSum = 10-nSum;
			return (char)(nSum+'0');
		}

		internal static char MsiCheckCharModulo11(char[] lpstrText, int cc)
		{
			int ind = cc-1;
			int m = 2;
			int sum = 0;
			while (ind>=0)
			{
				sum += m*(lpstrText[ind]-'0');
				if (m == 7) m = 2; else m++;
				ind--;
			}
			int nSum = sum%11;
			// Weights run 2 to 7 from the rightmost digit, then restart at 2. For "1234" the sum
			// is 8+9+8+5 = 30, and 30 % 11 = 8 gives '3'. A result of ten yields ':', which
			// callers detect with > '9'.
			if (nSum == 0) nSum = 0; else nSum = 11-nSum;
			return (char)(nSum+'0');
		}

		internal static char MsiCheckCharModulo1110Second(char[] lpstrText, int cc)
		{
			int ind;
			int tcc = cc;
			int ii;
			ii = 0;
			char nCkB = MsiCheckCharModulo11(lpstrText, cc);
			// A mod-11 result of ten is spelled out as the two digits "10" before the mod-10 pass.
			if (nCkB > '9') tcc += 2; else tcc += 1;
			char[] acBuf = new char[tcc];
			for (ii=0; ii<cc; ii++) acBuf[ii] = lpstrText[ii];
			if (nCkB > '9')
			{
				acBuf[ii++] = '1';
				acBuf[ii++] = '0';
			}
			else
			{
				acBuf[ii++] = nCkB;
			}
			ind = MsiCheckCharSum(acBuf, ii)%10;
			if (ind == 0) ind = 0; else ind = 10-ind;
			return (char)(ind+'0');
		}

		/// <summary>
		/// Rightmost and every second digit leftward are doubled with carry k, adding the digit sum
		/// of twice the number they form ("707": 77*2 = 154 adds 10). The other digits are added
		/// plainly.
		/// </summary>
		internal static int MsiCheckCharSum(char[] lpstrText, int cc)
		{
			int j,ii;
			int nSum0 = 0;
			int k = 0;
			for (ii=cc-1; ii>=0; ii-=2)
			{
				j = (k+2*(lpstrText[ii]-'0'));
				nSum0 += j%10;
				k = j/10;
			}
			nSum0 += k;
			for (ii=cc-2; ii>=0; ii-=2) nSum0 += (lpstrText[ii]-'0');
			return nSum0;
		}

		public override char[] ValidateData(char[] data, int cc)
		{
			char[] cData=null;
			int ii;
			// Returns null for null data, for cc of zero or less, or for any non-digit among the
			// first cc characters.
			if(data!=null&&cc>0)
			{
				for(ii=0;ii<cc;ii++)if(data[ii]<'0'||data[ii]>'9')return null;
				int len=cc;
				char nCkA=(char)0;
				if((bdStyle&BCS_CHECKCHAR)!=BCS_NULL)
				{
					nCkA=CalcCheckChar(data, cc);
					if(nCkA>'9')len=len+2;else len=len+1;
				}
				if((bdStyle&BCS_2CHECKCHARS)!=BCS_NULL)len=len+1;
				cData=new char[len];
				for(ii=0;ii<cc;ii++)cData[ii]=data[ii];
				if((bdStyle&BCS_CHECKCHAR)!=BCS_NULL)
				{
					if(nCkA>'9')
					{
						cData[ii++]='1';
						cData[ii++]='0';
					}
					else{cData[ii++]=nCkA;}
				}
				if((bdStyle&BCS_2CHECKCHARS)!=BCS_NULL)cData[ii++]=Calc2ndCheckChar(data, cc);
			}
			return cData;
		}
	} //class MSI
}
