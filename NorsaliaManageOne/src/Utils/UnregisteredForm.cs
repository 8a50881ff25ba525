/*
 * Shows a trial-use dialog that counts launches and decides whether the caller may continue. On
 * load it decrypts the stored use count, adds one, writes it back encrypted and puts the remaining
 * count into the message. Once no uses remain, the continue button becomes an exit button. Closing
 * gives OK only through continue while uses remain, or through a successful registration dialog;
 * every other way out becomes Abort.
 */
namespace Norsalia.ManageOne.Utils
{
    #region Using Directives

    using DevExpress.XtraEditors;

    using com.norsalia.Properties;

    using System;
    using System.Windows.Forms;

    #endregion

    public class UnregisteredForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelTitle;
        private LabelControl labelProtectionText;
        private LabelControl labelTimeRegister;
        private PictureEdit pictureTip;
        private SimpleButton buttonOK;
        private SimpleButton buttonRegister;

        public UnregisteredForm(){
               
            #region Initialization
            
            InitializeComponent();
            
            #endregion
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
            #region Controls Initialization

            this.pictureTip = new DevExpress.XtraEditors.PictureEdit();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelProtectionText = new DevExpress.XtraEditors.LabelControl();
            this.labelTimeRegister = new DevExpress.XtraEditors.LabelControl();
            this.buttonRegister = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTip.Properties)).BeginInit();
            this.SuspendLayout();

            #endregion

            #region pictureTip

            this.pictureTip.EditValue = Resources.wait;
            this.pictureTip.Location = new System.Drawing.Point(14, 13);
            this.pictureTip.Name = "pictureTip";
            this.pictureTip.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureTip.Properties.Appearance.Options.UseBackColor = true;
            this.pictureTip.Size = new System.Drawing.Size(75, 69);
            this.pictureTip.TabIndex = 1;
            
            #endregion

            #region labelTitle

            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(96, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(106, 13);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "labelControl1";
            
            #endregion

            #region labelProtectionText

            this.labelProtectionText.Location = new System.Drawing.Point(96, 68);
            this.labelProtectionText.Name = "labelProtectionText";
            this.labelProtectionText.Size = new System.Drawing.Size(232, 14);
            this.labelProtectionText.TabIndex = 3;
            this.labelProtectionText.Text = "未注册，您还可以试用{0}次。";
            
            #endregion

            #region labelTimeRegister

            this.labelTimeRegister.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelTimeRegister.Location = new System.Drawing.Point(96, 33);
            this.labelTimeRegister.Name = "labelTimeRegister";
            this.labelTimeRegister.Size = new System.Drawing.Size(302, 28);
            this.labelTimeRegister.TabIndex = 2;
            this.labelTimeRegister.Text = "您尚未输入产品序列号，请与本公司联系购买正版产品及注册码。";
            
            #endregion

            #region buttonRegister

            this.buttonRegister.Location = new System.Drawing.Point(227, 100);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(82, 25);
            this.buttonRegister.TabIndex = 0;
            this.buttonRegister.Text = "注 册(&R)..";
            this.buttonRegister.Click += new System.EventHandler(this.RegisterClickHandler);
            
            #endregion

            #region buttonOK

            this.buttonOK.Location = new System.Drawing.Point(316, 100);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(82, 25);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "继 续(&C)..";
            this.buttonOK.Click += new System.EventHandler(this.OKClickHandler);
            
            #endregion

            #region UnregisteredForm

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 194);
            this.Controls.Add(this.labelProtectionText);
            this.Controls.Add(this.labelTimeRegister);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureTip);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnregisteredForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UnregisteredForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckRegisterCode);
            this.Load += new System.EventHandler(this.RetailEnableLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureTip.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
            #endregion
        }
        
        #endregion

        #region Control Events

        private void OKClickHandler(Object sender, EventArgs e)
        {
            // The button text is the only record of whether the uses ran out, so this string must
            // exactly match the exit label set in RetailEnableLoad.
            if (buttonOK.Text != "退 出(&X)")
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Abort;

            Close();
        }

        private void RegisterClickHandler(Object sender, EventArgs e)
        {
            // Register member
            var form = new RegisterForm();
            DialogResult result = form.ShowDialog();
            form.Dispose();

            // A cancelled registration leaves this dialog open, so the user can still continue or
            // exit.
            if (result != DialogResult.OK)
                return;
                
            // Continue
            DialogResult = DialogResult.OK;
            Close();
        }
        
        private void CheckRegisterCode(Object sender, FormClosingEventArgs e)
        {
            // Any close not already marked OK, such as one from the title-bar button, is reported
            // to the caller as Abort.
            if (DialogResult != DialogResult.OK)
            {
                DialogResult = DialogResult.Abort;
            }
        }

        private void RetailEnableLoad(Object sender, EventArgs e)
        {
            int rewindTimes, remainTimes;
            if (SystemSettings.EvaluationTimes == "")
            {
                labelProtectionText.Text = string.Format(labelProtectionText.Text, "0");
                buttonOK.Text = "退 出(&X)";
                return;
            }

            // Substring(6) skips the six-character "rewind" prefix written back below. For
            // example, a stored 41 gives rewindTimes 42 and, below, 58 uses remaining.
            rewindTimes = int.Parse(Norsalia.Utils.CryptoHelper.DesDecrypt(SystemSettings.EvaluationTimes, Tools.GetPublicKey()).Substring(6)) + 1;

            if (rewindTimes <= 100)
            {
                remainTimes = 100 - rewindTimes;
            }
            else
            {
                // Clamping keeps the stored count at 100, so it stops growing once the limit is
                // reached.
                rewindTimes = 100;
                remainTimes = 0;
            }
            labelProtectionText.Text = string.Format(labelProtectionText.Text, remainTimes);

            SystemSettings.EvaluationTimes = Norsalia.Utils.CryptoHelper.DesEncrypt(string.Concat("rewind", rewindTimes), Tools.GetPublicKey());

            if (remainTimes <= 0)
                buttonOK.Text = "退 出(&X)";
        }

        #endregion
    }
}
