/*
 * Declares Windows GDI, shell, user and kernel functions as static P/Invoke methods. The class
 * cannot be instantiated. Under Win32 rules, device contexts from CreateDC or CreateCompatibleDC
 * must be released with DeleteDC, and bitmaps with DeleteObject.
 */
using System;
using System.Runtime.InteropServices;

namespace Norsalia.Utils {
	/// <summary>
	/// Windows API 声明。
	/// </summary>
	public class Api {
		/// <summary>
		/// Private so that the class serves only as a holder of static declarations.
		/// </summary>
		private Api() {
		}

		[DllImport("gdi32")]
		public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, int lpInitData);

		[DllImport("gdi32")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		/// <summary>
		/// Returns the object previously selected into the DC. It should be selected back before
		/// the DC or the new object is deleted.
		/// </summary>
		[DllImport("gdi32")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

		/// <summary>
		/// dwRop takes a raster operation such as Constants.SRCCOPY.
		/// </summary>
		[DllImport("gdi32")]
		public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		[DllImport("gdi32")]
		public static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// nIndex takes a capability index such as Constants.HORZRES or Constants.VERTRES.
		/// </summary>
		[DllImport("gdi32")]
		public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		[DllImport("shell32")]
		public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		/// <summary>
		/// Returns the next viewer in the chain. That handle is needed later for
		/// ChangeClipboardChain.
		/// </summary>
		[DllImport("user32")]
		public static extern int SetClipboardViewer(int hWndNewViewer);

		[DllImport("user32")]
		public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

		[DllImport("user32")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32")]
		public static extern bool ExitWindowsEx(int uFlags, int dwReason);

		/// <summary>
		/// The ANSI variant works on raw byte arrays, so cchSrc and cchDest count bytes.
		/// </summary>
		[DllImport("kernel32")]
		public static extern int LCMapStringA(int Locale, int dwMapFlags, byte[] lpSrcStr, int cchSrc, byte[] lpDestStr, int cchDest);

		/// <summary>
		/// Bound to the wide-character entry point, with strings marshalled as Unicode.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "LCMapStringW", CharSet = CharSet.Unicode)]
		public static extern int LCMapString(int Locale, int dwMapFlags, ref string lpSrcStr, int cchSrc, ref string lpDestStr, int cchDest);
	}
}
