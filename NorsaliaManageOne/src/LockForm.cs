/*
 * Builds a small modal unlock dialog entirely in code, with a masked password box, an unlock
 * button and an exit button. The dialog closes with OK only when the typed text equals
 * SystemSettings.Password; the exit button closes it with Cancel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 锁定：只有设置中的密码才能解锁（确定）
    /// </summary>
    public class LockForm : XtraForm
    {
        public LockForm()
        {
            TextEdit passwordEdit = new TextEdit { Name = "passwordEdit", Location = new System.Drawing.Point(80, 14), Width = 180 };
            passwordEdit.Properties.PasswordChar = '*';
            SimpleButton okButton = new SimpleButton { Name = "okButton", Text = "解锁", Location = new System.Drawing.Point(104, 48) };
            // The comparison is an exact, case-sensitive string match. A wrong entry shows an
            // error and leaves the dialog open, so the user can try again.
            okButton.Click += delegate
            {
                if (passwordEdit.Text == SystemSettings.Password)
                    DialogResult = DialogResult.OK;
                else
                    Tools.ShowError("密码错误！");
            };
            // Giving the button a DialogResult makes a click close the modal dialog with Cancel,
            // with no handler needed.
            SimpleButton exitButton = new SimpleButton { Name = "exitButton", Text = "退出", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(185, 48) };
            Controls.AddRange(new Control[] { new LabelControl { Text = "密码", Location = new System.Drawing.Point(24, 17) }, passwordEdit, okButton, exitButton });
            // Pressing Enter runs the same password check as clicking the unlock button.
            AcceptButton = okButton;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ManageOne 已锁定";
            ClientSize = new System.Drawing.Size(280, 84);
        }
    }
}
