using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// Mime core helpers.
	/// </summary>
	public class Core
	{
		private Core()
		{
		}

		/// <summary>
		/// Decodes RFC 2047 encoded words (=?charset?B?...?= and =?charset?Q?...?=). White space between two
		/// encoded words is dropped; a word with an unknown charset or bad data is left as it is.
		/// </summary>
		/// <param name="text">Text to decode.</param>
		/// <returns>Returns decoded text.</returns>
		public static string CanonicalDecode(string text)
		{
			text = Regex.Replace(text,@"(\?=)\s+(=\?)","$1$2");
			return Regex.Replace(text,@"=\?([^?]+)\?([BbQq])\?([^?]*)\?=",delegate(Match m){
				try{
					Encoding encoding = Encoding.GetEncoding(m.Groups[1].Value);
					if(m.Groups[2].Value.ToUpper() == "B"){
						return encoding.GetString(Convert.FromBase64String(m.Groups[3].Value));
					}
					return encoding.GetString(QDecode(m.Groups[3].Value.Replace('_',' ')));
				}
				catch{
					return m.Value;
				}
			});
		}

		/// <summary>
		/// Encodes bytes as quoted-printable text: every byte that is not a printable ASCII character, and '=', as =XX.
		/// </summary>
		/// <param name="data">Bytes to encode.</param>
		/// <returns>Returns encoded text.</returns>
		public static string QEncode(byte[] data)
		{
			StringBuilder retVal = new StringBuilder();
			foreach(byte b in data){
				retVal.Append(b > 32 && b < 127 && b != '=' ? ((char)b).ToString() : "=" + b.ToString("X2"));
			}

			return retVal.ToString();
		}

		/// <summary>
		/// Decodes quoted-printable text (=XX hex escapes, '=' at a line end is a soft break) to bytes.
		/// </summary>
		/// <param name="text">Quoted-printable text.</param>
		/// <returns>Returns decoded bytes.</returns>
		public static byte[] QDecode(string text)
		{
			text = Regex.Replace(text,"=\r?\n","");
			System.IO.MemoryStream retVal = new System.IO.MemoryStream();
			for(int i=0;i<text.Length;i++){
				if(text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i+1]) && Uri.IsHexDigit(text[i+2])){
					retVal.WriteByte(Convert.ToByte(text.Substring(i+1,2),16));
					i += 2;
				}
				else{
					retVal.WriteByte((byte)text[i]);
				}
			}

			return retVal.ToArray();
		}
	}
}
