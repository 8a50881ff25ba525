using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Norsalia.ManageOne
{
    public partial class SchedulerAppointmentEditForm
    {
        #region private variables
        private DevExpress.XtraScheduler.Appointment apt;
        private DevExpress.XtraScheduler.UI.AppointmentLabelEdit labelEdit;
        private DevExpress.XtraScheduler.UI.AppointmentStatusEdit statusEdit;
        private DevExpress.XtraEditors.CheckEdit allDayEdit;
        private DevExpress.XtraEditors.CheckEdit reminderEdit;
        private DevExpress.XtraEditors.DateEdit dateStartEdit;
        private DevExpress.XtraEditors.DateEdit dateEndEdit;
        private int suspendUpdate;
        private DevExpress.XtraEditors.LabelControl captionLabel;
        private DevExpress.XtraEditors.LabelControl startDateLabel;
        private DevExpress.XtraEditors.LabelControl endDateLabel;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraEditors.LabelControl untilLabel;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.LabelControl chineseDayLabel;
        private DevExpress.XtraEditors.LabelControl noticeTitleLabel;
        private DevExpress.XtraEditors.LabelControl noticeLabel;
        private DevExpress.XtraEditors.MemoEdit descriptionEdit;
        private System.Windows.Forms.PictureBox alertPictureBox;
        private DevExpress.XtraScheduler.SchedulerControl control;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton openButton;
        private DevExpress.XtraEditors.TextEdit captionEdit;
        private DevExpress.XtraEditors.TimeEdit timeStartEdit;
        private DevExpress.XtraEditors.TimeEdit timeEndEdit;
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerAppointmentEditForm));
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.captionEdit = new DevExpress.XtraEditors.TextEdit();
            this.startDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateStartEdit = new DevExpress.XtraEditors.DateEdit();
            this.timeStartEdit = new DevExpress.XtraEditors.TimeEdit();
            this.endDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateEndEdit = new DevExpress.XtraEditors.DateEdit();
            this.timeEndEdit = new DevExpress.XtraEditors.TimeEdit();
            this.allDayEdit = new DevExpress.XtraEditors.CheckEdit();
            this.statusEdit = new DevExpress.XtraScheduler.UI.AppointmentStatusEdit();
            this.labelEdit = new DevExpress.XtraScheduler.UI.AppointmentLabelEdit();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.untilLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.reminderEdit = new DevExpress.XtraEditors.CheckEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.chineseDayLabel = new DevExpress.XtraEditors.LabelControl();
            this.openButton = new DevExpress.XtraEditors.SimpleButton();
            this.alertPictureBox = new System.Windows.Forms.PictureBox();
            this.noticeTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.noticeLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStartEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStartEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeStartEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEndEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEndEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEndEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allDayEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reminderEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // captionLabel
            // 
            this.captionLabel.Location = new System.Drawing.Point(12, 104);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(24, 13);
            this.captionLabel.TabIndex = 4;
            this.captionLabel.Text = "地点:";
            // 
            // captionEdit
            // 
            this.captionEdit.Location = new System.Drawing.Point(66, 101);
            this.captionEdit.Name = "captionEdit";
            this.captionEdit.Size = new System.Drawing.Size(290, 20);
            this.captionEdit.TabIndex = 5;
            // 
            // startDateLabel
            // 
            this.startDateLabel.Location = new System.Drawing.Point(12, 130);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(48, 13);
            this.startDateLabel.TabIndex = 6;
            this.startDateLabel.Text = "开始日期:";
            // 
            // dateStartEdit
            // 
            this.dateStartEdit.EditValue = null;
            this.dateStartEdit.Location = new System.Drawing.Point(66, 127);
            this.dateStartEdit.Name = "dateStartEdit";
            this.dateStartEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateStartEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateStartEdit.Size = new System.Drawing.Size(122, 20);
            this.dateStartEdit.TabIndex = 7;
            this.dateStartEdit.EditValueChanged += new System.EventHandler(this.dateStartEdit_EditValueChanged);
            // 
            // timeStartEdit
            // 
            this.timeStartEdit.EditValue = new System.DateTime(2007, 12, 18, 0, 0, 0, 0);
            this.timeStartEdit.Location = new System.Drawing.Point(194, 127);
            this.timeStartEdit.Name = "timeStartEdit";
            this.timeStartEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeStartEdit.Properties.ValidateOnEnterKey = true;
            this.timeStartEdit.Size = new System.Drawing.Size(112, 20);
            this.timeStartEdit.TabIndex = 8;
            this.timeStartEdit.EditValueChanged += new System.EventHandler(this.timeStartEdit_EditValueChanged);
            // 
            // endDateLabel
            // 
            this.endDateLabel.Location = new System.Drawing.Point(12, 156);
            this.endDateLabel.Name = "endDateLabel";
            this.endDateLabel.Size = new System.Drawing.Size(48, 13);
            this.endDateLabel.TabIndex = 9;
            this.endDateLabel.Text = "结束日期:";
            // 
            // dateEndEdit
            // 
            this.dateEndEdit.EditValue = null;
            this.dateEndEdit.Location = new System.Drawing.Point(66, 153);
            this.dateEndEdit.Name = "dateEndEdit";
            this.dateEndEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEndEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEndEdit.Size = new System.Drawing.Size(122, 20);
            this.dateEndEdit.TabIndex = 10;
            this.dateEndEdit.EditValueChanged += new System.EventHandler(this.dateEndEdit_EditValueChanged);
            // 
            // timeEndEdit
            // 
            this.timeEndEdit.EditValue = new System.DateTime(2007, 12, 18, 0, 0, 0, 0);
            this.timeEndEdit.Location = new System.Drawing.Point(194, 153);
            this.timeEndEdit.Name = "timeEndEdit";
            this.timeEndEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEndEdit.Size = new System.Drawing.Size(111, 20);
            this.timeEndEdit.TabIndex = 11;
            this.timeEndEdit.EditValueChanged += new System.EventHandler(this.timeEndEdit_EditValueChanged);
            // 
            // allDayEdit
            // 
            this.allDayEdit.Location = new System.Drawing.Point(192, 180);
            this.allDayEdit.Name = "allDayEdit";
            this.allDayEdit.Properties.Caption = "全天活动";
            this.allDayEdit.Size = new System.Drawing.Size(88, 19);
            this.allDayEdit.TabIndex = 14;
            this.allDayEdit.CheckedChanged += new System.EventHandler(this.allDayEdit_CheckedChanged);
            // 
            // statusEdit
            // 
            this.statusEdit.Location = new System.Drawing.Point(66, 179);
            this.statusEdit.Name = "statusDropDownEdit";
            this.statusEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statusEdit.Size = new System.Drawing.Size(122, 20);
            this.statusEdit.TabIndex = 13;
            // 
            // labelEdit
            // 
            this.labelEdit.Location = new System.Drawing.Point(66, 205);
            this.labelEdit.Name = "seassionDropDownEdit";
            this.labelEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.labelEdit.Size = new System.Drawing.Size(122, 20);
            this.labelEdit.TabIndex = 16;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 182);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(24, 13);
            this.statusLabel.TabIndex = 12;
            this.statusLabel.Text = "状态:";
            // 
            // untilLabel
            // 
            this.untilLabel.Location = new System.Drawing.Point(12, 208);
            this.untilLabel.Name = "untilLabel";
            this.untilLabel.Size = new System.Drawing.Size(24, 13);
            this.untilLabel.TabIndex = 15;
            this.untilLabel.Text = "直到:";
            // 
            // descriptionEdit
            // 
            this.descriptionEdit.Location = new System.Drawing.Point(66, 231);
            this.descriptionEdit.Name = "descriptionEdit";
            this.descriptionEdit.Size = new System.Drawing.Size(290, 116);
            this.descriptionEdit.TabIndex = 19;
            // 
            // reminderEdit
            // 
            this.reminderEdit.Location = new System.Drawing.Point(192, 206);
            this.reminderEdit.Name = "reminderEdit";
            this.reminderEdit.Properties.Caption = "会议提醒";
            this.reminderEdit.Size = new System.Drawing.Size(77, 19);
            this.reminderEdit.TabIndex = 17;
            this.reminderEdit.CheckedChanged += new System.EventHandler(this.reminderEdit_CheckedChanged);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(12, 233);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(24, 13);
            this.descriptionLabel.TabIndex = 18;
            this.descriptionLabel.Text = "说明:";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(200, 353);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 21;
            this.okButton.Text = "确定";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(281, 353);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 22;
            this.cancelButton.Text = "取消";
            // 
            // chineseDayLabel
            // 
            this.chineseDayLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.chineseDayLabel.Location = new System.Drawing.Point(12, 62);
            this.chineseDayLabel.Name = "chineseDayLabel";
            this.chineseDayLabel.Size = new System.Drawing.Size(344, 13);
            this.chineseDayLabel.TabIndex = 3;
            this.chineseDayLabel.Text = "";
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(66, 353);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(102, 23);
            this.openButton.TabIndex = 20;
            this.openButton.Text = "历史记录...";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // alertPictureBox
            // 
            this.alertPictureBox.Image = global::com.norsalia.Properties.Resources.alert;
            this.alertPictureBox.Location = new System.Drawing.Point(12, 8);
            this.alertPictureBox.Name = "alertPictureBox";
            this.alertPictureBox.Size = new System.Drawing.Size(48, 48);
            this.alertPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.alertPictureBox.TabIndex = 18;
            this.alertPictureBox.TabStop = false;
            // 
            // noticeTitleLabel
            // 
            this.noticeTitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.noticeTitleLabel.Appearance.Options.UseFont = true;
            this.noticeTitleLabel.Location = new System.Drawing.Point(66, 8);
            this.noticeTitleLabel.Name = "noticeTitleLabel";
            this.noticeTitleLabel.Size = new System.Drawing.Size(52, 13);
            this.noticeTitleLabel.TabIndex = 0;
            this.noticeTitleLabel.Text = "请注意";
            this.noticeTitleLabel.Click += new System.EventHandler(this.noticeTitleLabel_Click);
            // 
            // noticeLabel
            // 
            this.noticeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.noticeLabel.Location = new System.Drawing.Point(66, 27);
            this.noticeLabel.Name = "noticeLabel";
            this.noticeLabel.Size = new System.Drawing.Size(280, 26);
            this.noticeLabel.TabIndex = 1;
            this.noticeLabel.Text = "安排并不会通知任何人，如果需要请通知会议主持人或受邀约人.";
            // 
            // SchedulerAppointmentEditForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(371, 388);
            this.Controls.Add(this.noticeLabel);
            this.Controls.Add(this.noticeTitleLabel);
            this.Controls.Add(this.alertPictureBox);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.chineseDayLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.descriptionEdit);
            this.Controls.Add(this.statusEdit);
            this.Controls.Add(this.labelEdit);
            this.Controls.Add(this.reminderEdit);
            this.Controls.Add(this.allDayEdit);
            this.Controls.Add(this.timeEndEdit);
            this.Controls.Add(this.timeStartEdit);
            this.Controls.Add(this.dateEndEdit);
            this.Controls.Add(this.dateStartEdit);
            this.Controls.Add(this.captionEdit);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.untilLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.endDateLabel);
            this.Controls.Add(this.startDateLabel);
            this.Controls.Add(this.captionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchedulerAppointmentEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "明\xA0细";
            this.Load += new System.EventHandler(this.SchedulerAppointmentEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStartEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStartEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeStartEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEndEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEndEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEndEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allDayEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reminderEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
