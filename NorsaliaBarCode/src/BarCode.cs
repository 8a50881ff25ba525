/*
 * Holds the digit tables and parity rules for UPC-E, Code 2 of 5 and the EAN/UPC sets with their
 * two- and five-digit add-ons, together with the public BarCode object that wraps a BarCodeSymbol.
 * Each CalcCharDef maps a position in the text to a CharDef. Negative positions return the leading
 * guard entries, a digit picks entry digit+5 in set A, B or C, and null means nothing is drawn
 * there. BarEnumerator walks the CharDefs the symbol hands out and joins adjacent bar stripes into
 * Bar objects sized in pixels. BarCode keeps the caller's raw data and passes it through the
 * symbol again whenever data, type or InvalidDataAction change. Draw sets units and rotation
 * before handing painting to BarCodePainter, and MakeImage renders into a stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;

namespace Norsalia.BarCode {
/***************************************************************************
    UPC-E

    Left Margin: 9
    Right Margin: 7
    Top Margin: 1
    Bottom Margin: 1
 ***************************************************************************/
internal class UPCE : BarCodeSpec {
/// <summary>
/// Set A for UPC-E. The leading entries are reached through negative positions, where -1 gives
/// entry 0. Digits '0' to '9' sit at entries 5 to 14, which is why every lookup adds 5 to the digit
/// value.
/// </summary>
public static readonly CharDef[] _chardef_upcea = {
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0, 0),
	new CharDef(0x6, 0x111),	// 273
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef('0', 0x51),		// 81
	new CharDef('1', 0x141), 	// 321
	new CharDef('2', 0x105), 	// 261
	new CharDef('3', 0x551), 	// 1361
	new CharDef('4', 0x405), 	// 1029
	new CharDef('5', 0x501), 	// 1281
	new CharDef('6', 0x455),	// 1109
	new CharDef('7', 0x545),	// 1349
	new CharDef('8', 0x515),	// 1301
	new CharDef('9', 0x45),		// 69
};

/// <summary>
/// Set B for UPC-E, with the same layout as set A. Its digit entries are the same values as
/// _chardef_eanb.
/// </summary>
public static readonly CharDef[] _chardef_upceb = {
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0, 0),
	new CharDef(0x6, 0x111),	// 273
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef('0', 0x415),	// 1045
	new CharDef('1', 0x505),	// 1285
	new CharDef('2', 0x145), 	// 325
	new CharDef('3', 0x401), 	// 1025
	new CharDef('4', 0x151), 	// 337
	new CharDef('5', 0x541), 	// 1345
	new CharDef('6', 0x11),		// 17
	new CharDef('7', 0x101),	// 257
	new CharDef('8', 0x41),		// 65
	new CharDef('9', 0x115),	// 277
};

// The order is 0-9
public static readonly byte[] _upce_sel = {
	56,			// 0
	52,			// 1
	50,			// 2
	49,			// 3
	44,			// 4
	38,			// 5
	35,			// 6
	42,			// 7
	41,			// 8
	37			// 9
};

/// <summary>
/// Only sets A and B are filled. Position 0 (the number system digit) and position 7 (the check
/// digit) return null in s_CalcCharDef, so they are not drawn as digits.
/// </summary>
public UPCE() {
	bdType = BarCodeType.UPCE;
	bdTypeName = "UPC-E";
	bdStyle = 2718;
	bdLongBars = 3;
	bdCharBitNum = 7;
	bdCharNum = 10;
	bdTextLen = 8;
	bdCentralCharInd = 0;
	bdBarExtNum = 1;
	bdBarExt = new byte[4] {1, 0, 0, 0};
	bdSpaceExtNum = 1;
	bdSpaceExt = new byte[4] {1, 0, 0, 0};
	bdInterCharExt = 0;
	// This gives 9 modules on the left and 7 on the right, matching the margins in the header
	// block.
	bdLeftMargin = 7 + 1 + 1;
	bdTopMargin = 1;
	bdRightMargin = 6 + 1;
	bdBottomMargin = 1;
	bdCentralMargin = 0;
	// The third slot is null, so a third set is never indexed for this type.
	bdCharset = new CharDef[3][] {_chardef_upcea, _chardef_upceb, null};
	bdCharsetSel = _upce_sel;

	// no add on
	bdStyle2 = 0;	// No bits
	bdTextLen2 = 0;
	bdCharset2 = null;
	bdCharsetSel2 = null;
}

/// <summary>
/// Forwards to the static version so that other code can reach the same parity logic without an
/// instance.
/// </summary>
public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel,
						char[] text, int ind) {

	return s_CalcCharDef(aaABC, aCharsetSel, text, ind);
}

public override char CalcCheckChar(char[] acText, int cc) {
	return s_CalcCheckChar(acText, cc);
}

/// <summary>
/// For positions 1 to 6, the parity of each digit comes from the check digit rather than from a
/// leading digit. The text must hold at least 7 characters, because the check digit may be computed
/// from them.
/// </summary>
public static CharDef s_CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel,
						char[] text, int ind) {
	char ch;
	byte bSel;
	int iABC;

	// The number system digit and the check digit are not encoded as bars of their own, so both
	// positions yield null.
	if(ind == 0)
		return null
;	if(ind == 7)
		return null
;
	// Maps -1, -2 and -3 to entries 0, 1 and 2, the guard patterns.
	if(ind < 0 && ind >= -3) {	// normal go through
		ind = -ind - 1;
		return aaABC[0][ind];
	}
	// If the check digit is not yet in the text, it is computed from the first seven characters.
	if(text.Length >= 8)
		ch = text[7];
	else
		ch = s_CalcCheckChar(text, text.Length);	// 8
	// A check digit that is not '0' to '9' would index outside the ten-entry table.
	bSel = aCharsetSel[ch-'0'];
	// Bit (6-ind) of the mask belongs to position ind, and a set bit selects set B. For example,
	// check digit 0 gives mask 56 (111000), so positions 1 to 3 use B and positions 4 to 6 use A.
	iABC = (((bSel & (1 << (6-ind))) != 0) ? 1 : 0);
	// Number system 1 uses the opposite parities.
	if(text[0] == '1')
		iABC = 1 - iABC;

	// Digit entries start at index 5, after the guard slots.
	return aaABC[iABC][text[ind]-'0'+5];
}

/// <summary>
/// Expands the six data digits into the eleven-digit UPC-A form, using the last data digit to
/// choose the layout, and then lets UPCA compute the check digit. The cc argument is not used.
/// </summary>
public static char s_CalcCheckChar(char[] acText, int cc) {
	int i;
	// Starts as all '0', so the zero runs of each expansion need no explicit writes. A last digit
	// outside '0' to '9' matches no case and leaves all eleven digits as '0'.
	char[] acText2 = new char[11];
	char chp;
	char cchk;

	for(i=0; i<11; i++)
		acText2[i] = '0';

	// The sixth data digit (index 6, after the number system digit at index 0) decides how the
	// digits spread out.
	chp = acText[6];
	switch(chp) {
	// Example: "0122345" (last digit '5')… no; example "0123452": the last digit '2' gives "012" +
	// "2" + "0000" + "345" = "01220000345".
	case '0': case '1': case '2':
		for(i=0; i<3; i++)
			acText2[i] = acText[i];
		acText2[3] = chp;
		for(i=0; i<3; i++)
			acText2[i+8] = acText[i+3];
		break;
	// The first four characters are kept, five zeros follow, and the two digits at indices 4 and 5
	// end the number.
	case '3':
		for(i=0; i<4; i++)
			acText2[i] = acText[i];
		for(i=0; i<2; i++)
			acText2[i+9] = acText[i+4];
		break;
	// The first five characters are kept, zeros fill indices 5 to 9, and index 5 of the input
	// becomes the final digit.
	case '4':
		for(i=0; i<5; i++)
			acText2[i] = acText[i];
		acText2[10] = acText[5];
		break;
	// The first six characters are kept, and the last digit itself ends the eleven-digit form.
	case '5': case '6': case '7': case '8': case '9':
		for(i=0; i<6; i++)
			acText2[i] = acText[i];
		acText2[10] = chp;
		break;
	}
	// The eleven expanded digits are passed with count 11.
	cchk = UPCA.s_CalcCheckChar(acText2, 11);

	return cchk;
}

}	// internal class UPCE : BarCodeSpec

