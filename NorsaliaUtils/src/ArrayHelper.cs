/*
 * Copies as many elements as fit from one array into another and returns the target.
 */
using System;

namespace Norsalia.Utils {
	/// <summary>
	/// 数组帮助类。
	/// </summary>
	public class ArrayHelper {
		private ArrayHelper() {
		}

		/// <summary>
		/// 将源数组复制到目标数组，复制两者中较短的长度，返回目标数组。
		/// </summary>
		public static Array CopyArray(Array src, Array dst) {
			// Copying 5 elements into a 3-element target copies 3; the target is never resized.
			Array.Copy(src, dst, Math.Min(src.Length, dst.Length));
			return dst;
		}
	}
}
