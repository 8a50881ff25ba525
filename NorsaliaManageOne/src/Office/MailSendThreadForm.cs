/*
 * Sends one mail to each address in a semicolon-separated list on a background thread while a
 * small dialog shows progress. The caller sets ThreadMail and MailList before the form loads. Load
 * builds a MailSendJob, subscribes to its MailSent event and runs Start on a new thread. Each
 * MailSent call is marshalled back to the window's thread to move the progress bar and count
 * failures. Closing before the completion text appears asks for confirmation, then stops the job
 * and aborts the thread.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Threading;

namespace Norsalia.ManageOne.Office {
    /// <summary>
    /// 邮件群发线程窗口
    /// </summary>
    public class MailSendThreadForm : XtraForm {
        private System.ComponentModel.IContainer components = null;
        private LabelControl labelInfo;
        private MailSendJob MailSenderJob;
        public string MailList = "";
        private PictureEdit pictureAnimation;
        private PictureEdit pictureMail;
        private ProgressBarControl progressBar;
        private Thread SendThread;
        public Mail ThreadMail;
        // The mails the server refused.
        private int failed;

        /// <summary>
        /// 构造方法
        /// </summary>
        public MailSendThreadForm() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 邮件群发线程委托
        /// </summary>
        /// <param name="count">发送对象总数</param>
        /// <param name="number">当前发送序号</param>
        /// <param name="succeed">发送是否成功</param>
        /// <returns></returns>
        private delegate void dlgMailSendThread(int count, int number, bool succeed);

        /// <summary>
        /// 邮件群发线程
        /// </summary>
        /// <param name="count"></param>
        /// <param name="number"></param>
        /// <param name="succeed"></param>
        private void MailSendThread(int count, int number, bool succeed) {
            // MailSent is raised on the sending thread, so the call is re-issued through Invoke
            // onto the window's thread before any control is touched.
            if (InvokeRequired) {
                this.Invoke(new dlgMailSendThread(MailSendThread), new object[] { count, number, succeed });
                return;
            }

            progressBar.Properties.Maximum = count;
            progressBar.EditValue = number;
            // Counted before the completion check so the last mail's failure is included: with
            // three addresses where the third fails, the final call (3, 3, false) raises failed to
            // 1 and the title shows it.
            if (!succeed) failed++;
            // number reaches count only on the last mail: calls (3,1) and (3,2) update the label,
            // and (3,3) finishes.
            if (count != number) {
                labelInfo.Text = "邮件发送: " + count + ",  当前发送: " + number;
                return;
            }

            labelInfo.Text = "邮件群发完成！";
            Text = "邮件群发 (失败: " + failed + ")";
            pictureAnimation.StopAnimation();
        }


        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MailSendThreadForm_FormClosing(object sender, FormClosingEventArgs e) {
            // The label text doubles as the completion flag, so it must match the string set in
            // MailSendThread exactly, or every close would ask for confirmation.
            if (labelInfo.Text == "邮件群发完成！") return;

            bool flag = Tools.ShowConfirm("确定终止邮件群发吗？");
            if (!flag) {
                e.Cancel = true;
                return;
            }

            // Null when Load closed the form early, before any job was built.
            if (SendThread == null) return;

            MailSenderJob.Stop();
            SendThread.Abort();
        }

        /// <summary>
        /// 窗口装入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MailSendThreadForm_Load(object sender, EventArgs e) {
            // Both inputs must be set by the caller before the form is shown.
            if (ThreadMail == null || MailList == "") {
                Tools.ShowError("逻辑错误，邮件群发失败！");
                Close();
                return;
            }

            labelInfo.Text = "邮件发送中, 请稍候...";
            progressBar.Properties.Minimum = 0;
            progressBar.EditValue = 0;
            MailSenderJob = new MailSendJob(ThreadMail, MailList);
            MailSenderJob.MailSent += new MailSendJob.MailSentEventHandler(MailSendThread);

            // An address list that yields no entries makes Start return without raising MailSent,
            // so the label keeps its sending text.
            SendThread = new Thread(new ThreadStart(MailSenderJob.Start));
            SendThread.Start();
        }

        /// <summary>
        /// 窗口布局
        /// </summary>
        private void InitializeComponent() {
            this.pictureAnimation = new DevExpress.XtraEditors.PictureEdit();
            this.labelInfo = new DevExpress.XtraEditors.LabelControl();
            this.pictureMail = new DevExpress.XtraEditors.PictureEdit();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnimation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureAnimation
            // 
            this.pictureAnimation.EditValue = global::com.norsalia.Properties.Resources.p11;
            this.pictureAnimation.Location = new System.Drawing.Point(233, 19);
            this.pictureAnimation.Name = "pictureAnimation";
            this.pictureAnimation.Properties.AllowFocused = false;
            this.pictureAnimation.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureAnimation.Properties.Appearance.Options.UseBackColor = true;
            this.pictureAnimation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureAnimation.Size = new System.Drawing.Size(166, 17);
            this.pictureAnimation.TabIndex = 4;
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(72, 19);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(84, 14);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "邮件群发";
            // 
            // pictureMail
            // 
            this.pictureMail.EditValue = global::com.norsalia.Properties.Resources.p1;
            this.pictureMail.Location = new System.Drawing.Point(9, 13);
            this.pictureMail.Name = "pictureMail";
            this.pictureMail.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureMail.Properties.Appearance.Options.UseBackColor = true;
            this.pictureMail.Size = new System.Drawing.Size(56, 52);
            this.pictureMail.TabIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(70, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(327, 19);
            this.progressBar.TabIndex = 7;
            // 
            // MailSendThreadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 84);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.pictureMail);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.pictureAnimation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailSendThreadForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "邮件群发";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MailSendThreadForm_FormClosing);
            this.Load += new System.EventHandler(this.MailSendThreadForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureAnimation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 邮件群发任务
        /// </summary>
        public class MailSendJob {
            /// <summary>
            /// Written by Stop on the window's thread and read by Start on the sending thread.
            /// </summary>
            private bool stopped;
            private int total;
            private Mail mail;
            private string[] addresses;
            private int port;

            /// <summary>
            /// 邮件发送事件委托
            /// </summary>
            /// <param name="count">发送对象总数</param>
            /// <param name="number">当前发送序号</param>
            /// <param name="succeed">发送是否成功</param>
            public delegate void MailSentEventHandler(int count, int number, bool succeed);

            /// <summary>
            /// 每发送一封邮件后触发
            /// </summary>
            public event MailSentEventHandler MailSent;

            /// <summary>
            /// 构造方法
            /// </summary>
            /// <param name="mail">待发送邮件</param>
            /// <param name="mailList">以分号分隔的收件地址</param>
            public MailSendJob(Mail mail, string mailList) {
                this.mail = mail;
                // Empty entries are dropped: "a;;b;" gives two addresses.
                addresses = mailList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                total = addresses.Length;
                // The port is read here, on the window's thread, so a bad setting fails before sending starts.
                port = int.Parse(SystemSettings.MailPort);
            }

            /// <summary>
            /// 开始发送
            /// </summary>
            public void Start() {
                for (int i = 0; i < total; i++) {
                    if (stopped) return;

                    // The same Mail object is reused for every address, so To is overwritten on
                    // each pass.
                    mail.RecipientName = "";
                    mail.To = addresses[i];
                    // SSL counts as enabled only when the setting is exactly "1". The returned
                    // flag is passed on as succeed.
                    bool succeed = Tools.SendMail(mail, SystemSettings.MailSmtpServer, SystemSettings.MailUserName, SystemSettings.MailPassword, port, SystemSettings.MailSSL == "1");
                    if (MailSent != null) MailSent(total, i + 1, succeed);
                }
            }

            /// <summary>
            /// 停止发送
            /// </summary>
            public void Stop() {
                stopped = true;
            }
        }
    }
}