/***************************************************************************
    Code 2 of 5

    Left Margin: 6
    Right Margin: 6
    Top Margin: 1
    Bottom Margin: 1
 ***************************************************************************/
internal class C2of5 : BarCodeSpec {
/// <summary>
/// Code 2 of 5 uses a single set with the same layout: three leading entries for positions -1 to
/// -3, then digits at entries 5 to 14, built by _BCM25 from five-bit patterns.
/// </summary>
private static readonly CharDef[] _chardef_2of5 = {
	new CharDef(0x5, 0x331),	// 817
	new CharDef(0, 0),
	new CharDef(0x5, 0x313),	// 787
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef('0', _BCM25(0x6)),	// 00110
	new CharDef('1', _BCM25(0x11)),	// 10001
	new CharDef('2', _BCM25(0x9)),	// 01001
	new CharDef('3', _BCM25(0x18)),	// 11000
	new CharDef('4', _BCM25(0x5)),	// 00101
	new CharDef('5', _BCM25(0x14)),	// 10100
	new CharDef('6', _BCM25(0xc)),	// 01100
	new CharDef('7', _BCM25(0x3)),	// 00011
	new CharDef('8', _BCM25(0x12)),	// 10010
	new CharDef('9', _BCM25(0xa))	// 01010
};

/// <summary>
/// bdTextLen 0 leaves the length open, and only set A is present, so every digit comes from the
/// same table.
/// </summary>
public C2of5() {
	bdType = BarCodeType.C2OF5;
	bdTypeName = "2 of 5";
	bdStyle = 24;
	bdLongBars = 0;
	bdCharBitNum = 9;
	bdCharNum = 10;
	bdTextLen = 0;	// not limited
	bdCentralCharInd = 0;
	bdBarExtNum = 2;
	bdBarExt = new byte[4] {1, 3, 0, 0};
	bdSpaceExtNum = 1;
	bdSpaceExt = new byte[4] {1, 0, 0, 0};
	bdInterCharExt = 1;
	bdLeftMargin = 6;
	bdTopMargin = 1;
	bdRightMargin = 6;
	bdBottomMargin = 1;
	bdCentralMargin = 0;
	bdCharset = new CharDef[3][] {_chardef_2of5, null, null};
	bdCharsetSel = null;

	// no add on
	bdStyle2 = 0;
	bdTextLen2 = 0;
	bdCharset2 = null;
	bdCharsetSel2 = null;
}

/// <summary>
/// Spreads the five pattern bits apart: input bit k moves to bit 4k+1 (bits 1, 5, 9, 13 and 17),
/// and fixed bits are OR'ed in between them. For example, 0x6 sets bits 5 and 9 on top of the fixed
/// bits.
/// </summary>
private static uint _BCM25(uint a) {
	return
( (a & 0x1) << 1 )
| 0x1
| ( (a & 0x2) << 4 )
| 0x10
| ( (a & 0x4) << 7 )
| BCS_3CHARSETS
| ( (a & 0x8) << 10 )
| BCS_2STARTCHARS
| ( (a & 0x10) << 13 )
| 0x10000;
}

/// <summary>
/// Unlike UPC-E, there is no parity choice: each position maps straight to its digit in set A.
/// </summary>
public override CharDef CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel,
						char[] text, int ind) {
	char ch;

	if(ind < 0 && ind >= -3) {	// normal go through
		ind = -ind - 1;
		return aaABC[0][ind];
	}
	// A position past the end of the text yields null instead of throwing, so the caller can probe
	// until null.
	if(ind >= text.Length)
		return null
;	ch = text[ind];
	// Any character other than '0' to '9' yields null rather than a pattern.
	if(ch >= '0' && ch <= '9')
		return aaABC[0][ch-'0'+5];
	return null
;}
}	// internal class C2of5 : BarCodeSpec

/***************************************************************************
    EAN/UPC character sets, add-ons and check digit
 ***************************************************************************/
internal class EANUPC {
/// <summary>
/// EAN set A. Its digit entries match UPC-E set A, and the three leading entries are reached as
/// positions -1 to -3 by s_CalcCharDef.
/// </summary>
public static readonly CharDef[] _chardef_eana = {
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0x5, 0x44),		// 68
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef('0', 0x51),		// 81
	new CharDef('1', 0x141), 	// 321
	new CharDef('2', 0x105), 	// 261
	new CharDef('3', 0x551), 	// 1361
	new CharDef('4', 0x405), 	// 1029
	new CharDef('5', 0x501), 	// 1281
	new CharDef('6', 0x455),	// 1109
	new CharDef('7', 0x545),	// 1349
	new CharDef('8', 0x515),	// 1301
	new CharDef('9', 0x45),		// 69
};

public static readonly CharDef[] _chardef_eanb = {
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0x5, 0x44),		// 68
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef('0', 0x415),	// 1045
	new CharDef('1', 0x505),	// 1285
	new CharDef('2', 0x145), 	// 325
	new CharDef('3', 0x401), 	// 1025
	new CharDef('4', 0x151), 	// 337
	new CharDef('5', 0x541), 	// 1345
	new CharDef('6', 0x11),		// 17
	new CharDef('7', 0x101),	// 257
	new CharDef('8', 0x41),		// 65
	new CharDef('9', 0x115),	// 277
};

/// <summary>
/// Set C is used only for the right half of EAN-13 (positions 7 and up), with no parity choice.
/// </summary>
public static readonly CharDef[] _chardef_eanc = {
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0x05, 0x44),	// 68
	new CharDef(0x3, 0x11),		// 17
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef('0', 0x1504),	// 5380
	new CharDef('1', 0x1414),	// 5140
	new CharDef('2', 0x1450),	// 5200
	new CharDef('3', 0x1004),	// 4100
	new CharDef('4', 0x1150),	// 4432
	new CharDef('5', 0x1054),	// 4180
	new CharDef('6', 0x1100),	// 4352
	new CharDef('7', 0x1010),	// 4112
	new CharDef('8', 0x1040),	// 4160
	new CharDef('9', 0x1510),	// 5392
};

// The order is 0-9
public static readonly byte[] _ean_sel = {
	0,			// 0
	11,			// 1
	13,			// 2
	14,			// 3
	19,			// 4
	25,			// 5
	28,			// 6
	21,			// 7
	22,			// 8
	26			// 9
};

/// <summary>
/// Add-on set A. Its leading entries are reached as positions -1 to -4, mapping to entries 0 to 3.
/// </summary>
public static readonly CharDef[] _chardef_add2a = {
	new CharDef(0x4, 0x45),		// 69
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef(0x2, 0x01),		// 1
	new CharDef(0, 0),
	new CharDef('0', 0x51),		// 81
	new CharDef('1', 0x141), 	// 321
	new CharDef('2', 0x105), 	// 261
	new CharDef('3', 0x551), 	// 1361
	new CharDef('4', 0x405), 	// 1029
	new CharDef('5', 0x501), 	// 1281
	new CharDef('6', 0x455),	// 1109
	new CharDef('7', 0x545),	// 1349
	new CharDef('8', 0x515),	// 1301
	new CharDef('9', 0x45)		// 69
};

