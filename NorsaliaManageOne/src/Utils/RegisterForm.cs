/*
 * Lays out the serial field and buttons, with Enter bound to OK and Esc to Cancel. OK sends the
 * trimmed serial to the web service; an unreachable service or a rejected serial shows an error
 * and leaves the dialog open for another try.
 */
namespace Norsalia.ManageOne.Utils
{
    #region Using Directives

    using DevExpress.XtraEditors;

    using System;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// 输入产品序列号注册；序列号由程序网站的 Web 服务验证，验证通过才返回 OK。
    /// </summary>
    public class RegisterForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelSerial;
        private TextEdit textSerial;
        private SimpleButton buttonOK;
        private SimpleButton buttonCancel;

        public RegisterForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (this.components != null)
                    this.components.Dispose();

            base.Dispose(disposing);
        }

        #region Controls
        private void InitializeComponent()
        {
            this.labelSerial = new DevExpress.XtraEditors.LabelControl();
            this.textSerial = new DevExpress.XtraEditors.TextEdit();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textSerial.Properties)).BeginInit();
            this.SuspendLayout();

            this.labelSerial.Location = new System.Drawing.Point(14, 16);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(80, 14);
            this.labelSerial.Text = "产品序列号：";

            this.textSerial.Location = new System.Drawing.Point(100, 13);
            this.textSerial.Name = "textSerial";
            this.textSerial.Size = new System.Drawing.Size(298, 20);
            this.textSerial.TabIndex = 0;

            this.buttonOK.Location = new System.Drawing.Point(227, 50);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(82, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确 定(&O)";
            this.buttonOK.Click += new System.EventHandler(this.OKClickHandler);

            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(316, 50);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(82, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取 消(&C)";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(412, 90);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.textSerial);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注册";
            ((System.ComponentModel.ISupportInitialize)(this.textSerial.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Control Events

        private void OKClickHandler(Object sender, EventArgs e)
        {
            string serial = textSerial.Text.Trim();
            bool accepted;
            try
            {
                // The service object is disposed right after the call, and any exception while
                // creating or calling it is reported with its message.
                using (ManageOneService.ManageOneService service = new ManageOneService.ManageOneService())
                    accepted = service.CheckSnStatus(serial);
            }
            catch (Exception ex)
            {
                Tools.ShowError("无法连接注册服务：" + ex.Message);
                return;
            }

            if (!accepted)
            {
                Tools.ShowError("序列号无效，注册失败。");
                return;
            }

            // The serial is stored only after the service accepts it; an empty one is still sent
            // for checking.
            SystemSettings.RegisterCode = serial;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
