/*
 * Shows a greeting with the version and user name, plus a check box that controls whether the
 * welcome page appears at startup.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 欢迎页：启动时按设置 ShowWelcomeForm 显示
    /// </summary>
    public class WelcomeForm : XtraForm
    {
        public WelcomeForm()
        {
            Controls.Add(new LabelControl { Name = "welcomeLabel", Location = new System.Drawing.Point(24, 24),
                Text = "欢迎使用 ManageOne " + SystemSettings.Version + "，" + SystemSettings.UserName + "。\n从上方的功能区打开文档、联系人、邮件、客户、日程、财务和工具。" });
            CheckEdit showCheck = new CheckEdit { Name = "showCheck", Location = new System.Drawing.Point(24, 80), Width = 240, Checked = SystemSettings.ShowWelcomeForm };
            showCheck.Properties.Caption = "启动时显示欢迎页";
            // The setting is written on every toggle, so it takes effect even though the form has
            // no OK button.
            showCheck.CheckedChanged += delegate { SystemSettings.ShowWelcomeForm = showCheck.Checked; };
            Controls.Add(showCheck);
            ClientSize = new System.Drawing.Size(520, 300);
            Text = "欢迎";
        }
    }
}
