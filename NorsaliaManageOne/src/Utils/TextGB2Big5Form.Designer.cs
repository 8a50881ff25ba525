using ManageOne.Runtime;

namespace Norsalia.ManageOne.Utils
{
    partial class TextGB2Big5Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnToBig5 = new DevExpress.XtraEditors.SimpleButton();
            this.btnToGB = new DevExpress.XtraEditors.SimpleButton();
            this.txtSource = new DevExpress.XtraEditors.MemoEdit();
            this.txtTarget = new DevExpress.XtraEditors.MemoEdit();
            this.lblTarget = new DevExpress.XtraEditors.LabelControl();
            this.chkLocalConvert = new DevExpress.XtraEditors.CheckEdit();
            this.lblSource = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocalConvert.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(12, 34);
            this.txtSource.Name = StringTable.Get(117458);
            this.txtSource.Size = new System.Drawing.Size(220, 238);
            this.txtSource.TabIndex = 1;
            // 
            // btnToBig5
            // 
            this.btnToBig5.Location = new System.Drawing.Point(238, 105);
            this.btnToBig5.Name = StringTable.Get(117480);
            this.btnToBig5.Size = new System.Drawing.Size(75, 23);
            this.btnToBig5.TabIndex = 3;
            this.btnToBig5.Text = StringTable.Get(117504);
            this.btnToBig5.Click += new System.EventHandler(this.btnToBig5_Click);
            // 
            // btnToGB
            // 
            this.btnToGB.Location = new System.Drawing.Point(238, 134);
            this.btnToGB.Name = StringTable.Get(117518);
            this.btnToGB.Size = new System.Drawing.Size(75, 23);
            this.btnToGB.TabIndex = 4;
            this.btnToGB.Text = StringTable.Get(117542);
            this.btnToGB.Click += new System.EventHandler(this.btnToGB_Click);
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new System.Drawing.Point(319, 36);
            this.txtTarget.Name = StringTable.Get(117556);
            this.txtTarget.Size = new System.Drawing.Size(220, 236);
            this.txtTarget.TabIndex = 6;
            // 
            // chkLocalConvert
            // 
            this.chkLocalConvert.Location = new System.Drawing.Point(243, 34);
            this.chkLocalConvert.Name = StringTable.Get(117574);
            this.chkLocalConvert.Properties.Caption = StringTable.Get(117592);
            this.chkLocalConvert.Size = new System.Drawing.Size(64, 19);
            this.chkLocalConvert.TabIndex = 2;
            // 
            // lblSource
            // 
            this.lblSource.Location = new System.Drawing.Point(13, 14);
            this.lblSource.Name = StringTable.Get(117602);
            this.lblSource.Size = new System.Drawing.Size(164, 13);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = StringTable.Get(117632);
            // 
            // lblTarget
            // 
            this.lblTarget.Location = new System.Drawing.Point(319, 14);
            this.lblTarget.Name = StringTable.Get(117666);
            this.lblTarget.Size = new System.Drawing.Size(188, 13);
            this.lblTarget.TabIndex = 5;
            this.lblTarget.Text = StringTable.Get(117696);
            // 
            // TextGB2Big5Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 287);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.chkLocalConvert);
            this.Controls.Add(this.btnToGB);
            this.Controls.Add(this.btnToBig5);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.txtSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Get(117734);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.Get(117768);
            this.Load += new System.EventHandler(this.TextGB2Big5Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocalConvert.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton btnToBig5;
        private DevExpress.XtraEditors.SimpleButton btnToGB;
        private DevExpress.XtraEditors.MemoEdit txtSource;
        private DevExpress.XtraEditors.MemoEdit txtTarget;
        private DevExpress.XtraEditors.LabelControl lblTarget;
        private DevExpress.XtraEditors.CheckEdit chkLocalConvert;
        private DevExpress.XtraEditors.LabelControl lblSource;
    }
}
