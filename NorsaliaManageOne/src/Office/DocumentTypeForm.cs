/*
 * Creates or edits one DocumentType row. The caller sets Id (0 for a new type) and TitleImages
 * before showing the form. Load fills the image choices from TitleImages and, for a nonzero Id,
 * reads the stored values. OK requires a name, saves, and for a new type stores the new row's Id
 * back in Id.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace Norsalia.ManageOne.Office
{
	/// <summary>
	/// 文档类别：名称、图像和说明，确定时保存到 DocumentType
	/// </summary>
	public class DocumentTypeForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.LabelControl nameLabel;
		private DevExpress.XtraEditors.LabelControl imageLabel;
		private DevExpress.XtraEditors.LabelControl descriptionLabel;
		private DevExpress.XtraEditors.TextEdit nameEdit;
		private DevExpress.XtraEditors.ImageComboBoxEdit imageEdit;
		private DevExpress.XtraEditors.MemoEdit descriptionEdit;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		public int Id;
		public DevExpress.Utils.ImageCollection TitleImages;

		public DocumentTypeForm()
		{
			InitializeComponent();
		}

		public string TypeName
		{
			get { return nameEdit.Text.Trim(); }
		}

		public int ImageIndex
		{
			// Returns -1 when no image is chosen.
			get { return imageEdit.EditValue == null ? -1 : (int)imageEdit.EditValue; }
		}

		public string Description
		{
			get { return descriptionEdit.Text; }
		}

		private void DocumentTypeForm_Load(object sender, EventArgs e)
		{
			imageEdit.Properties.SmallImages = TitleImages;
			imageEdit.Properties.Items.Clear();
			// Each entry's value and image are its index, with a 1-based caption such as 图像1.
			if (TitleImages != null)
				for (int i = 0; i < TitleImages.Images.Count; i++)
					imageEdit.Properties.Items.Add(new ImageComboBoxItem("图像" + (i + 1), i, i));
			if (Id == 0)
			{
				// A new type defaults to the first image, if any exist.
				if (imageEdit.Properties.Items.Count > 0)
					imageEdit.EditValue = 0;
				return;
			}
			SqlRecord record = new SqlRecord("DocumentType", Id);
			nameEdit.Text = record["TypeName"].ToString();
			imageEdit.EditValue = UiUtils.ObjectToInt(record["ImageIndex"]);
			descriptionEdit.Text = record["Description"].ToString();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (TypeName == "")
			{
				Tools.ShowError("类别名称不能为空！");
				return;
			}
			SqlRecord record = new SqlRecord("DocumentType", Id);
			record["TypeName"] = TypeName;
			record["ImageIndex"] = ImageIndex;
			record["Description"] = Description;
			record.Save();
			// The new row's Id is taken as the largest Id in DocumentType after Save, so the
			// caller can read it from Id.
			if (Id == 0)
				Id = UiUtils.ObjectToInt(AppObjects.AccessDB.GetMaxValue("DocumentType", "Id"));
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.nameLabel = new DevExpress.XtraEditors.LabelControl();
			this.imageLabel = new DevExpress.XtraEditors.LabelControl();
			this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
			this.nameEdit = new DevExpress.XtraEditors.TextEdit();
			this.imageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.descriptionEdit = new DevExpress.XtraEditors.MemoEdit();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(12, 15);
			this.nameLabel.Text = "类别名称：";
			// 
			// imageLabel
			// 
			this.imageLabel.Location = new System.Drawing.Point(12, 45);
			this.imageLabel.Text = "图像：";
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Location = new System.Drawing.Point(12, 75);
			this.descriptionLabel.Text = "说明：";
			// 
			// nameEdit
			// 
			this.nameEdit.Location = new System.Drawing.Point(84, 12);
			this.nameEdit.Name = "nameEdit";
			this.nameEdit.Size = new System.Drawing.Size(220, 21);
			// 
			// imageEdit
			// 
			this.imageEdit.Location = new System.Drawing.Point(84, 42);
			this.imageEdit.Name = "imageEdit";
			this.imageEdit.Size = new System.Drawing.Size(220, 21);
			// 
			// descriptionEdit
			// 
			this.descriptionEdit.Location = new System.Drawing.Point(84, 72);
			this.descriptionEdit.Name = "descriptionEdit";
			this.descriptionEdit.Size = new System.Drawing.Size(220, 70);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(148, 154);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 25);
			this.okButton.Text = "确定";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(229, 154);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 25);
			this.cancelButton.Text = "取消";
			// 
			// DocumentTypeForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(320, 192);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.imageLabel);
			this.Controls.Add(this.descriptionLabel);
			this.Controls.Add(this.nameEdit);
			this.Controls.Add(this.imageEdit);
			this.Controls.Add(this.descriptionEdit);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文档类别";
			this.Load += new System.EventHandler(this.DocumentTypeForm_Load);
			this.ResumeLayout(false);
		}
	}
}