public static readonly CharDef[] _chardef_add2b = {
	new CharDef(0x4, 0x45),		// 69
	new CharDef(0, 0),
	new CharDef(0, 0),
	new CharDef(0x2, 0x01),		// 1
	new CharDef(0, 0),
	new CharDef('0', 0x415),	// 1045
	new CharDef('1', 0x505),	// 1285
	new CharDef('2', 0x145), 	// 325
	new CharDef('3', 0x401), 	// 1025
	new CharDef('4', 0x151), 	// 337
	new CharDef('5', 0x541), 	// 1345
	new CharDef('6', 0x11),		// 17
	new CharDef('7', 0x101),	// 257
	new CharDef('8', 0x41),		// 65
	new CharDef('9', 0x115)		// 277
};

// The order is 0-3
public static readonly byte[] _add2_sel = {
	0,			// 0
	1,			// 1
	2,			// 2
	3,			// 3
};

// The order is 0-9
public static readonly byte[] _add5_sel = {
	24,			// 0
	20,			// 1
	18,			// 2
	17,			// 3
	12,			// 4
	6,			// 5
	3,			// 6
	10,			// 7
	9,			// 8
	5,			// 9
};

/// <summary>
/// Chooses A or B for each of the two add-on digits from the two-digit value modulo 4. The text
/// must hold two digits even when only a guard is asked for, because the value is read before the
/// position is checked.
/// </summary>
public static CharDef s_CalcAdd2CharDef(CharDef[][] aaABC, byte[] aCharsetSel,
						char[] text, int ind) {
	int ival;
	byte bSel;
	int iABC = 0;

	// Add-ons have four leading entries, so the guard range reaches -4.
	if(ind < 0 && ind >= -4) {	// normal go through
		ind = -ind - 1;
		return aaABC[0][ind];
	}
	// Example: "34" gives 34, and 34 % 4 = 2. The mask 2 (binary 10) puts the first digit in set B
	// and the second in set A.
	ival = (text[0] - '0') * 10 + (text[1] - '0');
	bSel = aCharsetSel[ival % 4];
	// Only positions 0 and 1 exist in a two-digit add-on, so any other position yields null.
	if(ind != 0 && ind != 1)
		return null
;	if(ind == 0)
		iABC = (((bSel & 2) != 0) ? 1 : 0);
	else if(ind == 1)
		iABC = (((bSel & 1) != 0) ? 1 : 0);
	return aaABC[iABC][text[ind]-'0'+5];
}

/// <summary>
/// Chooses A or B for each of the five add-on digits from a weighted digit sum. The text must hold
/// five digits.
/// </summary>
public static CharDef s_CalcAdd5CharDef(CharDef[][] aaABC, byte[] aCharsetSel,
						char[] text, int ind) {
	int ival;
	byte bSel;
	int iABC;

	if(ind < 0 && ind >= -4) {	// normal go through
		ind = -ind - 1;
		return aaABC[0][ind];
	}
	// Weights are 3 for positions 0, 2 and 4 and 9 for positions 1 and 3, reduced modulo 10.
	// Example: "52495" gives 3×(5+4+5) + 9×(2+9) = 141, so ival is 1 and the mask is 20 (10100),
	// giving B A B A A.
	ival = text[4]-'0' + text[2]-'0' + text[0]-'0';
	ival *= 3;
	ival += 9 * (text[3]-'0' + text[1]-'0');
	ival %= 10;
	bSel = aCharsetSel[ival];
	// Bit (4-ind) belongs to position ind, and a set bit selects set B.
	if(ind >= 0 && ind <= 4) {
		iABC = (((bSel & (1 << (4-ind))) != 0) ? 1 : 0);
		return aaABC[iABC][text[ind]-'0'+5];
	}
	return null
;}

/// <summary>
/// EAN-13 lookup. The leading digit at position 0 is not drawn; instead it selects the A/B pattern
/// of positions 1 to 6, and positions from 7 on always use set C.
/// </summary>
public static CharDef s_CalcCharDef(CharDef[][] aaABC, byte[] aCharsetSel,
						char[] text, int ind) {
	byte bSel;
	int iABC;

	// Position 0 is carried only by the parity pattern of the left half, so it has no bars of its
	// own.
	if(ind == 0)
		return null
;	if(ind < 0 && ind >= -3) {	// normal go through
		ind = -ind - 1;
		return aaABC[0][ind];
	}
	// Bit (6-ind) of the leading digit's mask belongs to position ind. For example, leading '1'
	// gives mask 11 (001011), so positions 1 to 6 use A A B A B B, while leading '0' gives all A.
	if(ind < 7) {
		bSel = aCharsetSel[text[0]-'0'];
		iABC = (((bSel & (1 << (6-ind))) != 0) ? 1 : 0);
	} else
		iABC = 2;

	// Indexing throws if ind reaches past the text or if the character is not a digit.
	return aaABC[iABC][text[ind]-'0'+5];
}

/// <summary>
/// The standard EAN/UPC check digit over the first twelve characters, which must be digits: odd
/// indices weigh 3 and even indices weigh 1. The cc argument is not used.
/// </summary>
public static char s_CalcCheckChar(char[] acText, int cc) {
	int i;
	int iChSum = 0;
	int iOSum, iESum;
	int iRemain, iCh;
	char cch;

	// Sums indices 11, 9, 7, 5, 3 and 1, the positions that are weighted by 3.
	for(i=11; i>=1; i-=2)
		iChSum += acText[i] - '0';
	iOSum = 3 * iChSum;

	iChSum = 0;
	// Sums indices 10, 8, 6, 4, 2 and 0 with weight 1.
	for(i=10; i>=0; i-=2)
		iChSum += acText[i] - '0';
	iESum = iChSum;
	iChSum = iOSum + iESum;

	// Example: "400638133393" gives 3×23 + 20 = 89, and 10 − 9 = 1, so the check digit is '1'. A
	// total that is a multiple of ten gives remainder 10, which the next test turns into '0'.
	iRemain = 10 - (iChSum % 10);
	if(iRemain != 10)
		iCh = iRemain +'0';
	else
		iCh = '0';
	cch = (char) iCh;

	return cch;
}

}	// internal class EANUPC

/// <summary>
/// Links a BarCodeType to its display name and its spec class. ToString returns the name, so lists
/// of these show readable type names.
/// </summary>
public class BarCodeTypeInfo {
	BarCodeType _type;
	string _name;
	System.Type _specClass;
	internal BarCodeTypeInfo(BarCodeType type, string name, System.Type specClass) {
		_type = type;
		_name = name;
		_specClass = specClass;
	}
	internal System.Type GetSpecClass() {
		return _specClass;
	}
	public override string ToString() {
		return _name;
	}
	public BarCodeType BarCodeType {
		get {
			return _type;
		}
	}
}	// public class BarCodeTypeInfo

