/*
 * Finds a substring with a prefix table, so each source character is compared a bounded number of
 * times.
 */
namespace Norsalia.Utils {
	/// <summary>
	/// 用 Knuth-Morris-Pratt 算法搜索子串。
	/// </summary>
	public class KMPString {
		private string mSource;
		private bool mIgnoreCase = false;

		public KMPString(string source) {
			mSource = source;
		}

		/// <summary>
		/// 是否忽略大小写。
		/// </summary>
		public bool IgnoreCase {
			set { mIgnoreCase = value; }
		}

		/// <summary>
		/// 从 start 开始搜索，返回匹配子串的第一个字符位置，未找到返回-1。
		/// </summary>
		public int IndexOf(string pattern, int start) {
			// Both strings are lowercased on every call, so the case setting applies to the next
			// search.
			string s = mIgnoreCase ? mSource.ToLower() : mSource;
			string p = mIgnoreCase ? pattern.ToLower() : pattern;
			// An empty pattern matches at start when start is within the string.
			if(p.Length == 0) return start <= s.Length ? start : -1;
			// next[i]: 模式前 i+1 个字符的最长相同前后缀长度
			int[] next = new int[p.Length];
			// For "abab" the table is 0,0,1,2.
			for(int i = 1, k = 0; i < p.Length; i++){
				while(k > 0 && p[i] != p[k]) k = next[k - 1];
				if(p[i] == p[k]) k++;
				next[i] = k;
			}
			// A negative start is treated as 0.
			for(int i = start < 0 ? 0 : start, j = 0; i < s.Length; i++){
				while(j > 0 && s[i] != p[j]) j = next[j - 1];
				if(s[i] == p[j]) j++;
				// With the source "xabab" and the pattern "abab", j reaches 4 at i=4, giving
				// 4-4+1=1.
				if(j == p.Length) return i - j + 1;
			}
			return -1;
		}
	}
}
