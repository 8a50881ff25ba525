/*
 * Sets a form's icon to the icon extracted from the running program's executable file.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norsalia.Utils {
	/// <summary>
	/// 应用程序帮助类。
	/// </summary>
	public class UserAppHelper {
		private UserAppHelper() {
		}

		/// <summary>
		/// 将程序的图标设为窗体的图标。
		/// </summary>
		public static void SetIcon(Form form) {
			form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}
	}
}