/// <summary>
/// A CharDef together with its start offset in modules, a width and style bits. Its BGNB_ values
/// are single-bit flags, and BarEnumerator translates some of them into BarCodeBarStyles.
/// </summary>
internal class Bars {
	public const int BGNB_MAINBARFIRST	= 0x0001;
	public const int BGNB_ADDONFIRST	= 0x0002;
	public const int BGNB_MAINBARS		= 0x0004;
	public const int BGNB_ADDONBARS		= 0x0008;
	public const int BGNB_LONGBARS		= 0x0010;
	public const int BGNB_LOWERBARS		= 0x0020;
	public const int BGNB_HIGHERBARS	= 0x0040;
	/// <summary>
	/// Fields are public, and the same instance is refilled by SetAll or by the symbol's enumerator
	/// rather than being replaced.
	/// </summary>
	public CharDef _charDef;
	public int _offset;
	public uint _style;
	public int _width;
	public Bars() {
	}
	public Bars(CharDef charDef, int offset, int width, uint style) {
		_charDef = charDef;
		_offset = offset;
		_width = width;
		_style = style;
	}
	public CharDef GetCharDef() {
		return _charDef;
	}
	public int GetOffset() {
		return _offset;
	}
	public uint GetStyle() {
		return _style;
	}
	public int GetWidth() {
		return _width;
	}
	public void SetAll(CharDef charDef, int offset, int width, uint style) {
		_charDef = charDef;
		_offset = offset;
		_width = width;
		_style = style;
	}
}	// class Bars

/// <summary>
/// Turns the stripes of each CharDef into Bar objects. A run of adjacent bar stripes becomes one
/// Bar, and spaces only advance the position. Offsets and widths are counted in modules and
/// multiplied by the module width in pixels.
/// </summary>
public class BarEnumerator : IEnumerator {
	int[] _anmBarWidth;
	int[] _anmSpaceWidth;
	Bars _bars;
	BarCharEnumerator _bcenum;	// Internal
	bool _bEnumStart;
	CharDef _charDefBuffer;
	Bar _current;
	bool _currentValid;
	int _iBarInd;
	int _iModuleWidth;
	bool _more;
	int _nmWth;
	BarCodeSymbol _symbol;
	/// <summary>
	/// Reads the bar and space widths for up to five width indices from the symbol once, so later
	/// changes to the symbol's widths are not seen by this enumerator.
	/// </summary>
	internal BarEnumerator(BarCode barcode, int iModuleWidth) {
		_symbol = barcode._symbol;
		_iModuleWidth = iModuleWidth;
		_more = false;
		_bEnumStart = true;
		_bars = new Bars();
		_charDefBuffer = new CharDef();
		_bcenum = _symbol.EnumerateBars();
		_anmBarWidth = new int[5];
		_anmSpaceWidth = new int[5];
		// Index 0 of each table is the width used for every stripe when style bit 0x10000 is set.
		_symbol.GetBarExts(_anmBarWidth, 5);
		_symbol.GetSpaceExts(_anmSpaceWidth, 5);
		_currentValid = false;
	}
	/// <summary>
	/// Resumes at the stripe after the last Bar returned. It scans stripes of the current CharDef
	/// from the highest index down, adding each stripe's width to _nmWth until a bar run ends. A
	/// CharDef that runs out of stripes without a finished run is replaced by the next one from the
	/// symbol.
	/// </summary>
	public bool MoveNext() {
		int i;
		int iWthInd = 0;
		int nmBarWth = -1;
		int nmLaneWid = 0;
		BarCodeType bct = _symbol._spec.bdType;
		uint style = _symbol.GetStyle();
		uint uStriped;
		uint uSty;
		// On the first call, a CharDef is always fetched. Later calls fetch one only when the
		// previous Bar ended on the final stripe, which leaves _iBarInd at -1.
		if(_bEnumStart) {
			_bEnumStart = false;
			_more = _bcenum.NextBars(_bars, _charDefBuffer);
			if(!_more) {
				_currentValid = false;
				return false;
			}
			i = _bars.GetCharDef().BCGETNUMSTRIPE();
			_iBarInd = i-1;
			_nmWth = 0;
		} else {
			if(!_more) {
				_currentValid = false;
				return false
;			}
			// After an earlier false return, _more stays false and the enumerator keeps returning
			// false until Reset.
			if(_iBarInd == -1) {
				_more = _bcenum.NextBars(_bars, _charDefBuffer);
				if(!_more) {
					_currentValid = false;
					return false
;				}
				i = _bars.GetCharDef().BCGETNUMSTRIPE();
				_iBarInd = i-1;
				_nmWth = 0;
			}
		}
		// Repeats until a bar run has been measured or the symbol has no more CharDefs. Each new
		// CharDef restarts _nmWth at 0, because offsets are relative to the CharDef's own offset.
		while(true) {
			iWthInd = 0;
			nmBarWth = -1;
			nmLaneWid = 0;
			// nmBarWth records where the run starts, and nmLaneWid becomes its width once a space
			// follows or stripe 0 is reached.
			for(i=_iBarInd; i>=0; i--) {
				uStriped = _bars.GetCharDef().BCGETSTRIPE(i);
				// Only the width index of the last bar stripe seen is kept in iWthInd, and it is
				// later used for the height style.
				if(CharDef.BCSTRIPEISBAR(uStriped)) {
					iWthInd = CharDef.BCSTRIPEWTHIND(uStriped);
					if(nmBarWth == -1) {
						nmBarWth = _nmWth;
					}
					// With this style bit, all bars share width 0, and the width index instead
					// decides the bar height below.
					if((style & 0x10000) != 0)
						_nmWth += _anmBarWidth[0];
					else
						_nmWth += _anmBarWidth[iWthInd];
					// Stripe 0 ends the CharDef, so a bar run that reaches it is closed here.
					if(i == 0)
						nmLaneWid = _nmWth-nmBarWth;
				} else {
					// A space after at least one bar closes the run. The space's own width is
					// still added, so the next call resumes past it.
					if(nmBarWth != -1)
						nmLaneWid = _nmWth - nmBarWth;
					if((style & 0x10000) != 0)
						_nmWth += _anmSpaceWidth[0];
					else
						_nmWth +=
		_anmSpaceWidth[CharDef.BCSTRIPEWTHIND(uStriped)];
				}
				// Stops at the first finished run. The later stripes of the same CharDef stay for
				// the next call.
				if(nmLaneWid > 0)
					break;
			}
			// When i is -1, every stripe was used without a finished run (for example, a CharDef
			// of spaces only), so the next CharDef is fetched.
			if(i >= 0)
				break;
			_more = _bcenum.NextBars(_bars, _charDefBuffer);
			if(!_more) {
				_currentValid = false;
				return false;
			}
			i = _bars.GetCharDef().BCGETNUMSTRIPE();
			_iBarInd = i-1;
			_nmWth = 0;
		}
		// The style starts from the CharDef's own flags. The width index can add height flags only
		// for POSTNET, PLANET and Royal Mail in uniform-width mode.
		uSty = _bars.GetStyle();
		// For POSTNET and PLANET, width index 1 marks a long bar. For Royal Mail, indices 1, 2 and
		// 3 mark lower, higher and long bars.
		if((style & 0x10000) != 0) {
			switch(bct) {
			case BarCodeType.POSTNET: case BarCodeType.PLANET:
				if(iWthInd == 1)
					uSty |= Bars.BGNB_LONGBARS;
				break;
			case BarCodeType.ROYALMAIL:
				switch(iWthInd) {
				case 1:
					uSty |= Bars.BGNB_LOWERBARS;
					break;
				case 2:
					uSty |= Bars.BGNB_HIGHERBARS;
					break;
				case 3:
					uSty |= Bars.BGNB_LONGBARS;
					break;
				}
				break;
			default:
				break;
			}
		}
		BarCodeBarStyles bcbs = 0;
		if((uSty & Bars.BGNB_ADDONBARS) != 0)
			bcbs |= BarCodeBarStyles.AddOnBar;
		if((uSty & Bars.BGNB_LONGBARS) != 0)
			bcbs |= BarCodeBarStyles.LongBar;
		if((uSty & Bars.BGNB_LOWERBARS) != 0)
			bcbs |= BarCodeBarStyles.LowerBar;
		if((uSty & Bars.BGNB_HIGHERBARS) != 0)
			bcbs |= BarCodeBarStyles.HigherBar;

		// Example: a CharDef at offset 10 whose run starts 2 modules in and spans 3 modules, with
		// module width 2, gives a Bar at x = 24 that is 6 pixels wide.
		_current = new Bar((_bars.GetOffset()+nmBarWth)*_iModuleWidth,
			nmLaneWid*_iModuleWidth, bcbs);
		// Resumes below the stripe that ended the run. If that was stripe 0, this leaves -1, which
		// triggers a fetch on the next call.
		_iBarInd = i-1;
		_currentValid = true;
		return true;
	}
	/// <summary>
	/// Starts a fresh enumeration from the symbol, so bars come out again from the first CharDef.
	/// </summary>
	public void Reset() {
		_bcenum = _symbol.EnumerateBars();
		_bEnumStart = true;
		_currentValid = false;
	}
	/// <summary>
	/// Throws before the first MoveNext, after MoveNext has returned false, and after Reset.
	/// </summary>
	public object Current {
		get {
			if(!_currentValid)
				throw new InvalidOperationException();
			return _current;
		}
	}
}	// public class BarEnumerator : IEnumerator

