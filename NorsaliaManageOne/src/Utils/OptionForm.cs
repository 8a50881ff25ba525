/*
 * Fills every editor from SystemSettings when constructed and writes them all back only when OK is
 * clicked; Cancel or Esc closes without touching the settings. Both tabs use two-column field
 * panels, so each Field call takes one row.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Norsalia.ManageOne.Utils
{
	/// <summary>
	/// 选项：常规和邮件设置，确定时保存到 SystemSettings
	/// </summary>
	public class OptionForm : XtraForm
	{
		private XtraTabControl tabControl;
		private TextEdit userNameEdit, passwordEdit, mailAddressEdit, smtpEdit, portEdit, mailUserEdit, mailPasswordEdit;
		private CheckEdit welcomeCheck, clipboardCheck, soundCheck, notifyCheck, sslCheck;
		private MemoEdit signEdit;

		public OptionForm()
		{
			tabControl = new XtraTabControl { Name = "tabControl", Dock = DockStyle.Fill };
			// Tab 0 holds general settings and tab 1 mail; SelectedTabIndex lets the caller open
			// on either.
			XtraTabPage general = new XtraTabPage { Text = "常规" }, mail = new XtraTabPage { Text = "邮件" };
			tabControl.TabPages.AddRange(new[] { general, mail });
			TableLayoutPanel g = UiUtils.FieldPanel(general, 2), m = UiUtils.FieldPanel(mail, 2);
			userNameEdit = UiUtils.Field(g, "用户名", new TextEdit { Name = "userNameEdit", Text = SystemSettings.UserName }, 260);
			passwordEdit = UiUtils.Field(g, "锁定密码", new TextEdit { Name = "passwordEdit", Text = SystemSettings.Password }, 260);
			passwordEdit.Properties.PasswordChar = '*';
			// Check boxes get an empty caption cell to keep the caption-editor pairing, and their
			// text goes on the box instead.
			welcomeCheck = UiUtils.Field(g, "", new CheckEdit { Name = "welcomeCheck", Checked = SystemSettings.ShowWelcomeForm }, 260);
			welcomeCheck.Properties.Caption = "启动时显示欢迎页";
			clipboardCheck = UiUtils.Field(g, "", new CheckEdit { Name = "clipboardCheck", Checked = SystemSettings.ClipboardMonitor }, 260);
			clipboardCheck.Properties.Caption = "监视剪贴板";
			soundCheck = UiUtils.Field(g, "", new CheckEdit { Name = "soundCheck", Checked = SystemSettings.PlaySound }, 260);
			soundCheck.Properties.Caption = "提醒时播放声音";
			notifyCheck = UiUtils.Field(g, "", new CheckEdit { Name = "notifyCheck", Checked = SystemSettings.EventNotify }, 260);
			notifyCheck.Properties.Caption = "安排到时提醒";
			mailAddressEdit = UiUtils.Field(m, "邮件地址", new TextEdit { Name = "mailAddressEdit", Text = SystemSettings.MailAddress }, 260);
			smtpEdit = UiUtils.Field(m, "SMTP 服务器", new TextEdit { Name = "smtpEdit", Text = SystemSettings.MailSmtpServer }, 260);
			// The port is kept and saved as plain text, with no number check.
			portEdit = UiUtils.Field(m, "端口", new TextEdit { Name = "portEdit", Text = SystemSettings.MailPort }, 260);
			mailUserEdit = UiUtils.Field(m, "用户名", new TextEdit { Name = "mailUserEdit", Text = SystemSettings.MailUserName }, 260);
			mailPasswordEdit = UiUtils.Field(m, "密码", new TextEdit { Name = "mailPasswordEdit", Text = SystemSettings.MailPassword }, 260);
			mailPasswordEdit.Properties.PasswordChar = '*';
			// SSL is stored as the string "1" or "0"; anything other than "1" shows unchecked.
			sslCheck = UiUtils.Field(m, "", new CheckEdit { Name = "sslCheck", Checked = SystemSettings.MailSSL == "1" }, 260);
			sslCheck.Properties.Caption = "使用 SSL";
			signEdit = UiUtils.Field(m, "签名", new MemoEdit { Name = "signEdit", Text = SystemSettings.UserSign, Height = 50 }, 260);
			SimpleButton okButton = new SimpleButton { Name = "okButton", Text = "确定" };
			okButton.Click += new EventHandler(okButton_Click);
			// Its DialogResult closes the dialog by itself; the OK button has none, so its handler
			// sets DialogResult after saving.
			SimpleButton cancelButton = new SimpleButton { Text = "取消", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			// Right-to-left flow puts Cancel, added first, at the right edge and OK to its left.
			buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
			Controls.Add(tabControl);
			Controls.Add(buttons);
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new System.Drawing.Size(420, 330);
			// The chained assignment sets all three properties to false.
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "选项";
		}

		public int SelectedTabIndex
		{
			get { return tabControl.SelectedTabPageIndex; }
			set { tabControl.SelectedTabPageIndex = value; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Every setting is written whether changed or not, and texts are saved as typed,
			// untrimmed.
			SystemSettings.UserName = userNameEdit.Text;
			SystemSettings.Password = passwordEdit.Text;
			SystemSettings.ShowWelcomeForm = welcomeCheck.Checked;
			SystemSettings.ClipboardMonitor = clipboardCheck.Checked;
			SystemSettings.PlaySound = soundCheck.Checked;
			SystemSettings.EventNotify = notifyCheck.Checked;
			SystemSettings.MailAddress = mailAddressEdit.Text;
			SystemSettings.MailSmtpServer = smtpEdit.Text;
			SystemSettings.MailPort = portEdit.Text;
			SystemSettings.MailUserName = mailUserEdit.Text;
			SystemSettings.MailPassword = mailPasswordEdit.Text;
			SystemSettings.MailSSL = sslCheck.Checked ? "1" : "0";
			SystemSettings.UserSign = signEdit.Text;
			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}
	}
}
