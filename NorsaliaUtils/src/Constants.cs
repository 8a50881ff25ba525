/*
 * Named Win32 GDI values; they must match the Windows definitions exactly.
 */
namespace Norsalia.Utils {
	/// <summary>
	/// GDI 常量。
	/// </summary>
	public class Constants {
		private Constants() {
		}

		public const int SRCCOPY = 0xCC0020;
		public const int HORZRES = 8;
		public const int VERTRES = 10;
	}
}
