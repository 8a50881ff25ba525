using System;

namespace Norsalia.BarCode
{
	/// <summary>
	/// Code 128 tables and rules shared by EAN-128 A, B and C. A table has the start character of its set,
	/// an unused centre slot, the stop, an unused separator slot, FNC1 (drawn after the start, as EAN-128
	/// asks) and then codewords 0..102. A codeword's six elements take 3 bits each: the bar/space bit and a
	/// width index of 0..3 (1 to 4 modules). Sets A and B take one character a codeword, set C two digits;
	/// a character with bit 128 set is the codeword of its low seven bits, as the check character is.
	/// </summary>
	internal abstract class EAN128 : BarCodeSpec
	{
		// Element widths of codewords 0..105 (105 = start C) from the Code 128 standard.
		private static readonly string[] _widths = "212222 222122 222221 121223 121322 131222 122213 122312 132212 221213 221312 231212 112232 122132 122231 113222 123122 123221 223211 221132 221231 213212 223112 312131 311222 321122 321221 312212 322112 322211 212123 212321 232121 111323 131123 131321 112313 132113 132311 211313 231113 231311 112133 112331 132131 113123 113321 133121 313121 211331 231131 213113 213311 213131 311123 311321 331121 312113 312311 332111 314111 221411 431111 111224 111422 121124 121421 141122 141221 112214 112412 122114 122411 142112 142211 241211 221114 413111 241112 134111 111242 121142 121241 114212 124112 124211 411212 421112 421211 212141 214121 412121 111143 111341 131141 114113 114311 411113 411311 113141 114131 311141 411131 211412 211214 211232".Split(' ');

		protected static readonly CharDef[] _chardef_ean128_a = MakeTable(0);
		protected static readonly CharDef[] _chardef_ean128_b = MakeTable(1);
		protected static readonly CharDef[] _chardef_ean128_c = MakeTable(2);

		private static uint Pattern(string widths)
		{
			uint pattern = 0;
			for (int k = 0; k < widths.Length; k++)
				pattern = (pattern << 3) | (uint)((widths[k] - '1') << 1) | (uint)(k % 2 == 0 ? 1 : 0);
			return pattern;
		}

		// The character a codeword stands for in a set; codewords with no character of their own get bit 128.
		private static char CodeChar(int set, int v)
		{
			if (set == 0 && v < 96)
				return (char)(v < 64 ? v + 0x20 : v - 64);
			if (set == 1 && v < 96)
				return (char)(v + 0x20);
			return (char)(0x80 | v);
		}

		private static CharDef[] MakeTable(int set)
		{
			CharDef[] table = new CharDef[108];
			table[0] = new CharDef(6, Pattern(_widths[103 + set]), 3);
			table[1] = new CharDef(0, 0);
			table[2] = new CharDef(7, Pattern("2331112"), 3);
			table[3] = new CharDef(0, 0);
			table[4] = new CharDef(6, Pattern(_widths[102]), 3);
			for (int v = 0; v < 103; v++)
				table[5 + v] = new CharDef(CodeChar(set, v), Pattern(_widths[v]), 3);
			return table;
		}

		// Reads the codeword at pos and moves pos past its characters.
		private static int s_C128Value(int set, char[] text, ref int pos)
		{
			char c = text[pos++];
			if ((c & 0x80) != 0)
				return c & 0x7f;
			if (set == 2)
				return (c - '0') * 10 + (text[pos++] - '0');
			if (set == 0 && c < 0x20)
				return c + 64;
			return c - 0x20;
		}

		// -1 start, -3 stop, -5 FNC1; a character index gives its codeword, or null inside a digit pair.
		internal static CharDef s_C128CharDef(int set, CharDef[][] aaABC, char[] text, int ind)
		{
			if (ind < 0)
				return ind >= -5 ? aaABC[set][-ind - 1] : null;
			int pos = 0;
			while (pos < ind)
				s_C128Value(set, text, ref pos);
			if (pos != ind || ind >= text.Length)
				return null;
			return aaABC[set][5 + s_C128Value(set, text, ref pos)];
		}

		// Modulo 103 over the start value and each codeword weighted by its position; EAN-128 counts FNC1 first.
		internal static char s_C128CheckChar(int set, bool ean, char[] text, int cc)
		{
			int weight = 1;
			int sum = 103 + set;
			if (ean)
				sum += 102 * weight++;
			for (int pos = 0; pos < cc; )
				sum += s_C128Value(set, text, ref pos) * weight++;
			return (char)(0x80 | (sum % 103));
		}

		private int Set
		{
			get { return bdType == BarCodeType.EAN128A ? 0 : (bdType == BarCodeType.EAN128B ? 1 : 2); }
		}

		// Set A takes ' '..'_' and control characters, set B ' '..DEL, set C pairs of digits; the check character is appended.
		public override char[] ValidateData(char[] data, int cc)
		{
			if (data == null || cc <= 0)
				return null;
			int digits = 0;
			for (int i = 0; i < cc; i++)
			{
				char c = data[i];
				if ((c & 0x80) != 0)
				{
					if ((c & 0x7f) >= bdCharNum || digits % 2 != 0)
						return null;
				}
				else if (Set == 2 ? (c < '0' || c > '9') : (Set == 1 ? (c < 0x20 || c > 0x7f) : c > 0x5f))
					return null;
				else if (Set == 2)
					digits++;
			}
			if (digits % 2 != 0)
				return null;

			char[] ac = new char[cc + 1];
			Array.Copy(data, ac, cc);
			ac[cc] = CalcCheckChar(data, cc);
			return ac;
		}
	}
}
