/*
 * Converts and formats Chinese, Japanese and width-related text. Convert checks a ConversionType
 * flag set against the chosen culture, builds a Windows LCMAP flag mask, and passes it to
 * LCMapString or ProperCaseString; plain upper or lower case goes through TextInfo instead.
 * FormatNumber and FormatCurrency spell numbers in Chinese numerals by recursing over the shared
 * static unit and digit tables. ToDBC and ToSBC shift characters between full-width and ASCII
 * forms, and the other helpers check code pages, LCIDs and the CJK ideograph range.
 */
namespace Norsalia.Utils
{using System;
 using System.Globalization;
 using System.Text.RegularExpressions;
 using System.Text;
 using System.Threading;
 
 /// <summary>
 /// Units in descending order: 亿, 万, 千, 百, 十. Each index lines up with a column of Quantifier, and
 /// GetLevel returns these indices.
 /// </summary>
 public class LocalStringHelper {private static long[] levNumbers = {100000000,10000,1000,100,10};
 /// <summary>
 /// Row 0 holds the financial forms and row 1 the everyday forms; the normalized Mode picks the
 /// row.
 /// </summary>
 private static string[][] Quantifier = {new string[] {"億","萬","仟","佰","拾"},new string[] {"亿","万","千","百","十"}};
 /// <summary>
 /// Digits 0 to 9 for each Mode row, indexed directly by the digit value.
 /// </summary>
 private static string[][] sNumber = {new string[] {"零","壹","贰","叁","肆","伍","陆","柒","捌","玖"},new string[] {"零","一","二","三","四","五","六","七","八","九"}};
 private LocalStringHelper() {}
 
 /// <summary>
 /// An lcid of 0 makes the other overload use the current thread's culture.
 /// </summary>
 public static string Convert(string s, ConversionType Conversion) {return Convert(s, Conversion, 0);}
 