/// <summary>
/// Steps over BarCode._barcodeTypeObjects in its sorted order. Current yields BarCodeTypeInfo
/// objects.
/// </summary>
public class BarCodeTypeEnumerator : IEnumerator {
	int _current = -1;
	internal BarCodeTypeEnumerator() {
	}
	/// <summary>
	/// After the end, _current keeps growing with each call, but the bounds check in Current still
	/// throws.
	/// </summary>
	public bool MoveNext() {
		_current++;
		if(_current >= BarCode._barcodeTypeObjects.Length)
			return false;
		return true;
	}
	public void Reset() {
		_current = -1;
	}
	public object Current {
		get {
			if(_current < 0 ||
					_current >= BarCode._barcodeTypeObjects.Length)
				throw new InvalidOperationException();
			return BarCode._barcodeTypeObjects[_current];
		}
	}
}	// public class BarCodeTypeEnumerator : IEnumerator

/// <summary>A barcode: its type, data, add-on, captions and drawing properties; draws itself and makes images.</summary>
public class BarCode {
	// The spec classes there are, in the order of their types.
	internal static readonly BarCodeTypeInfo[] _barcodeTypeObjects = MakeTypeTable(
		typeof(UPCA), typeof(Code39Check), typeof(Code39), typeof(C2of5), typeof(UPCE), typeof(EAN13_2),
		typeof(EAN13_5), typeof(UPCA_2), typeof(EAN128A), typeof(EAN128B), typeof(EAN128C), typeof(Postnet),
		typeof(MsiCheck11), typeof(MsiCheck1110), typeof(MSI));

	/// <summary>
	/// Replaced whenever BarCodeType is set, so anything stored only in the symbol is lost on a
	/// type change.
	/// </summary>
	internal BarCodeSymbol _symbol;
	internal BarCodeType _type;
	/// <summary>
	/// A null caption means the default caption is shown.
	/// </summary>
	internal char[] _acMsg;
	internal char[] _acAddOnMsg;
	/// <summary>
	/// The data exactly as the caller gave it, kept even when invalid so that it can be validated
	/// again after a type change.
	/// </summary>
	internal char[] _acOrigData;
	internal char[] _acOrigAddOnData;
	internal float _lowerTopTextBy;
	internal float _raiseBottomTextBy;

	/// <summary>
	/// The collections receive this object so that their changes can be reported through it.
	/// </summary>
	public readonly ClearAreaCollection ClearAreas;
	public readonly StripeTypeWidthCollection BarTypeWidths;
	public readonly StripeTypeWidthCollection SpaceTypeWidths;

	/// <summary>Raised when the barcode changes</summary>
	public event EventHandler BarCodeChanged;

	/// <summary>
	/// These flags reflect the caller's data, even when default data is being shown in its place.
	/// </summary>
	private bool _dataInvalid;
	private bool _addOnDataInvalid;
	private RectangleF _actualRectangle;
	private RectangleF _actualMainRectangle;
	private RectangleF _actualAddOnRectangle;
	private BarCodeTextPosition _addOnTextPosition;
	private Color _backColor;
	private Color _foreColor;
	private Font _font;
	private BarCodeHorizontalAlignment _horizontalAlignment;
	private BarCodeVerticalAlignment _verticalAlignment;
	private InvalidDataAction _invalidDataAction;
	private BarCodeOrientation _orientation;
	private bool _pixelAligned;
	private bool _retainAspectRatio;
	private bool _showCode39StartStop;
	private bool _stretchText;
	private BarCodeTextPosition _textPosition;
	private bool _uniBarHeight;
	private bool _upcSmallFont;

	/// <summary>
	/// The collections must exist before ResetProperties, because setting BarCodeType there
	/// rebuilds the symbol and validates the data.
	/// </summary>
	public BarCode() {
		ClearAreas = new ClearAreaCollection(this);
		BarTypeWidths = new StripeTypeWidthCollection(this, true);
		SpaceTypeWidths = new StripeTypeWidthCollection(this, false);
		ResetProperties();
	}

	#region Types

	/// <summary>
	/// Builds one instance of each spec class only to read its type and name. The table is sorted
	/// by the BarCodeType value, so enumeration order follows the enum and not the argument order.
	/// </summary>
	private static BarCodeTypeInfo[] MakeTypeTable(params Type[] specClasses) {
		List<BarCodeTypeInfo> table = new List<BarCodeTypeInfo>();
		foreach(Type specClass in specClasses) {
			BarCodeSpec spec = (BarCodeSpec)Activator.CreateInstance(specClass);
			table.Add(new BarCodeTypeInfo(spec.bdType, spec.bdTypeName, specClass));
		}
		table.Sort(delegate(BarCodeTypeInfo a, BarCodeTypeInfo b) { return a.BarCodeType.CompareTo(b.BarCodeType); });
		return table.ToArray();
	}

	/// <summary>
	/// Each call returns a new spec instance found by a linear search, and a type with no spec
	/// class throws ArgumentException.
	/// </summary>
	private static BarCodeSpec CreateSpec(BarCodeType type) {
		foreach(BarCodeTypeInfo info in _barcodeTypeObjects)
			if(info.BarCodeType == type)
				return (BarCodeSpec)Activator.CreateInstance(info.GetSpecClass());
		throw new ArgumentException("No spec for barcode type " + type);
	}

	public static BarCodeTypeEnumerator EnumerateBarCodeTypes() {
		return new BarCodeTypeEnumerator();
	}

	/// <summary>
	/// A type has an add-on exactly when its spec allows add-on text (bdTextLen2 greater than 0).
	/// </summary>
	public static BarCodeCharacteristics GetBarCodeCharacteristics(BarCodeType barcodeType) {
		return CreateSpec(barcodeType).bdTextLen2 > 0 ? BarCodeCharacteristics.HasAddOn : 0;
	}

