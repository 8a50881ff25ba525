using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.Utils
{
    partial class TipForm
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        private DataNavigator dataNavigator;
        private DevExpress.Utils.ImageCollection imageCollection;
        private LabelControl labelTip;
        private LabelControl labelTitle;
        private DevExpress.XtraEditors.MemoEdit memoText;
        private System.ComponentModel.IContainer container;
        private PictureBox pictureTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (container != null))
                container.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.container = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipForm));
            this.memoText = new DevExpress.XtraEditors.MemoEdit();
            this.dataNavigator = new DevExpress.XtraEditors.DataNavigator();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.container);
            this.labelTip = new DevExpress.XtraEditors.LabelControl();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureTip = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.memoText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTip)).BeginInit();
            this.SuspendLayout();
            // 
            // memoText
            // 
            this.memoText.Enabled = false;
            this.memoText.Location = new System.Drawing.Point(14, 101);
            this.memoText.Name = "memoText";
            this.memoText.Size = new System.Drawing.Size(384, 190);
            this.memoText.TabIndex = 3;
            // 
            // dataNavigator
            // 
            this.dataNavigator.Buttons.Append.Hint = "Add";
            this.dataNavigator.Buttons.CancelEdit.Hint = "Cancel";
            this.dataNavigator.Buttons.CancelEdit.Visible = false;
            this.dataNavigator.Buttons.EndEdit.Hint = "Save";
            this.dataNavigator.Buttons.EndEdit.Visible = false;
            this.dataNavigator.Buttons.First.Hint = "First";
            this.dataNavigator.Buttons.Last.Hint = "Last";
            this.dataNavigator.Buttons.Next.Hint = "Next";
            this.dataNavigator.Buttons.NextPage.Visible = false;
            this.dataNavigator.Buttons.Prev.Hint = "Previous";
            this.dataNavigator.Buttons.PrevPage.Visible = false;
            this.dataNavigator.Buttons.Remove.Hint = "Delete";
            this.dataNavigator.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
                new DevExpress.XtraEditors.NavigatorCustomButton(6, 0, true, true, "", "")});
            this.dataNavigator.Location = new System.Drawing.Point(14, 71);
            this.dataNavigator.Name = "dataNavigator";
            this.dataNavigator.Size = new System.Drawing.Size(384, 24);
            this.dataNavigator.TabIndex = 2;
            this.dataNavigator.Text = "dataNavigator";
            this.dataNavigator.TextStringFormat = "{0} / {1}";
            this.dataNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.dataNavigator_ButtonClick);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSize = new System.Drawing.Size(12, 12);
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "edit");
            // 
            // labelTip
            // 
            this.labelTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTip.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelTip.Location = new System.Drawing.Point(77, 33);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(321, 28);
            this.labelTip.TabIndex = 1;
            this.labelTip.Text = "Select a text below, or add and edit one.";
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(77, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(39, 13);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Tip";
            // 
            // pictureTip
            // 
            this.pictureTip.Image = global::com.norsalia.Properties.Resources.tip2;
            this.pictureTip.Location = new System.Drawing.Point(14, 13);
            this.pictureTip.Name = "pictureTip";
            this.pictureTip.Size = new System.Drawing.Size(56, 52);
            this.pictureTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureTip.TabIndex = 4;
            this.pictureTip.TabStop = false;
            // 
            // TipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 305);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureTip);
            this.Controls.Add(this.dataNavigator);
            this.Controls.Add(this.memoText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Common Texts";
            this.Load += new System.EventHandler(this.TipForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.memoText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