 public static string Convert(string s, ConversionType Conversion, int lcid){
  CultureInfo loc;
  int ssd;
  int dwMapFlags = 0;
  if(lcid != 0 && lcid != 1){
   // Masking with 0xffff keeps only the language and sublanguage bits, so any sort ID in the upper
   // bits is dropped.
   try {loc = new CultureInfo(lcid & 0xffff);} catch {throw new Exception("未受支持的LCID");}
  } else {
   loc = Thread.CurrentThread.CurrentCulture;
   lcid = loc.LCID;
  }
  
  ssd = PrimaryLangID(lcid);
  // Rejects any bit outside the known flags, so an unknown value cannot reach the native mask.
  if((Conversion & ~(ConversionType.ProperCase | ConversionType.LinguisticCasing |
ConversionType.SimplifiedChinese | ConversionType.TraditionalChinese |
ConversionType.Katakana | ConversionType.Hiragana | ConversionType.Wide |
ConversionType.Narrow)) != 0) throw new Exception("无效的转换参数");
  switch(Conversion & (ConversionType.SimplifiedChinese | ConversionType.TraditionalChinese)){
   case ConversionType.SimplifiedChinese | ConversionType.TraditionalChinese:throw new ArgumentException("简繁转换类型不可合并!");
   case ConversionType.SimplifiedChinese: {
    if(!(IsValidCodePage(936) && IsValidCodePage(950))) throw new ArgumentException("系统未包含或不支持简体中文区域!");
    dwMapFlags |= 0x02000000; //LCMAP_SIMPLIFIED_CHINESE
    break;}
   case ConversionType.TraditionalChinese: {
    if(!(IsValidCodePage(936) && IsValidCodePage(950))) throw new ArgumentException("系统未包含或不支持繁体中文区域!");
    dwMapFlags |= 0x04000000; //LCMAP_TRADITIONAL_CHINESE
    break;}
  }
  switch(Conversion & ConversionType.ProperCase){
   case ConversionType.None:if((Conversion & ConversionType.LinguisticCasing) != 0) throw new ArgumentException("Linguistic需要UpperCase或LowerCase!");break;
   case ConversionType.UpperCase:
    // When UpperCase is the only flag, the native call is skipped and the culture's TextInfo does
    // the work; LowerCase does the same below.
    if(Conversion == ConversionType.UpperCase) return loc.TextInfo.ToUpper(s);
    dwMapFlags |= 0x00000200; //LCMAP_UPPERCASE
    break;
   case ConversionType.LowerCase:
    if(Conversion == ConversionType.LowerCase) return loc.TextInfo.ToLower(s);
    dwMapFlags |= 0x00000100; //LCMAP_LOWERCASE
    break;
   case ConversionType.ProperCase:
    dwMapFlags = 0;
    break;
  }
  // Kana conversion needs a Japanese primary language (0x11) and a culture that can be
  // constructed.
  if((Conversion & (ConversionType.Katakana | ConversionType.Hiragana)) != 0 && (ssd != 0x11 || !IsValidLCID(lcid))) throw new ArgumentException("系统未包含或不支持日文区域!");
  if((Conversion & (ConversionType.Wide | ConversionType.Narrow)) != 0){
   // Width changes are allowed only for Japanese (0x11), Korean (0x12) and Chinese (0x04) primary
   // languages.
   if(!(ssd == 0x11 || ssd == 0x12 || ssd == 0x04)) throw new ArgumentException("WideNarrow不可应用于指定区域!");
   if(!IsValidLCID(lcid)) throw new ArgumentException("系统未包含或不支持指定区域!");
  }
  switch(Conversion & (ConversionType.Wide | ConversionType.Narrow)){
   case ConversionType.Wide:
    dwMapFlags |= 0x00800000; //LCMAP_FULLWIDTH
    break;
   case ConversionType.Narrow:
    dwMapFlags |= 0x00400000; //LCMAP_HALFWIDTH
    break;
   case ConversionType.Wide | ConversionType.Narrow:throw new ArgumentException("无效的WideNarrow");
  }
  switch(Conversion & (ConversionType.Katakana | ConversionType.Hiragana)){
   case ConversionType.None:
    break;
   case ConversionType.Katakana | ConversionType.Hiragana:throw new ArgumentException("无效的KataHira参数配置!");
   case ConversionType.Katakana:
    dwMapFlags |= 0x00200000; //LCMAP_KATAKANA
    break;
   case ConversionType.Hiragana:
    dwMapFlags |= 0x00100000; //LCMAP_HIRAGANA
    break;
  }
  if((Conversion & ConversionType.ProperCase) == ConversionType.ProperCase) return ProperCaseString(loc, dwMapFlags, s);
  // If no flag set a mask bit, the input comes back unchanged.
  if(dwMapFlags == 0) return s;
  return LCMapString(loc, dwMapFlags, s);
 }
 
 /***
  Mode=0 financial
  Mode=1 normal*/
 public static string FormatCurrency(double Value, int Mode){
  if(Mode < 0) Mode = 0;
  // Normalizes Mode: negative values become 0, then 2 becomes 0 and 3 becomes 1.
  Mode %= 2;
  // The value is rounded to whole fen first, and a negative value keeps its fraction.
  long fen = (long)System.Math.Round(System.Math.Abs(Value) * 100);
  long int1 = fen / 100;
  
  // Example: 12.35 in mode 0 gives fen 1235 and int1 12, so the integer part is 壹拾贰圆. A value
  // under one yuan still gets 零圆.
  string FormatString = ((Value < 0) ? "负" : "") + FormatNumber(int1, Mode) + ((Mode == 0) ? "圆" : "元");
  if(fen % 100 == 0) return FormatString;
  // The fraction in fen, e.g. 0.35 gives "35", written as 叁角伍分 in financial style.
  string intdc = (fen % 100).ToString();
  string inttemp = "";
  // A remainder under 10, such as 0.05, has one digit and gives only 伍分.
  if(intdc.Length == 1 && intdc != "0") inttemp = sNumber[Mode][Int32.Parse(intdc)] + "分";
  else if(intdc.Length == 2 && intdc != "00"){
    string intdc1 = intdc.Substring(0, 1);
    string intdc2 = intdc.Substring(1, 1);
    inttemp = sNumber[Mode][Int32.Parse(intdc1)];
    if(intdc1 != "0") inttemp += "角";
    if(intdc2 != "0") inttemp += sNumber[Mode][Int32.Parse(intdc2)] + "分";
  }
  return FormatString + inttemp;
 }
 
