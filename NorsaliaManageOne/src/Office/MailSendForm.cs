/*
 * Composes a mail from the recipient, subject, body and priority fields. A single recipient is
 * sent directly over SMTP; several recipients are handed to MailSendThreadForm. Recipients are
 * kept as one semicolon-separated string in toEdit: SetMail replaces it and the pick dialogs
 * append to it. Set MailListMode before showing the form, because Load reads it once to decide
 * whether to open a picker.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Norsalia.ManageOne.Office
{
    /// <summary>
    /// 写邮件：收件人、主题、正文和优先级；一个收件人直接发送，多个收件人群发
    /// </summary>
    public class MailSendForm : XtraForm
    {
        private ButtonEdit toEdit;
        private TextEdit subjectEdit;
        private MemoEdit bodyEdit;
        private ImageComboBoxEdit priorityCombo;
        private SimpleButton sendButton;

        /// <summary>
        /// 0 普通邮件，1 给联系人，2 给名单（客户）
        /// </summary>
        public int MailListMode;

        public MailSendForm()
        {
            InitializeComponent();
            // Each item carries a MailPriority value, and sendButton_Click casts EditValue back to
            // that type. The combo must therefore always hold one of these values, which is why
            // Normal is set as the default.
            priorityCombo.Properties.Items.Add(new ImageComboBoxItem("高", MailPriority.High, -1));
            priorityCombo.Properties.Items.Add(new ImageComboBoxItem("普通", MailPriority.Normal, -1));
            priorityCombo.Properties.Items.Add(new ImageComboBoxItem("低", MailPriority.Low, -1));
            priorityCombo.EditValue = MailPriority.Normal;
            bodyEdit.Text = SystemSettings.MailTemplate + Environment.NewLine + SystemSettings.UserSign;
        }

        private void MailSendForm_Load(object sender, EventArgs e)
        {
            // Any value other than 1 or 2 opens no picker.
            if (MailListMode == 1)
                ShowLinkmanMailDialog();
            else if (MailListMode == 2)
                ShowMailListDialog();
        }

        public void SetMail(string address)
        {
            toEdit.Text = address;
        }

        /// <summary>
        /// 从联系人的邮件地址中选收件人
        /// </summary>
        public void ShowLinkmanMailDialog()
        {
            // The condition Email <> '' skips empty addresses, and NULL values also fail that
            // comparison, so only rows with an address are offered.
            PickAddresses("选择联系人", "SELECT Name, Email FROM LinkmanInfo WHERE Email <> '' ORDER BY Id");
        }

        /// <summary>
        /// 从名单（客户的邮件地址）中选收件人
        /// </summary>
        public void ShowMailListDialog()
        {
            PickAddresses("选择名单", "SELECT Name, Email FROM Customers WHERE Email <> '' ORDER BY Id");
        }

        // The checked addresses are added to the recipients.
        private void PickAddresses(string caption, string sql)
        {
            // The dialog is built fresh on every call and disposed by the using block. Closing it
            // any way other than the OK button adds nothing.
            using (Form dialog = new Form { Text = caption, ClientSize = new System.Drawing.Size(300, 320), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                CheckedListBox list = new CheckedListBox { Name = "addressList", Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (DataRow row in AppObjects.AccessDB.GetDataTable(sql, caption).Rows)
                    list.Items.Add(row["Name"] + " <" + row["Email"] + ">");
                SimpleButton ok = new SimpleButton { Name = "okButton", Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                dialog.Controls.Add(list);
                dialog.Controls.Add(ok);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                foreach (string item in list.CheckedItems)
                {
                    // For "张三 <a@b>", LastIndexOf('<') finds the last bracket, and TrimEnd strips
                    // the closing bracket, leaving "a@b". Because the last bracket is used, a '<'
                    // inside the name does no harm.
                    string address = item.Substring(item.LastIndexOf('<') + 1).TrimEnd('>');
                    // Trailing semicolons are trimmed before joining, so a field of "x;" plus the
                    // pick "y" becomes "x;y". An empty field takes the address alone, and
                    // duplicates are not filtered.
                    toEdit.Text = toEdit.Text.Trim() == "" ? address : toEdit.Text.TrimEnd(';') + ";" + address;
                }
            }
        }

        private void toEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ShowLinkmanMailDialog();
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // Empty entries are dropped, so "a;;b;" counts as two recipients.
            string[] addresses = toEdit.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (addresses.Length == 0)
            {
                Tools.ShowError("请填写收件人！");
                return;
            }
            Mail mail = new Mail { From = SystemSettings.MailAddress, Subject = subjectEdit.Text, Body = bodyEdit.Text, Priority = (MailPriority)priorityCombo.EditValue };
            // With several recipients, the raw toEdit text is passed as MailList rather than the
            // split array. This method then returns without a message of its own.
            if (addresses.Length > 1)
            {
                using (MailSendThreadForm thread = new MailSendThreadForm { ThreadMail = mail, MailList = toEdit.Text })
                    thread.ShowDialog();
                return;
            }
            mail.To = addresses[0];
            // int.Parse throws if MailPort is not numeric. SSL is used only when MailSSL is
            // exactly "1".
            if (Tools.SendMail(mail, SystemSettings.MailSmtpServer, SystemSettings.MailUserName, SystemSettings.MailPassword, int.Parse(SystemSettings.MailPort), SystemSettings.MailSSL == "1"))
                Tools.ShowInfo("邮件已发送。");
            else
                Tools.ShowError("邮件发送失败！");
        }

        private void InitializeComponent()
        {
            this.toEdit = new ButtonEdit();
            this.subjectEdit = new TextEdit();
            this.bodyEdit = new MemoEdit();
            this.priorityCombo = new ImageComboBoxEdit();
            this.sendButton = new SimpleButton();
            this.SuspendLayout();
            TableLayoutPanel header = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, Height = 90 };
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            string[] captions = { "收件人", "主题", "优先级" };
            Control[] editors = { this.toEdit, this.subjectEdit, this.priorityCombo };
            for (int i = 0; i < editors.Length; i++)
            {
                header.Controls.Add(new LabelControl { Text = captions[i], Anchor = AnchorStyles.Left });
                editors[i].Dock = DockStyle.Fill;
                header.Controls.Add(editors[i]);
            }
            this.toEdit.Name = "toEdit";
            this.toEdit.Properties.Buttons.Add(new EditorButton());
            this.toEdit.ButtonClick += new ButtonPressedEventHandler(this.toEdit_ButtonClick);
            this.subjectEdit.Name = "subjectEdit";
            this.bodyEdit.Dock = DockStyle.Fill;
            this.bodyEdit.Name = "bodyEdit";
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(this.sendButton);
            this.sendButton.Name = "sendButton";
            this.sendButton.Text = "发送";
            this.sendButton.Click += new EventHandler(this.sendButton_Click);
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.bodyEdit);
            this.Controls.Add(header);
            this.Controls.Add(buttons);
            this.Name = "MailSendForm";
            this.Text = "写邮件";
            this.Load += new EventHandler(this.MailSendForm_Load);
            this.ResumeLayout(false);
        }
    }
}
