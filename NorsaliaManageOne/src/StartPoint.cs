/*
 * Prepares WinForms and the saved skin around a trial dialog, then blocks in the main window's
 * message loop until that window closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using ManageOne.Diagnostics;
using Norsalia.ManageOne.Utils;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 程序的起点：界面样式、异常处理、数据库、试用检查和保存的皮肤，然后是主窗口。
    /// </summary>
    public static class StartPoint
    {
        public static void Run()
        {
            // Both settings must be made before the first window is created;
            // SetCompatibleTextRenderingDefault throws once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new UnhandledExceptionHandler().OnThreadException;

            // 打开数据库（首次运行时新建）并读入设置
            string skin = SystemSettings.AppSkin;

            // 试用检查：退出（Abort）时程序结束
            using (UnregisteredForm form = new UnregisteredForm())
                if (form.ShowDialog() == DialogResult.Abort)
                    return;

            // Applied only after the trial dialog, which therefore appears in the default skin.
            UserLookAndFeel.Default.SetSkinStyle(skin);

            Application.Run(new MainForm());
        }
    }
}