	// The flags that mean something for the type.
	public static BarCodeDrawFlags GetBarCodeDrawFlagsMask(BarCodeType barcodeType) {
		BarCodeSpec spec = CreateSpec(barcodeType);
		// Doubling the highest flag and subtracting 1 sets that bit and every lower one. If
		// NoRestoreGraphicsState is bit n, the mask starts with bits 0 to n, and flags that do not
		// apply to the type are then removed.
		BarCodeDrawFlags mask = (BarCodeDrawFlags)(2L * (long)BarCodeDrawFlags.NoRestoreGraphicsState - 1);
		if(spec.bdTextLen2 == 0)
			mask &= ~(BarCodeDrawFlags.HideAddOnText | BarCodeDrawFlags.AddOnTextAtTop | BarCodeDrawFlags.AddOnTextAtBottom);
		if(!(spec is UPCA || spec is UPCA_2 || spec is UPCE))
			mask &= ~BarCodeDrawFlags.NoUpcSmallFont;
		if(!(spec is Code39))
			mask &= ~BarCodeDrawFlags.ShowCode39StartStop;
		if((spec.bdStyle & BarCodeSpec.BCS_2BARHEIGHTS) == 0)
			mask &= ~BarCodeDrawFlags.UniBarHeight;
		return mask;
	}

	// The flags of the default properties.
	public static BarCodeDrawFlags GetBarCodeDefaultDrawFlags(BarCodeType barcodeType) {
		return (BarCodeDrawFlags.Center | BarCodeDrawFlags.Middle | BarCodeDrawFlags.MainTextAtBottom |
			BarCodeDrawFlags.HideAddOnText | BarCodeDrawFlags.ShowCode39StartStop) & GetBarCodeDrawFlagsMask(barcodeType);
	}