 /***
  Mode=0 financial
  Mode=1 normal*/
 public static string FormatNumber(long Value, int Mode){
  if(Mode < 0) Mode = 0;
  Mode %= 2;
  bool Less = false;  
  if(Value < 0){
   Value = -Value;
   Less = true;
  } 
  // LongToChinese returns an empty string for 0, so zero is written here as 零.
  string NumString = (Value == 0) ? sNumber[Mode][0] : LongToChinese(Value, Mode);
  if(Less) NumString = "负" + NumString;
  return NumString;
 }
 
 public static int GBStrLen(string s){
  int intCode = 0;
  System.CharEnumerator ce = s.GetEnumerator();
  while(ce.MoveNext()){
   // ASCII characters count as one unit and every other character as two. For example, "a中" gives
   // 3.
   if(!IsCnChar(ce.Current) && ce.Current <= 0x7f)intCode++;
   else intCode += 2;
  }
  return intCode;
 }
 
 private static int GetLevel(long n){
  int i = 0;
  // Returns the index of the first unit not greater than n. If n is below 10, it returns
  // levNumbers.Length, which tells LongToChinese that n is a single digit.
  while(i <= levNumbers.GetUpperBound(0))
   if(n >= levNumbers[i]) return i;
   else i++;
  return i;
 }
 
 public static bool IsCnChar(char c){
  int uCode = 0x9fa5;
  // Covers U+4E00 through U+9FA5, the basic CJK Unified Ideographs block.
  return c >= 0x4e00 && c <= uCode;
 }
 
 public static bool IsCnString(string Str){
  // Uses the same range as IsCnChar, but the + means an empty string returns false.
  return Regex.IsMatch(Str, @"^[一-龥]+$");
 }
 
 public static bool IsValidCodePage(int CodePage){
  // Encoding.GetEncoding throws for an unsupported code page, and that is reported as false.
  try {return Encoding.GetEncoding(CodePage) != null;} catch {return false;}
 }
 
 public static bool IsValidLCID(int lcid){
  try {new CultureInfo(lcid);return true;} catch(Exception){return false;}
 }
 
 public static string LCMapString(CultureInfo loc, int dwMapFlags, string sSrc){
  if(sSrc == null || sSrc == "") return "";
  int retv;
  int strlen = sSrc.Length;
  int lcid = loc.LCID;
  Encoding enc = Encoding.GetEncoding(loc.TextInfo.ANSICodePage);
  // A multi-byte ANSI code page means the text is encoded to bytes for LCMapStringA. The first
  // call passes no buffer and a length of 0, which under the Windows LCMapString convention
  // returns the byte count needed. The second call fills a buffer of that size.
  if(enc.GetMaxByteCount(1) > 1){
   byte[] bSrc = enc.GetBytes(sSrc);
   retv = Api.LCMapStringA(lcid, dwMapFlags, bSrc, bSrc.Length, null, 0);
   byte[] buffer = new byte[retv];
   retv = Api.LCMapStringA(lcid, dwMapFlags, bSrc, bSrc.Length, buffer, retv);
   sSrc = enc.GetString(buffer);
  } else {
   // The destination is pre-sized to the source length, so the mapped result must have the same
   // length.
   string sDest = new string(' ', strlen);
   retv = Api.LCMapString(lcid, dwMapFlags, ref sSrc, strlen, ref sDest, strlen);
   sSrc = sDest;
  }
  return sSrc;
 }
 
