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
			XtraTabPage general = new XtraTabPage { Text = "常规" }, mail = new XtraTabPage { Text = "邮件" };
			tabControl.TabPages.AddRange(new[] { general, mail });
			TableLayoutPanel g = Panel(general), m = Panel(mail);
			userNameEdit = Field(g, "用户名", new TextEdit { Name = "userNameEdit", Text = SystemSettings.UserName });
			passwordEdit = Field(g, "锁定密码", new TextEdit { Name = "passwordEdit", Text = SystemSettings.Password });
			passwordEdit.Properties.PasswordChar = '*';
			welcomeCheck = Field(g, "", new CheckEdit { Name = "welcomeCheck", Checked = SystemSettings.ShowWelcomeForm });
			welcomeCheck.Properties.Caption = "启动时显示欢迎页";
			clipboardCheck = Field(g, "", new CheckEdit { Name = "clipboardCheck", Checked = SystemSettings.ClipboardMonitor });
			clipboardCheck.Properties.Caption = "监视剪贴板";
			soundCheck = Field(g, "", new CheckEdit { Name = "soundCheck", Checked = SystemSettings.PlaySound });
			soundCheck.Properties.Caption = "提醒时播放声音";
			notifyCheck = Field(g, "", new CheckEdit { Name = "notifyCheck", Checked = SystemSettings.EventNotify });
			notifyCheck.Properties.Caption = "安排到时提醒";
			mailAddressEdit = Field(m, "邮件地址", new TextEdit { Name = "mailAddressEdit", Text = SystemSettings.MailAddress });
			smtpEdit = Field(m, "SMTP 服务器", new TextEdit { Name = "smtpEdit", Text = SystemSettings.MailSmtpServer });
			portEdit = Field(m, "端口", new TextEdit { Name = "portEdit", Text = SystemSettings.MailPort });
			mailUserEdit = Field(m, "用户名", new TextEdit { Name = "mailUserEdit", Text = SystemSettings.MailUserName });
			mailPasswordEdit = Field(m, "密码", new TextEdit { Name = "mailPasswordEdit", Text = SystemSettings.MailPassword });
			mailPasswordEdit.Properties.PasswordChar = '*';
			sslCheck = Field(m, "", new CheckEdit { Name = "sslCheck", Checked = SystemSettings.MailSSL == "1" });
			sslCheck.Properties.Caption = "使用 SSL";
			signEdit = Field(m, "签名", new MemoEdit { Name = "signEdit", Text = SystemSettings.UserSign, Height = 50 });
			SimpleButton okButton = new SimpleButton { Name = "okButton", Text = "确定" };
			okButton.Click += new EventHandler(okButton_Click);
			SimpleButton cancelButton = new SimpleButton { Text = "取消", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
			Controls.Add(tabControl);
			Controls.Add(buttons);
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new System.Drawing.Size(420, 330);
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "选项";
		}

		public int SelectedTabIndex
		{
			get { return tabControl.SelectedTabPageIndex; }
			set { tabControl.SelectedTabPageIndex = value; }
		}

		private static TableLayoutPanel Panel(Control page)
		{
			TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
			page.Controls.Add(panel);
			return panel;
		}

		private static T Field<T>(TableLayoutPanel panel, string caption, T editor) where T : Control
		{
			panel.Controls.Add(new LabelControl { Text = caption, Anchor = AnchorStyles.Left });
			editor.Width = 260;
			panel.Controls.Add(editor);
			return editor;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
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
			DialogResult = DialogResult.OK;
		}
	}
}
