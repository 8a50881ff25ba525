using System;
using System.Text;

namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// Mime helpers.
	/// </summary>
	public class MimeUtils
	{
		private MimeUtils()
		{
		}

		/// <summary>
		/// Encodes a header field value that holds non-ASCII characters as an RFC 2047 encoded word
		/// (=?utf-8?B?...?=). An ASCII value is returned as it is.
		/// </summary>
		/// <param name="text">Header field value.</param>
		/// <returns>Returns encoded value.</returns>
		public static string EncodeHeaderField(string text)
		{
			foreach(char c in text){
				if(c > 127){
					return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
				}
			}

			return text;
		}
	}
}