 private static string LongToChinese(long n, int Mode){
  int Level = GetLevel(n);
  string ChineseString = "";
  // Single digits end the recursion; a 0 remainder adds nothing.
  if(Level == levNumbers.Length) return (n > 0) ? sNumber[Mode][n] : "";
  // If n is at least 10^8, thePart can itself exceed 亿 and recurses. For example, 10^16 becomes
  // 一亿亿.
  long thePart = n / levNumbers[Level];
  long theRest = n % levNumbers[Level];
  ChineseString += LongToChinese(thePart, Mode) + Quantifier[Mode][Level];
  // Adds 零 when the remainder skips the digit below this unit. For 1005 the rest 5 is below 100, so the
  // result is 一千零五 in mode 1; for 100010000 the rest is below 10000000, so 一亿零一万.
  if(theRest > 0 && theRest < levNumbers[Level] / 10) ChineseString += sNumber[Mode][0];
  return ChineseString + LongToChinese(theRest, Mode);
 }
 
 public static int PrimaryLangID(int lcid){
  // The low 10 bits of an LCID hold the primary language. For example, 0x0804 gives 0x04 and
  // 0x0411 gives 0x11.
  return lcid & 0x3ff;
 }
 
 public static string ProperCaseString(CultureInfo loc, int dwMapFlags, string sSrc){
  if(sSrc == null || sSrc == "") return "";
  // Lowercasing first matters because ToTitleCase leaves all-uppercase words unchanged. With this
  // step, "HELLO WORLD" becomes "Hello World".
  StringBuilder sb = new StringBuilder(LCMapString(loc, dwMapFlags | 0x00000100, sSrc)); //LCMAP_LOWERCASE
  return loc.TextInfo.ToTitleCase(sb.ToString());
 }
 
 public static string ToDBC(string s){
  char[] ss = s.ToCharArray();
  for(int i = 0; i < ss.Length; i++){
   byte[] strb = Encoding.Unicode.GetBytes(ss, i, 1);
   // Full-width forms U+FF01..U+FF5E have 0xFF as the high byte in UTF-16LE. Adding 32 to the low
   // byte maps U+FF01 to 0x21 '!'. The ideographic space becomes a space.
   if(ss[i] == '\u3000') ss[i] = ' ';
   else if(ss[i] >= '\uff01' && ss[i] <= '\uff5e'){
    strb[0] = (byte)(strb[0] + (byte)32);
    strb[1] = (byte)0;
    ss[i] = Encoding.Unicode.GetChars(strb)[0];
   }
  }
  string Tostr = new string(ss);
  // The new string already holds a copy of the characters, so clearing the working array does not
  // change the result.
  Array.Clear(ss, 0, ss.Length);
  return Tostr;
 }
 
 public static string ToSBC(string s){
  char[] ss = s.ToCharArray();
  for(int i = 0; i < ss.Length; i++){
   byte[] strb = Encoding.Unicode.GetBytes(ss, i, 1);
   // The ideographic space U+3000 is the full-width counterpart of the ASCII space.
   if(ss[i] == ' ') ss[i] = '\u3000';
   else if(ss[i] > ' ' && ss[i] < 0x7f){
    // Subtracting 32 from the low byte maps 'A' (0x41) to U+FF21 'Ａ'. Only '!'..'~' are shifted this
    // way.
    strb[0] = (byte)(strb[0] - (byte)32);
    strb[1] = (byte)0xff;
    ss[i] = Encoding.Unicode.GetChars(strb)[0];
   }
  }
  string Tostr = new string(ss);
  Array.Clear(ss, 0, ss.Length);
  return Tostr;
 }
}}
