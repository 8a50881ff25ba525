namespace Norsalia.Utils {
	/// <summary>
	/// 类型帮助类。
	/// </summary>
	public class TypeHelper {
		private TypeHelper() {
		}

		/// <summary>
		/// 字符串是否为数字。
		/// </summary>
		public static bool IsDouble(string s) {
			double d;
			return double.TryParse(s, out d);
		}
	}
}
