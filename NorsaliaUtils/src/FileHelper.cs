/*
 * Static helpers for the application's base folder and for reading a whole file.
 */
using System;
using System.IO;

namespace Norsalia.Utils {
	/// <summary>
	/// 文件帮助类。
	/// </summary>
	public class FileHelper {
		private FileHelper() {
		}

		/// <summary>
		/// 程序所在的文件夹，以路径分隔符结尾。
		/// </summary>
		public static string CurrentProcessDirectory {
			get {
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				// The trailing separator lets callers append a file name directly.
				return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// 读取文件的全部字节；文件不存在时返回 null。
		/// </summary>
		public static byte[] GetFileBytes(string path) {
			// A file deleted between the check and the read still throws.
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}
	}
}
