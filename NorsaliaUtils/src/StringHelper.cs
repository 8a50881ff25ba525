using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Collections;
using System.Globalization;

namespace Norsalia.Utils
{
	/// <summary>
	/// 字符串帮助类
	/// </summary>
	public class StringHelper
	{
		/// <summary>
		/// All members are static, so the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private StringHelper(){}

		/// <summary>
		/// 返回与字符表达式中首字母对应的代码.
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public static int Asc(char c)
		{
			int AscCode     = Convert.ToInt32(c);
			// Codes below 128 are used as their UTF-16 value directly, so no encoding lookup is
			// needed.
			if(AscCode < 128)
			{
				return AscCode;
			}
            else
            {
                try
                {
                    // Now, we create an array of byte to store the
                    // converted data.
                    byte[] bytes;
                    // We need an encoding to convert from Unicode to
                    // multibyte.  We use the ANSI code page of the locale,
                    // as Chr does, which takes at most two bytes a character.
                    Encoding enc = Encoding.GetEncoding(GetLocaleCodePage());

                    // Create the input string.
                    char[] str = new char[]{c};
                    // The result of the conversion will be the number of
                    // bytes in the multibyte output buffer.
                    int nbytes;

                    // We need two slightly different conversion algorithms.
                    // If the max byte count for a single character was 1,
                    // then we try a simpler and faster conversion.
                    if (enc.GetMaxByteCount(1) == 1)
                    {
                        // Reserve space for the output buffer.
                        bytes = new byte[1];
                        // Perform the actual conversion by calling the GetBytes
                        // member function.
                        nbytes = enc.GetBytes(str, 0, 1, bytes, 0);

                        // On a single-byte code page the result always lies in 0..255.
                        return bytes[0];
                    }
                    // If we arrive here, the GetMaxByteCount member function has
                    // told us we could possibly get more than one byte for 
                    // each character.  
                    // Therefore, we assume 2 bytes per output character.
                    bytes = new byte[2];
                    // Perform the actual conversion by calling the GetBytes
                    // member function.
                    nbytes = enc.GetBytes(str, 0, 1, bytes, 0);
                    // A multibyte code page can still encode this character in one byte, and that
                    // byte is the code.
                    if (nbytes == 1)
                    {
                        return bytes[0];
                    }
                    // 注意BigEdian与LittleEdian的问题：
                    // 因为BigEdian是主流排列顺序（即在内存中先存放高位字节），所以高位在左边
                    if (BitConverter.IsLittleEndian)
                    {
                        byte t = bytes[0];
                        bytes[0] = bytes[1];
                        bytes[1] = t;
                    }
                    return BitConverter.ToInt16(bytes,0);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
		}

        /// <summary>
        /// 返回与字符表达式中首字母对应的Unicode代码
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int AscW(char c)
        {
            return (int)c;
        }
		
		/// <summary>
		/// 返回与指定的字符代码相关的字符
		/// </summary>
		/// <param name="CharCode"></param>
		/// <returns></returns>
		public static char Chr(int CharCode)
		{
            // This range admits both the negative codes Asc returns for double-byte characters and
            // the unsigned 0..65535 form.
            if (CharCode < -32768 || CharCode > 65535)
            {
                throw new ArgumentException("Argument_Range_Must_Be_Two_Bytes");
            }
            if (CharCode >= 0 && CharCode <= 127)
            {
                return Convert.ToChar(CharCode);
            }
            try
            {
                // Retrieve current code page encoding.
                Encoding PageEncode = Encoding.GetEncoding(GetLocaleCodePage());
                // Check for valid code range.
                if (PageEncode.GetMaxByteCount(1) == 1
                    && (CharCode < 0 || CharCode > 255))
                {
                    // On a single-byte code page a code outside 0..255 has no character, so the
                    // digit '0' is returned instead of throwing.
                    return '0';
                }

                // Create string buffers
                char[] CharArray = new char[2];
                byte[] AnsiChars = new byte[2];
                // Create multibyte decoder.
                Decoder decoder = PageEncode.GetDecoder();

                // Codes 0..255 are decoded as one byte, and anything else as a lead and trail byte
                // pair.
                if (CharCode >= 0 && CharCode <= 255)
                {
                    // Load the string into the byte array.
                    AnsiChars[0] = (byte)(CharCode & 0x00ff);

                    // Decode the multibyte string into a Unicode character.
                    decoder.GetChars(AnsiChars, 0, 1, CharArray, 0);
                }
                else
                {
                    // Load the string into the byte array.
                    // Assume all multibyte data is double byte.
                    AnsiChars[0] = (byte)((CharCode & 0xff00) / 256);
                    // The masks also undo the sign from Asc. -20319 is 0xFFFFB0A1 as an int, which
                    // gives lead 0xB0 and trail 0xA1.
                    AnsiChars[1] = (byte)(CharCode & 0x00ff);

                    // Decode the multibyte string into a Unicode character.
                    decoder.GetChars(AnsiChars, 0, 2, CharArray, 0);
                }

                // Return a copy of the Unicode character.
                return CharArray[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

        /// <summary>
        /// 返回与指定的字符代码相关的字符
        /// </summary>
        /// <param name="CharCode"></param>
        /// <returns></returns>
        public static char ChrW(int CharCode)
        {
            if (CharCode < -32768 || CharCode > 65535)
            {
                throw new ArgumentException("Argument_Range_Must_Be_Two_Bytes");
            }
            // The mask folds negatives into 0..65535: -1 becomes U+FFFF and -32768 becomes U+8000.
            return Convert.ToChar(CharCode & 0xffff);
        }

        /// <summary>
        /// 更改一个字符串的编码。
        /// </summary>
        /// <param name="s"></param>
        /// <param name="srcEncode"></param>
        /// <param name="destEncode"></param>
        /// <returns></returns>
        public static string ConvertEncoding(string s, Encoding srcEncode, Encoding destEncode)
        {
            // Null or empty text, or a null encoding, gives null rather than an empty string.
            if (!StringHelper.IsEmptyString(s) && srcEncode != null && destEncode != null)
            {
                // The bytes produced by srcEncode are read back as destEncode, so characters are
                // reinterpreted, not transcoded. The text stays the same only where both encodings
                // agree on these bytes.
                byte[] bBufferChar = srcEncode.GetBytes(s);
                return destEncode.GetString(bBufferChar);
            }
            return null;
        }

        /// <summary>
        /// 删除不可打印字符
        /// </summary>
        /// <param name="sourceString"></param>
        /// <returns></returns>
        public static string DeleteUnVisibleChar(string sourceString)
        {
            StringBuilder sBuilder = new StringBuilder();
            // sourceString must not be null.
            for (int cIndex = 0; cIndex < sourceString.Length; cIndex++)
            {
                int AppendedChar = sourceString[cIndex];
                // Only codes 0..15 are dropped; 16..31 and 127 are kept.
                if (AppendedChar >= 16)			// 16以下是不可见字符
                {
                    sBuilder.Append(sourceString[cIndex].ToString());
                }
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// 取出指定字符串中的第一个数字字符串
        /// </summary>
        /// <param name="str">指定字符串</param>
        /// <returns></returns>
        public static string ExtractNumberString(string str)
        {
            string[] numStrs = StringHelper.ExtractNumberStrings(str);
            // No digits, or null input, gives "" rather than null.
            if (numStrs == null)
            {
                return "";
            }
            else
            {
                return numStrs[0];
            }
        }

        /// <summary>
        /// 取出指定字符串中的数据字符串
        /// </summary>
        /// <param name="str">指定字符串</param>
        /// <returns></returns>
        public static string[] ExtractNumberStrings(string str)
        {
            if (str == null)
            {
                return null;
            }
            // \d also matches non-ASCII Unicode digits. Each match is a maximal run, so "a12b3"
            // gives "12" and "3".
            MatchCollection ms = Regex.Matches(str, @"(\d+)",RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (ms.Count == 0)
            {
                // No match gives null, not an empty array.
                return null;
            }
            string[] numStrs = new string[ms.Count];
            
            int i = 0;
            foreach (Match m in ms)
            {
                if (m.Success)
                {
                    numStrs[i] = m.Value;
                }
                else
                {
                    numStrs[i] = string.Empty;
                }
                i++;
            }
            return numStrs;
        }

        /// <summary>
        /// 规范化字符串。
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
		public static string Formal(string Source)
		{
			return StringHelper.Formal(Source,' ',' ');
		}

        /// <summary>
        /// 规范化字符串。
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="OldChar"></param>
        /// <param name="NewChar"></param>
        /// <returns></returns>
		public static string Formal(string Source,char OldChar,char NewChar)
		{
			//规范字符串：1-B的长度减少；2-只保留中间的一个空格
			int Flag = 0;
			string Result = "";
			// Flag 0 means nothing has been kept yet, 2 that the last kept character was not a
			// space, and 1 that spaces followed a kept character. Leading and trailing spaces are
			// dropped and inner runs shrink to one, so "  a   b " gives "a b". Only ' ' counts as
			// a space; tabs are kept.
			for(int i=0;i<Source.Length;i++)
			{
				if(Source[i]==' ')
				{
					if(Flag==2)
						Flag=1;
				}
				else
				{
					if(Flag==1)Result+=" ";
					Result+=Source[i];
					Flag=2;
				}
			}
			return Result;
		}

        /// <summary>
        /// 求字符串的长度
        /// </summary>
        /// <param name="strTmp"></param>
        /// <returns></returns>
        public static int GetByteCount(string strTmp)
        {
            int lno = 0;
            for (int jj = 0; jj < strTmp.Length; jj++)
            {
                // Only characters taking exactly three UTF-8 bytes (U+0800..U+FFFF, which holds
                // common CJK) count as 2; one- and two-byte characters count as 1. "ab中" gives 4.
                if (System.Text.Encoding.UTF8.GetByteCount(strTmp.Substring(jj, 1)) == 3)
                {
                    lno += 2;
                }
                else
                {
                    lno++;
                }
            }
            return lno;
        }

        /// <summary>
        /// 查看一个字符窗的行数。
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int GetLineCount(string s)
        {
            if (StringHelper.IsEmptyString(s))
                return 0;
            int result = 1;
            string newLineString = Environment.NewLine;
            // Only the full Environment.NewLine sequence is counted, so on Windows a lone "\n"
            // does not start a line. A trailing newline does add one.
            for (int i = s.IndexOf(newLineString); i >= 0; i = s.IndexOf(newLineString, i + 1))
            {
                result++;
            }
            return result;
        }

        /// <summary>
        /// 返回系统的语言代码
        /// </summary>
        /// <returns></returns>
        public static int GetLocaleCodePage()
        {
            // This follows the current thread culture, so changing that culture changes the code
            // page Chr uses.
            return Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
        }

        /// <summary>
        /// 产生一个随机字符
        /// </summary>
        /// <param name="Seed">随机种子</param>
        /// <param name="characterType">字符类型</param>
        /// <returns></returns>
		public static char GetRandomChar(int Seed, CharacterType characterType)
		{
            //Random之间如果间隔时间没有超过一毫秒，则随机数一致
			Random ARandom = new Random(Seed);
            int StartChar;
            int EndChar;
            switch (characterType)
            {
                case CharacterType.Letter:				//字母
                    bool ARandBool = (ARandom.Next(0, 2) == 1) ? true : false;
                    if (!ARandBool)
                    {
                        StartChar = 'a';
                        EndChar = 'z';
                    }
                    else
                    {
                        StartChar = 'A';
                        EndChar = 'Z';
                    }
                    break;
                case CharacterType.UpperCase:			//大写字母
                    StartChar = 'A';
                    EndChar = 'Z';
                    break;
                case CharacterType.LowerCase:			//小写字母
                    StartChar = 'a';
                    EndChar = 'z';
                    break;
                case CharacterType.Number:				//数字
                    StartChar = '0';
                    EndChar = '9';
                    break;
                case CharacterType.LetterAndNumber:		//字母数字
                    // Digits are chosen half the time and each letter case a quarter of the time,
                    // so any single digit is likelier than any single letter.
                    ARandBool = ARandom.Next(0, 2) == 1;
                    if (!ARandBool)
                    {
                        StartChar = '0';
                        EndChar = '9';
                    }
                    else if (ARandom.Next(0, 2) != 1)
                    {
                        StartChar = 'a';
                        EndChar = 'z';
                    }
                    else
                    {
                        StartChar = 'A';
                        EndChar = 'Z';
                    }
                    break;
                // '!'..'~' is 33..126, every visible ASCII character; space is excluded.
                case CharacterType.Ascii:				//Ascii码中文本可视字符
                    StartChar = '!';
                    EndChar = '~';
                    break;
                default:
                    StartChar = '!';
                    EndChar = '~';
                    break;
            }
			// The upper bound of Next is exclusive, hence the +1 so that 'z', 'Z', '9' or '~' can
			// come out.
			return (char)ARandom.Next(StartChar,EndChar + 1);
		}
		
        /// <summary>
        /// 生成随机字符串
        /// </summary>
        /// <param name="Length"></param>
        /// <param name="characterType"></param>
        /// <returns></returns>
		public static string GetRandomString(int Length,CharacterType characterType)
		{
            Random Rachel = new System.Random();
            int Seed = Rachel.Next(0, Int32.MaxValue);
			return GetRandomString(Length,Seed,characterType);
		}

        /// <summary>
        /// 根据随机种子生成随机字符串
        /// </summary>
        /// <param name="Length"></param>
        /// <param name="Seed"></param>
        /// <param name="characterType"></param>
        /// <returns></returns>
		public static string GetRandomString(int Length,int Seed,CharacterType characterType)
		{
			string Result = "";
			Random rand = new Random(Seed);
            for (int i = 0; i < Length; i++)
            {
                // TickCount is mixed in, so the same Seed reproduces a string only within one
                // tick. In the default unchecked context the product may wrap negative; Random
                // takes any int as a seed.
                int ASeed = (i + 1) * rand.Next(1, 100) * Environment.TickCount;
                Result += GetRandomChar(ASeed, characterType);
            }
		    return Result;
		}

        /// <summary>
        /// 表示number类型的s1是否存在于s2中。(以“，”分割数字)
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static bool IncludeInNumber(string s1, string s2)
        {
            return StringHelper.IncludeInNumber(s1, s2, ",");
        }

        /// <summary>
        /// 表示number类型的s1是否存在于s2中。自行指定分割符
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <param name="split"></param>
        /// <returns></returns>
        public static bool IncludeInNumber(string s1, string s2, string split)
        {
            // The list searched is s1 and the item sought is s2: s1 "1,2,3" with s2 "2" is true,
            // and with s2 "22" false. Equal strings and an empty s1 both give true.
            if (s1 != s2)
            {
                if (s1 == "")
                    return true;
                if (!s1.StartsWith(s2 + split) && !s1.EndsWith(split + s2)
                    && !(s1.IndexOf(split + s2 + split) >= 0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 搜索字符串，返回匹配子串的第一个字符位置。
        /// </summary>
        /// <param name="Source">要搜索的字符串。</param>
        /// <param name="SubString">要匹配的字符串。</param>
        /// <returns>匹配字符串的第一个字符位置，匹配错误返回-1。</returns>
		public static int IndexOf(string Source,string SubString)
		//Knuth-Morris-Pratt-Subststring
		{
			return StringHelper.IndexOf(Source,SubString,0,false);
		}
        /// <summary>
        /// 搜索字符串，返回匹配子串的第一个字符位置。
        /// </summary>
        /// <param name="Source">要搜索的字符串。</param>
        /// <param name="SubString">要匹配的字符串。</param>
        /// <param name="IgnoreCase">是否忽略大小写。</param>
        /// <returns>匹配字符串的第一个字符位置，匹配错误返回-1。</returns>
        public static int IndexOf(string Source, string SubString, bool IgnoreCase)
        //Knuth-Morris-Pratt-Subststring
        {
            return StringHelper.IndexOf(Source, SubString, 0, IgnoreCase);
        }
        /// <summary>
        /// 搜索字符串，返回匹配子串的第一个字符位置。
        /// </summary>
        /// <param name="Source">要搜索的字符串。</param>
        /// <param name="SubString">要匹配的字符串。</param>
        /// <param name="StartPos">从此位置开始搜索。</param>
        /// <returns>匹配字符串的第一个字符位置，匹配错误返回-1。</returns>
        public static int IndexOf(string Source,string SubString,int StartPos)
		{
			return StringHelper.IndexOf(Source,SubString,StartPos,false);
		}
        /// <summary>
        /// 搜索字符串，返回匹配子串的第一个字符位置。
        /// </summary>
        /// <param name="Source">要搜索的字符串。</param>
        /// <param name="SubString">要匹配的字符串。</param>
        /// <param name="StartPos">从此位置开始搜索。</param>
        /// <param name="IgnoreCase">是否忽略大小写。</param>
        /// <returns>匹配字符串的第一个字符位置，匹配错误返回-1。</returns>
        public static int IndexOf(string Source,string SubString,int StartPos,bool IgnoreCase)
		{
			KMPString KMPSource = new KMPString(Source); //KMPString实例
			KMPSource.IgnoreCase = IgnoreCase;
			return KMPSource.IndexOf(SubString,StartPos);
		}

        /// <summary>
        /// 是否全部由英文字母组成
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsBlankLine(string s)
        {
            // This is true only for a non-empty run of ASCII letters; "" and whitespace give
            // false. $ also matches before a final "\n", so "abc\n" is true. A null argument
            // throws.
            return Regex.Match(s, @"^[A-Za-z]+$").Success;
        }

        /// <summary>
        /// 判定一个字符串是否为空。
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsEmptyString(string s)
        {
            // null counts as empty; whitespace does not.
            return (s == "" || s == null || s.Equals(string.Empty));
        }

        /// <summary>
        /// 判断字符串类型是否是单词。
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsWord(string s)
        {
            char[] cs = s.ToCharArray();
            foreach (char c in cs)
            {
                // An empty string passes because the loop never runs; null throws.
                if (!(c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z' || c == '_' || LocalStringHelper.IsCnChar(c) ||
                    c >= '0' && c <= '9'))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 将字符串数组连接成字符串，每一部分都是用空格连接
        /// </summary>
        /// <param name="SourceArray"></param>
        /// <returns></returns>
        public static string LinkString(string[] SourceArray)
        {
            return StringHelper.LinkString(SourceArray, " ");
        }

        /// <summary>
        /// 将字符串数组连接成字符串,每一部分间都是用指定的符号连接。
        /// </summary>
        /// <param name="Delimiter"></param>
        /// <param name="StringParam"></param>
        /// <returns></returns>
        public static string LinkString(string Delimiter, params string[] StringParam)
        {
            string Result = "";

            for (int i = 0; i < StringParam.Length; i++)
            {
                // The delimiter goes only between non-empty parts, after something has been
                // written. "-" with "a", "", "b" gives "a-b", and with "", "a" gives "a".
                if (Result != "" && StringParam[i] != "")
                    Result += Delimiter;
                Result += StringParam[i];
            }
            return Result;
        }

        /// <summary>
        /// 将字符串数组连接成字符串,每一部分间都是用指定的符号连接。
        /// </summary>
        /// <param name="SourceArray"></param>
        /// <param name="Delimiter"></param>
        /// <returns></returns>
		public static string LinkString(string[] SourceArray,string Delimiter)
		{
			if (SourceArray == null) return null;
			if(SourceArray.Rank!=1) return null; 
			// Unlike the params overload, empty parts still get delimiters: {"a", "", "b"} with
			// "-" gives "a--b".
			return string.Join(Delimiter,SourceArray);  
		}

        /// <summary>
        /// 取子串
        /// </summary>
        /// <param name="s">原始串</param>
        /// <param name="Start">起始位置</param>
        /// <param name="Length">子串长度</param>
        /// <returns></returns>
        public static string Mid(string s, int Start, int Length)
        {
            if (Length == 0 || s == null || s == "") return "";
            int Len = s.Length;
            // A Start at or past the end gives "", and a Length past the end is clamped, so
            // Mid("abc", 1, 10) gives "bc".
            if (Start >= Len)
                return "";
            else if (Start + Length > Len)
                return s.Substring(Start);
            else
                return s.Substring(Start, Length);
        }

        /// <summary>
        /// 取子串
        /// </summary>
        /// <param name="s"></param>
        /// <param name="StartWith"></param>
        /// <param name="EndWith"></param>
        /// <returns></returns>
        public static string Mid(string s, string StartWith, string EndWith)
        {
            int start;
            if (StringHelper.IsEmptyString(StartWith))
            {
                start = 0;
            }
            else
            {
                start = StringHelper.IndexOf(s, StartWith);
            }
            string result = "";
            if (start >= 0)
            {
                start += (StartWith ?? "").Length;
                int end = StringHelper.IndexOf(s, EndWith, start);
                // The text between the markers must be non-empty; adjacent markers or a missing
                // end marker give "". With "[" and "]", "x[ab]y" gives "ab".
                if (end > start)
                    result = s.Substring(start, end - start);
            }
            return result;
        }

        /// <summary>
        /// 返回含指定字符串的字符串。
        /// </summary>
        /// <param name="str"></param>
        /// <param name="Quote"></param>
        /// <returns></returns>
        public static string QuoteStr(string str, string Quote)
        {
            return Quote + str + Quote;
        }

        /// <summary>
        /// 从指定长度的左边和右边删除字符
        /// </summary>
        /// <param name="s"></param>
        /// <param name="Left"></param>
        /// <param name="Right"></param>
        /// <returns></returns>
        public static string Remove(string s, int Left, int Right)
        {
            // A negative count leaves s unchanged, and removing as many characters as s has, or
            // more, gives "". Remove("abcdef", 1, 2) gives "bcd".
            if (Left >= 0 && Right >= 0)
            {
                if (Left + Right >= s.Length)
                {
                    return "";
                }
                s = s.Substring(Left);
                s = s.Substring(0, s.Length - Right);
            }
            return s;
        }

        /// <summary>
        /// 从字符串中删除某子串之间的字符
        /// </summary>
        /// <param name="s"></param>
        /// <param name="StartWith"></param>
        /// <param name="EndWith"></param>
        /// <returns></returns>
        public static string Remove(string s, string StartWith, string EndWith)
        {
            // Every StartWith..EndWith block is cut together with its markers: "a<x>b<y>c" with
            // "<" and ">" gives "abc".
            if (StartWith != "" && EndWith != "")
            {		//如果要删除的字符串为空,则返回s
                // After a cut the next block may begin where the cut one began, so the search goes on
                // from start.
                for (int start = s.IndexOf(StartWith); start >= 0; start = s.IndexOf(StartWith, start))
                {
                    int end = s.IndexOf(EndWith, start + 1);
                    // The search starts at start+1, so end is never 0 here. -1 means there is no
                    // end marker, and s is returned with that block and the rest kept.
                    if (end <= 0)
                        return s;
                    end += EndWith.Length;
                    s = StringHelper.Replace(s, start, end - start, "");
                }
            }
            return s;
        }

        /// <summary>
        /// 搜索字符串，删除某子串之间的字符。
        /// </summary>
        /// <param name="s"></param>
        /// <param name="StartWith">起始子串字符串。</param>
        /// <param name="EndWith">结束之串。</param>
        /// <param name="ReservedLine">是否保留行数</param>
        /// <returns></returns>
        public static string Remove(string s, string StartWith, string EndWith, bool ReservedLine)
        {
            for (int start = s.IndexOf(StartWith); start >= 0; start = s.IndexOf(StartWith, start))
            {
                int end = s.IndexOf(EndWith, start + 1);
                if (end <= 0)
                    return s;
                end += EndWith.Length;
                string theString = s.Substring(start, end - start);
                string replacement = "";
                if (ReservedLine)
                {
                    // The block's line breaks are kept, one fewer than its lines.
                    int lineCount = StringHelper.GetLineCount(theString);
                    string newLine = Environment.NewLine;
                    for (int i = 1; i < lineCount; i++)
                    {
                        replacement += newLine;
                    }
                }
                // string.Replace removes every copy of this block at once, not only the one at
                // start.
                s = s.Replace(theString, replacement);
                // The search goes on after the kept line breaks.
                start += replacement.Length;
            }
            return s;
        }

        /// <summary>
        /// 替换字符窗中的内容
        /// </summary>
        /// <param name="Eression"></param>
        /// <param name="Find"></param>
        /// <param name="Replacement"></param>
        /// <returns></returns>
        public static string Replace(string Eression, string Find, string Replacement)
        {
            // This overload matches Find ignoring case, in the current culture.
            return StringHelper.Replace(Eression, Find, Replacement, 0, -1, true);
        }

        /// <summary>
        /// 将s中特定位置的字符串替换成指定的串
        /// </summary>
        /// <param name="s"></param>
        /// <param name="StartIndex"></param>
        /// <param name="Length"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
		public static string Replace(string s,int StartIndex,int Length,string Value)
		{
			// A negative StartIndex or a non-positive Length returns s unchanged.
			if(StartIndex<0 || Length<=0)return s;
			// A range reaching the end replaces everything from StartIndex on: Replace("abcd", 2,
			// 5, "X") gives "abX".
			if(StartIndex + Length >= s.Length)
			{
				if(StartIndex>0)
					Value = s.Substring(0,StartIndex)+Value;
				return Value;
			}
			else if(StartIndex == 0)
			{
				return Value + s.Substring(StartIndex + Length);
			}
			else
				return s.Substring(0,StartIndex) + Value + s.Substring(StartIndex + Length);  
		}

        /// <summary>
        /// 搜索字符窗中某字符串，并替换。
        /// </summary>
        /// <param name="Eression"></param>
        /// <param name="Find"></param>
        /// <param name="Replacement"></param>
        /// <param name="IgnoreCase"></param>
        /// <returns></returns>
        public static string Replace(string Eression, string Find, string Replacement, bool IgnoreCase)
        {
            return StringHelper.Replace(Eression, Find, Replacement, 0, -1, IgnoreCase);
        }
        /// <summary>
        /// 将字符串中某特定位置的字符用指定的串替代。
        /// </summary>
        /// <param name="Eression">要搜索的字符串。</param>
        /// <param name="Find">要匹配的子字符串。</param>
        /// <param name="Replacement">替换的字符串。</param>
        /// <param name="StartIndex">从此位置开始。</param>
        /// <param name="Count">要替换的子字符串的个数。</param>
        /// <param name="IgnoreCase">是否忽略大小写。</param>
        /// <returns>没有替换的字符串。</returns>
		public static string Replace(string Eression,string Find,string Replacement,int StartIndex,int Count,bool IgnoreCase)
		{
			// Count -1 means every occurrence. Count below -1, a negative StartIndex, a null
			// Eression or a StartIndex past the end give null.
			if (Count < -1) return null;
			if (StartIndex < 0) return null;
			if (Eression == null || StartIndex >= Eression.Length) return null;
			if (StartIndex > 0)
				Eression = Eression.Substring(StartIndex);
			if (Find == null || Find.Length == 0 || Count == 0)
				return Eression;
			if (Count == -1)
				Count = Eression.Length;
			// Splitting into Count+1 parts and joining them with Replacement swaps the first Count
			// matches. "a.b.c" with "." replaced by "-" and Count 1 gives "a-b.c".
			return StringHelper.LinkString(StringHelper.Split(Eression, Find, Count + 1, IgnoreCase), Replacement);
		}

        /// <summary>
        /// 将字符串切分成长度为SegLength的字符均分的字符串数组。
        /// </summary>
        /// <param name="s">原始字符窗。</param>
        /// <param name="SegLength">每段的长度，不能比0小。</param>
        /// <returns></returns>
        public static string[] Split(string s, int SegLength)
        {
            // Null or empty s gives null. SegLength must be greater than zero.
            if (s == string.Empty || s == null)
                return null;
            int SLength = s.Length;
            ArrayList Result = new ArrayList();
            int tmpStart = 0;
            while (tmpStart + SegLength <= SLength)
            {
                Result.Add(s.Substring(tmpStart, SegLength));
                tmpStart += SegLength;
            }
            // A shorter tail becomes the last element: "abcde" with 2 gives "ab", "cd", "e".
            if (SLength % SegLength != 0)
                Result.Add(s.Substring(tmpStart));

            string[] RResult = (string[])Result.ToArray(typeof(string));
            Result.Clear();
            return RResult;
        }

        /// <summary>
        /// 切分字符串
        /// </summary>
        /// <param name="Eression"></param>
        /// <param name="Delimiter"></param>
        /// <param name="Limit"></param>
        /// <param name="IgnoreCase"></param>
        /// <returns></returns>
		public static string[] Split(string Eression,string Delimiter,int Limit,bool IgnoreCase)
		{
			if ((Eression != null) && (Eression.Length != 0))
			{
				// Limit -1 allows the most parts possible, which is one more than the length.
				if(Limit == -1)
					Limit = Eression.Length + 1;
				if ((Delimiter != null) && (Delimiter.Length != 0))
				{
					return SplitHelper(Eression, Delimiter, Limit, IgnoreCase? 1 : 0);
				}
				else
				{
					return new string[] {Eression};
				}
			}
			else
			{
                // Null or empty input gives one empty string, not an empty array.
                return new string[] { "" };
            }
		}

        /// <summary>
        /// 切分字符窗,保留切分符,但前后的切分符不保留
        /// </summary>
        /// <param name="sSrc"></param>
        /// <param name="sFind"></param>
        /// <param name="cMaxSubStrings"></param>
        /// <param name="Compare"></param>
        /// <returns></returns>
		private static string[] SplitHelper(string sSrc, string sFind, int cMaxSubStrings,int Compare)
		{
			// Delimiters are dropped from the parts. At most cMaxSubStrings parts are made, and
			// the last one holds the rest unsplit.
			if (sFind == null || sFind.Length == 0)
			{
				return new string[] {sSrc};
			}
			if (sSrc == null || sSrc.Length == 0)
			{
				return new string[] {sSrc};
			}

			int findLength = sFind.Length;
			int srcLength = sSrc.Length;
			// The buffer starts at min(20, cMaxSubStrings)+1 slots and grows by 20, never past
			// cMaxSubStrings+1. At the end it is trimmed to count+1.
			int capacity = 20;
			if (20 > cMaxSubStrings)
				capacity = cMaxSubStrings;

			string[] parts = new string[capacity+1];
			CompareInfo compareInfo;
			System.Globalization.CompareOptions options;
			// Compare 0 matches ordinally and case-sensitively. Any other value uses the current
			// culture, ignoring case, kana type and width.
			if( Compare == 0 ) 
			{
				compareInfo = CultureInfo.InvariantCulture.CompareInfo;
				options = System.Globalization.CompareOptions.Ordinal;
			}
			else 
			{
				compareInfo = Thread.CurrentThread.CurrentCulture.CompareInfo;
                options = System.Globalization.CompareOptions.IgnoreCase
                    | System.Globalization.CompareOptions.IgnoreKanaType
                    | System.Globalization.CompareOptions.IgnoreWidth;
			}
			int count = 0;
			int pos = 0;
			while(pos < srcLength){
				int found = compareInfo.IndexOf(sSrc,sFind,pos,srcLength-pos,options);
				// On the last allowed part the remainder is taken whole, even if it still holds
				// the delimiter.
				if(found == -1 || count+1 == cMaxSubStrings){
					string tmpStr = sSrc.Substring(pos);
					if(tmpStr == null)tmpStr="";
					parts[count] = tmpStr;
					break;
				}
				string tmpStr2 = sSrc.Substring(pos,found-pos);
				if(tmpStr2 == null)tmpStr2="";
				parts[count] = tmpStr2;

				pos = found+findLength;
				count++;

				if(count > capacity){
					capacity += 20;
					if(capacity > cMaxSubStrings)capacity = cMaxSubStrings+1;
					parts = (string[])ArrayHelper.CopyArray(parts,new string[capacity+1]) ;
				}

				// Pre-filling the next slot with "" makes a delimiter at the very end give a
				// trailing empty part, so "a," gives "a" and "".
				parts[count]="";
				if(count == cMaxSubStrings){
					string tmpStr = sSrc.Substring(pos);
					if(tmpStr == null)tmpStr="";
					parts[count] = tmpStr;
					break;
				}
			}
			if(count+1 == parts.Length)
				return parts;
			else
				return (string[])ArrayHelper.CopyArray(parts,new string[count+1]) ;
		}

        /// <summary>
        /// 取得Sql查询用的关键字。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string SqlStr(string str)
        {
            // Empty text gives the empty literal '', the same result the general path gives. str
            // must not be null.
            if (str == "")
            {
                return "''";
            }
            // Doubling each single quote keeps it literal inside the quoted SQL string, so it's
            // becomes 'it''s'.
            str = str.Replace("'", "''");
            return "'" + str + "'";
        }
	}
}