	/// <summary>
	/// Looks up the installed GDI+ encoders by format GUID, and returns null when no encoder
	/// handles the format.
	/// </summary>
	public static string ImageFormatToMimeType(ImageFormat format) {
		foreach(ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			if(codec.FormatID == format.Guid)
				return codec.MimeType;
		return null;
	}

	// Turns each "\nnn" (a decimal codeword index below 128) into the character that selects that entry
	// of the character set directly, and "\\" into "\".
	public static string SpecialProcess(string special) {
		// Digits are matched greedily, up to three. For example, "\65" becomes the character 0xC1,
		// "\200" is left as it is because it is not below 128, and "\1234" becomes (char)0xFB
		// followed by "4".
		return Regex.Replace(special, @"\\(\\|\d{1,3})", delegate(Match m) {
			int index;
			if(!int.TryParse(m.Groups[1].Value, out index))
				return "\\";
			return index < 128 ? ((char)(0x80 | index)).ToString() : m.Value;
		});
	}

	#endregion

	#region Data

	/// <summary>
	/// Used in place of invalid data and by UseDefaultData.
	/// </summary>
	private char[] DefaultData() {
		BarCodeSpec spec = _symbol._spec;
		int len = 8;
		// A fixed-length type with a check character gets one character less, so the check
		// character is computed rather than supplied.
		if((spec.bdStyle & BarCodeSpec.BCS_FIXEDLENGTH) != 0)
			len = spec.bdTextLen - (((spec.bdStyle & BarCodeSpec.BCS_CHECKCHAR) != 0) ? 1 : 0);
		// The length must not exceed 16, or Substring throws.
		return "1234567890123456".Substring(0, len).ToCharArray();
	}

	private char[] DefaultAddOnData() {
		// bdTextLen2 is at most 5 for this to work. A type without an add-on gets an empty array.
		return "12345".Substring(0, _symbol._spec.bdTextLen2).ToCharArray();
	}

	// Validates the data and add-on; invalid data is replaced by the default data when InvalidDataAction asks for it.
	private void Update() {
		// Validation is done by the symbol's SetText, and a false result marks the data invalid.
		_dataInvalid = !_symbol.SetText(_acOrigData);
		if(_dataInvalid && _invalidDataAction == InvalidDataAction.DisplayDefaultBarCode)
			_symbol.SetText(DefaultData());
		// Types without an add-on never report invalid add-on data, whatever was stored.
		_addOnDataInvalid = _symbol._spec.bdTextLen2 > 0 && !_symbol.SetAddOnText(_acOrigAddOnData);
		if(_addOnDataInvalid && _invalidDataAction == InvalidDataAction.DisplayDefaultBarCode)
			_symbol.SetAddOnText(DefaultAddOnData());
		OnBarCodeChanged(EventArgs.Empty);
	}

	/// <summary>
	/// The array is stored, not copied, so later changes to it by the caller reach the next Update.
	/// </summary>
	public void SetData(char[] data) {
		_acOrigData = data;
		Update();
	}

	public void SetAddOnData(char[] data) {
		_acOrigAddOnData = data;
		Update();
	}

	public void UseDefaultData() {
		SetData(DefaultData());
	}

	public void UseDefaultAddOnData() {
		SetAddOnData(DefaultAddOnData());
	}

	public char[] GetData() {
		return _acOrigData;
	}

	public char[] GetAddOnData() {
		return _acOrigAddOnData;
	}

	/// <summary>
	/// The text the symbol accepted, which may be the default data when the caller's data was
	/// rejected.
	/// </summary>
	public char[] GetActualData() {
		return _symbol.GetText(false);
	}

	public char[] GetActualAddOnData() {
		return _symbol.GetAddOnText(false);
	}

	/// <summary>
	/// Includes the check characters that GetActualData leaves out.
	/// </summary>
	public char[] GetFullData() {
		return _symbol.GetText(true);
	}

	public char[] GetCheckChars() {
		return _symbol.GetCheckChars();
	}

	/// <summary>
	/// An empty caption is stored as null, so it reverts to the default caption instead of showing
	/// nothing.
	/// </summary>
	public void SetCaption(char[] caption) {
		_acMsg = (caption == null || caption.Length == 0) ? null : caption;
		OnBarCodeChanged(EventArgs.Empty);
	}

	public void SetAddOnCaption(char[] caption) {
		_acAddOnMsg = (caption == null || caption.Length == 0) ? null : caption;
		OnBarCodeChanged(EventArgs.Empty);
	}

	/// <summary>
	/// The default caption is computed on each call from the current properties.
	/// </summary>
	public char[] GetCaption() {
		return _acMsg != null ? _acMsg : GetDefaultCaption();
	}

	public char[] GetAddOnCaption() {
		return _acAddOnMsg != null ? _acAddOnMsg : _symbol.GetAddOnText(false);
	}

	public char[] GetDefaultCaption() {
		return GetDefaultCaption(DrawFlagsFromProperties);
	}

	// The text under the bars: the data, with its check characters unless the type hides them, and
	// Code 39's start and stop asterisks when the flags show them.
	internal char[] GetDefaultCaption(BarCodeDrawFlags flags) {
		// If the style does not hide check characters, the text is asked for with them included.
		uint style = _symbol.GetStyle();
		char[] text = _symbol.GetText((style & BarCodeSpec.BCS_HIDECHECKCHAR) == 0);
		if(text == null || (style & BarCodeSpec.BCS_NOCAPTION) != 0)
			return new char[0];
		if(_symbol._spec is Code39 && (flags & BarCodeDrawFlags.ShowCode39StartStop) != 0)
			return ("*" + new string(text) + "*").ToCharArray();
		return text;
	}

	private static string ToText(char[] chars) {
		return chars == null ? "" : new string(chars);
	}

	#endregion

	#region Drawing

	public BarEnumerator EnumerateBars(int moduleWidth) {
		return new BarEnumerator(this, moduleWidth);
	}

	/// <summary>
	/// Uses the page unit and scale already on the Graphics, so the rectangle is given in its
	/// current units.
	/// </summary>
	public void Draw(Graphics g, RectangleF rect, BarCodeDrawFlags extraFlags, string textOnlyString) {
		Draw(g, rect, g.PageUnit, g.PageScale, extraFlags, textOnlyString);
	}

	public void Draw(Graphics g, RectangleF rect, GraphicsUnit unit, float scale, BarCodeDrawFlags extraFlags, string textOnlyString) {
		Draw(g, rect, unit, scale, _orientation, _font, _foreColor, _backColor, DrawFlagsFromProperties | extraFlags, textOnlyString);
	}

	// The rectangle is in unit times scale; a turned orientation rotates the drawing about the rectangle.
	public void Draw(Graphics g, RectangleF rect, GraphicsUnit unit, float scale, BarCodeOrientation orientation,
			Font font, Color clrFore, Color clrBack, BarCodeDrawFlags flags, string textOnlyString) {
		// No valid text even after Update means the data was rejected and no default was used.
		// DisplayNone then paints only the background, and the other actions paint text instead of
		// bars.
		if(_symbol.GetText(true) == null) {
			if(_invalidDataAction == InvalidDataAction.DisplayNone)
				flags |= BarCodeDrawFlags.DrawBackgroundOnly;
			else {
				flags |= BarCodeDrawFlags.DrawTextOnly;
				if(_invalidDataAction == InvalidDataAction.DisplayInvalid && textOnlyString == null)
					textOnlyString = "Invalid data";
			}
		}
		// Saved before the unit, scale and rotation change, so the caller's Graphics can be put
		// back afterwards.
		GraphicsState state = g.Save();
		g.PageUnit = unit;
		g.PageScale = scale;
		RectangleF r = rect;
		// Each turned case moves the origin to a corner of rect and rotates, then lays out in a
		// rectangle at the origin. The side case swaps width and height, so the bars run along the
		// rectangle's long side after rotation.
		switch(orientation) {
		// A rotation of 270 degrees about the bottom-left corner.
		case BarCodeOrientation.RightFacing:
			g.TranslateTransform(rect.Left, rect.Bottom);
			g.RotateTransform(270);
			r = new RectangleF(0, 0, rect.Height, rect.Width);
			break;
		case BarCodeOrientation.TopFacing:
			g.TranslateTransform(rect.Right, rect.Bottom);
			g.RotateTransform(180);
			r = new RectangleF(0, 0, rect.Width, rect.Height);
			break;
		case BarCodeOrientation.LeftFacing:
			g.TranslateTransform(rect.Right, rect.Top);
			g.RotateTransform(90);
			r = new RectangleF(0, 0, rect.Height, rect.Width);
			break;
		}
		// The font passed in replaces _font only while painting, and the old font is restored even
		// if painting throws.
		Font old = _font;
		_font = font;
		try {
			new BarCodePainter(this, g, r, flags, font, clrFore, clrBack).Draw(textOnlyString);
		}
		finally {
			_font = old;
			// With NoRestoreGraphicsState set, the unit, scale and rotation stay on g after the
			// call.
			if((flags & BarCodeDrawFlags.NoRestoreGraphicsState) == 0)
				g.Restore(state);
		}
	}

	// barcodeWidth is the whole image's length along the bars, or with isBarWidth the pixels of one module.
	public void MakeImage(ImageFormat imageType, int barcodeWidth, int barcodeHeight, bool isBarWidth,
			bool transparent, string textOnly, Stream os) {
		// Example: module width 2 with ModuleCount 95 gives 190 pixels along the bars.
		int length = isBarWidth ? barcodeWidth * ModuleCount : barcodeWidth;
		bool turned = _orientation == BarCodeOrientation.RightFacing || _orientation == BarCodeOrientation.LeftFacing;
		// For side orientations, the bitmap's width and height swap, so the rotated drawing in
		// Draw fills it.
		using(Bitmap bitmap = new Bitmap(turned ? barcodeHeight : length, turned ? length : barcodeHeight)) {
			using(Graphics g = Graphics.FromImage(bitmap)) {
				BarCodeDrawFlags flags = DrawFlagsFromProperties | BarCodeDrawFlags.PaintWholeRect;
				if(textOnly != null)
					flags |= BarCodeDrawFlags.DrawTextOnly;
				Draw(g, new RectangleF(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel, 1f, _orientation, _font,
					_foreColor, transparent ? Color.Empty : _backColor, flags, textOnly);
			}
			bitmap.Save(os, imageType);
		}
	}

	/// <summary>
	/// FileMode.Create replaces any existing file at the path.
	/// </summary>
	public void SaveImage(ImageFormat imageType, int barcodeWidth, int barcodeHeight, bool isBarWidth,
			bool transparent, string textOnly, string pathFile) {
		using(FileStream os = new FileStream(pathFile, FileMode.Create))
			MakeImage(imageType, barcodeWidth, barcodeHeight, isBarWidth, transparent, textOnly, os);
	}

	/// <summary>
	/// Stores the area last painted. It is exposed through ActualRectangle, and the main and add-on
	/// versions follow.
	/// </summary>
	internal void SetActualRectangle(float x, float y, float width, float height) {
		_actualRectangle = new RectangleF(x, y, width, height);
	}

	internal void SetActualMainRectangle(float x, float y, float width, float height) {
		_actualMainRectangle = new RectangleF(x, y, width, height);
	}

	internal void SetActualAddOnRectangle(float x, float y, float width, float height) {
		_actualAddOnRectangle = new RectangleF(x, y, width, height);
	}

	#endregion

	#region Properties

	internal void OnBarCodeChanged(EventArgs e) {
		if(BarCodeChanged != null)
			BarCodeChanged(this, e);
	}

	/// <summary>
	/// Raises BarCodeChanged on every set, even when the value is unchanged.
	/// </summary>
	private void Set<T>(ref T field, T value) {
		field = value;
		OnBarCodeChanged(EventArgs.Empty);
	}

	/// <summary>
	/// Setting BarCodeType comes last, because it rebuilds the symbol and runs Update, which reads
	/// _invalidDataAction.
	/// </summary>
	public void ResetProperties() {
		_addOnTextPosition = BarCodeTextPosition.NotShown;
		_backColor = Color.White;
		_foreColor = Color.Black;
		_font = new Font("Arial", 9f);
		_horizontalAlignment = BarCodeHorizontalAlignment.Center;
		_verticalAlignment = BarCodeVerticalAlignment.Middle;
		_invalidDataAction = InvalidDataAction.DisplayDefaultBarCode;
		_orientation = BarCodeOrientation.BottomFacing;
		_pixelAligned = true;
		_retainAspectRatio = false;
		_showCode39StartStop = true;
		_stretchText = true;
		_textPosition = BarCodeTextPosition.Below;
		_uniBarHeight = false;
		_upcSmallFont = true;
		_lowerTopTextBy = 0;
		_raiseBottomTextBy = 0;
		_acMsg = null;
		_acAddOnMsg = null;
		BarCodeType = BarCodeType.EAN128B;
	}

	/// <summary>
	/// When two alignment or text settings could both apply, only one flag of each group is set, so
	/// SetPropertiesFromDrawFlags can read them back unchanged.
	/// </summary>
	public BarCodeDrawFlags DrawFlagsFromProperties {
		get {
			BarCodeDrawFlags f = _horizontalAlignment == BarCodeHorizontalAlignment.Left ? BarCodeDrawFlags.Left :
				(_horizontalAlignment == BarCodeHorizontalAlignment.Right ? BarCodeDrawFlags.Right : BarCodeDrawFlags.Center);
			f |= _verticalAlignment == BarCodeVerticalAlignment.Top ? BarCodeDrawFlags.Top :
				(_verticalAlignment == BarCodeVerticalAlignment.Bottom ? BarCodeDrawFlags.Bottom : BarCodeDrawFlags.Middle);
			f |= _textPosition == BarCodeTextPosition.Above ? BarCodeDrawFlags.MainTextAtTop :
				(_textPosition == BarCodeTextPosition.Below ? BarCodeDrawFlags.MainTextAtBottom : BarCodeDrawFlags.HideMainText);
			f |= _addOnTextPosition == BarCodeTextPosition.Above ? BarCodeDrawFlags.AddOnTextAtTop :
				(_addOnTextPosition == BarCodeTextPosition.Below ? BarCodeDrawFlags.AddOnTextAtBottom : BarCodeDrawFlags.HideAddOnText);
			if(_uniBarHeight) f |= BarCodeDrawFlags.UniBarHeight;
			if(!_upcSmallFont) f |= BarCodeDrawFlags.NoUpcSmallFont;
			if(_retainAspectRatio) f |= BarCodeDrawFlags.RetainAspectRatio;
			if(!_pixelAligned) f |= BarCodeDrawFlags.NotPixelAligned;
			if(!_stretchText) f |= BarCodeDrawFlags.NoStretchText;
			if(_showCode39StartStop) f |= BarCodeDrawFlags.ShowCode39StartStop;
			return f;
		}
	}

	/// <summary>
	/// Left wins over Right, Top over Bottom, and Hide over a text position. Without any text flag,
	/// main text goes below while add-on text goes above.
	/// </summary>
	public void SetPropertiesFromDrawFlags(BarCodeDrawFlags flags) {
		_horizontalAlignment = (flags & BarCodeDrawFlags.Left) != 0 ? BarCodeHorizontalAlignment.Left :
			((flags & BarCodeDrawFlags.Right) != 0 ? BarCodeHorizontalAlignment.Right : BarCodeHorizontalAlignment.Center);
		_verticalAlignment = (flags & BarCodeDrawFlags.Top) != 0 ? BarCodeVerticalAlignment.Top :
			((flags & BarCodeDrawFlags.Bottom) != 0 ? BarCodeVerticalAlignment.Bottom : BarCodeVerticalAlignment.Middle);
		_textPosition = (flags & BarCodeDrawFlags.HideMainText) != 0 ? BarCodeTextPosition.NotShown :
			((flags & BarCodeDrawFlags.MainTextAtTop) != 0 ? BarCodeTextPosition.Above : BarCodeTextPosition.Below);
		_addOnTextPosition = (flags & BarCodeDrawFlags.HideAddOnText) != 0 ? BarCodeTextPosition.NotShown :
			((flags & BarCodeDrawFlags.AddOnTextAtBottom) != 0 ? BarCodeTextPosition.Below : BarCodeTextPosition.Above);
		_uniBarHeight = (flags & BarCodeDrawFlags.UniBarHeight) != 0;
		_upcSmallFont = (flags & BarCodeDrawFlags.NoUpcSmallFont) == 0;
		_retainAspectRatio = (flags & BarCodeDrawFlags.RetainAspectRatio) != 0;
		_pixelAligned = (flags & BarCodeDrawFlags.NotPixelAligned) == 0;
		_stretchText = (flags & BarCodeDrawFlags.NoStretchText) == 0;
		_showCode39StartStop = (flags & BarCodeDrawFlags.ShowCode39StartStop) != 0;
		OnBarCodeChanged(EventArgs.Empty);
	}

	public BarCodeType BarCodeType {
		get { return _type; }
		// A new symbol is built for the type, and the stored data is validated against it again.
		set {
			_symbol = new BarCodeSymbol(CreateSpec(value));
			_type = value;
			Update();
		}
	}

	public string Data {
		get { return ToText(_acOrigData); }
		set { SetData(value == null ? null : value.ToCharArray()); }
	}

	public string AddOnData {
		get { return ToText(_acOrigAddOnData); }
		set { SetAddOnData(value == null ? null : value.ToCharArray()); }
	}

	public string ActualData { get { return ToText(GetActualData()); } }
	public string ActualAddOnData { get { return ToText(GetActualAddOnData()); } }
	public string FullData { get { return ToText(GetFullData()); } }
	public string CheckChars { get { return ToText(GetCheckChars()); } }
	public string DefaultCaption { get { return ToText(GetDefaultCaption()); } }
	public bool DataInvalid { get { return _dataInvalid; } }
	public bool AddOnDataInvalid { get { return _addOnDataInvalid; } }
	public BarCodeCharacteristics Characteristics { get { return GetBarCodeCharacteristics(_type); } }
	public BarCodeDrawFlags DefaultDrawFlags { get { return GetBarCodeDefaultDrawFlags(_type); } }
	public BarCodeDrawFlags DrawFlagsMask { get { return GetBarCodeDrawFlagsMask(_type); } }
	public RectangleF ActualRectangle { get { return _actualRectangle; } }
	public RectangleF ActualMainRectangle { get { return _actualMainRectangle; } }
	public RectangleF ActualAddOnRectangle { get { return _actualAddOnRectangle; } }

	// At least one module, so that a symbol without bars or clear areas can still be laid out.
	public int ModuleCount { get { return Math.Max(1, _symbol.GetModuleCount()); } }

	public string Caption {
		get { return ToText(GetCaption()); }
		set { SetCaption(value == null ? null : value.ToCharArray()); }
	}

	public string AddOnCaption {
		get { return ToText(GetAddOnCaption()); }
		set { SetAddOnCaption(value == null ? null : value.ToCharArray()); }
	}

	/// <summary>
	/// Kept in the symbol, so changing BarCodeType replaces it along with the symbol.
	/// </summary>
	public int InterCharSpace {
		get { return _symbol.InterCharExt; }
		set { _symbol.InterCharExt = value; OnBarCodeChanged(EventArgs.Empty); }
	}

	/// <summary>
	/// Runs Update so that the choice between default data and invalid data takes effect at once.
	/// </summary>
	public InvalidDataAction InvalidDataAction {
		get { return _invalidDataAction; }
		set { _invalidDataAction = value; Update(); }
	}

	public float LowerTopTextBy { get { return _lowerTopTextBy; } set { Set(ref _lowerTopTextBy, value); } }
	public float RaiseBottomTextBy { get { return _raiseBottomTextBy; } set { Set(ref _raiseBottomTextBy, value); } }
	public BarCodeTextPosition AddOnTextPosition { get { return _addOnTextPosition; } set { Set(ref _addOnTextPosition, value); } }
	public BarCodeTextPosition TextPosition { get { return _textPosition; } set { Set(ref _textPosition, value); } }
	public Color BackColor { get { return _backColor; } set { Set(ref _backColor, value); } }
	public Color ForeColor { get { return _foreColor; } set { Set(ref _foreColor, value); } }
	public Font Font { get { return _font; } set { Set(ref _font, value); } }
	public BarCodeHorizontalAlignment HorizontalAlignment { get { return _horizontalAlignment; } set { Set(ref _horizontalAlignment, value); } }
	public BarCodeVerticalAlignment VerticalAlignment { get { return _verticalAlignment; } set { Set(ref _verticalAlignment, value); } }
	public BarCodeOrientation Orientation { get { return _orientation; } set { Set(ref _orientation, value); } }
	public bool PixelAligned { get { return _pixelAligned; } set { Set(ref _pixelAligned, value); } }
	public bool RetainAspectRatio { get { return _retainAspectRatio; } set { Set(ref _retainAspectRatio, value); } }
	public bool ShowCode39StartStop { get { return _showCode39StartStop; } set { Set(ref _showCode39StartStop, value); } }
	public bool StretchText { get { return _stretchText; } set { Set(ref _stretchText, value); } }
	public bool UniBarHeight { get { return _uniBarHeight; } set { Set(ref _uniBarHeight, value); } }
	public bool UpcSmallFont { get { return _upcSmallFont; } set { Set(ref _upcSmallFont, value); } }

	#endregion
}	// public class BarCode

}	// namespace Norsalia.BarCode
