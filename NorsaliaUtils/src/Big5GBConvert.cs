/*
 * Converts between simplified and traditional characters one char at a time. It uses two
 * dictionaries that are built from an embedded table on the first call. Characters without an
 * entry pass through unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Norsalia.Utils {
	/// <summary>
	/// 简繁字符转换，使用随程序集提供的字符对照表 Big5GB.txt：每行一个简体字，后跟其繁体字，第一个为常用繁体字。
	/// </summary>
	public class Big5GBConvert {
		private static Dictionary<char, char> gb2big5;
		private static Dictionary<char, char> big52gb;

		private Big5GBConvert() {
		}

		/// <summary>
		/// 简体转繁体。
		/// </summary>
		public static string GB2Big5(string s) {
			LoadTable();
			return Map(s, gb2big5);
		}

		/// <summary>
		/// 繁体转简体。
		/// </summary>
		public static string Big52GB(string s) {
			LoadTable();
			return Map(s, big52gb);
		}

		private static string Map(string s, Dictionary<char, char> table) {
			StringBuilder sb = new StringBuilder(s.Length);
			foreach(char c in s) {
				char to;
				sb.Append(table.TryGetValue(c, out to) ? to : c);
			}
			return sb.ToString();
		}

		private static void LoadTable() {
			// gb2big5 is the loaded flag, so it is assigned last.
			if(gb2big5 != null) return;
			Dictionary<char, char> toBig5 = new Dictionary<char, char>();
			Dictionary<char, char> toGB = new Dictionary<char, char>();
			using(StreamReader reader = new StreamReader(typeof(Big5GBConvert).Assembly.GetManifestResourceStream("Norsalia.Utils.Big5GB.txt"), Encoding.UTF8)) {
				for(string line = reader.ReadLine(); line != null; line = reader.ReadLine()) {
					// A line needs a simplified character and at least one traditional one.
					if(line.Length < 2) continue;
					// The first traditional variant becomes the target; a later line with the same
					// simplified character overwrites it.
					toBig5[line[0]] = line[1];
					for(int i = 1; i < line.Length; i++)
						if(!toGB.ContainsKey(line[i])) toGB[line[i]] = line[0];
				}
			}
			// Both tables are filled before gb2big5 becomes non-null, so a later call never sees
			// half a table.
			big52gb = toGB;
			gb2big5 = toBig5;
		}
	}
}
