/*
 * A dialog for entering or editing one record with a title, a link and a type chosen from a list.
 * On load it fills the type list from a database query. It then either selects the first type for
 * a new entry or fetches the existing row by Id into the editors. The link box's buttons browse
 * for a file or open the current link through the shell. OK checks the title, writes all three
 * values back through SqlRecord, and closes with DialogResult.OK. Callers set Id and TitleImages
 * before showing the form, since Load reads both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Norsalia.Utils;
using Norsalia.ManageOne.Office;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Office
{
	public class DocumentLinkForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.ButtonEdit linkEdit;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Key of the row being edited; 0 marks a new entry. The same value is passed to SqlRecord
		/// both on load and on save.
		/// </summary>
		public int Id;
		private DevExpress.XtraEditors.ImageComboBoxEdit typeEdit;
		private DevExpress.XtraEditors.LabelControl titleLabel;
		private DevExpress.XtraEditors.LabelControl typeLabel;
		private DevExpress.XtraEditors.LabelControl headerLabel;
		private DevExpress.XtraEditors.LabelControl descriptionLabel;
		private DevExpress.XtraEditors.LabelControl linkLabel;
		private System.Windows.Forms.PictureBox pictureBox;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.TextEdit titleEdit;
		/// <summary>
		/// Optional icon list for the type items. It must be assigned before the form loads to have
		/// any effect.
		/// </summary>
		public DevExpress.Utils.ImageCollection TitleImages;

		public DocumentLinkForm()
		{
			// Form built here; list data loads in the Load handler.
			this.InitializeComponent();
		}

		private void linkEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			System.Windows.Forms.OpenFileDialog
				dialog;
			string
				url;

			// Index 0 is the ellipsis browse button and index 1 the glyph button, in the order
			// they are added in InitializeComponent; reordering that list swaps these actions.
			if (e.Button.Index == 0)
			{
				// The file name is copied only when the user confirms, so cancelling leaves the
				// link text unchanged.
				dialog = new System.Windows.Forms.OpenFileDialog();
				dialog.Filter = AppStrings.Get("pI6dycz0guN");

				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.linkEdit.Text = dialog.FileName;
				}

				dialog.Dispose();
				dialog = null;
			}
			else if (e.Button.Index == 1)
			{
				// The trim applies only to the launched value; the box keeps its untrimmed text,
				// and that text is what okButton_Click saves.
				url = this.linkEdit.Text.Trim();

				// An empty or blank link is never passed to the shell.
				if (url != "")
				{
					Norsalia.Utils.Api.ShellExecute(this.Handle, AppStrings.Get("a5s3"), url, null, null, 1);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag;

			// Child components are released only on an explicit dispose; the base class is called
			// in both cases.
			if (disposing)
			{
				flag = this.components == null;

				if (!flag)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void DocumentLinkForm_Load(object sender, System.EventArgs e)
		{
			System.Data.Common.DbDataReader
				dataReader;
			DevExpress.XtraEditors.Controls.ImageComboBoxItem
				item;
			SqlRecord
				record;

			// Without TitleImages the items still load, just with no icons; ImageIndex then points
			// into no list.
			if (this.TitleImages != null)
			{
				this.typeEdit.Properties.SmallImages = this.TitleImages;
			}

			this.typeEdit.Properties.Items.Clear();

			// Items are appended in the order the rows come back, so the default selection for a
			// new entry is the first row returned.
			dataReader = AppObjects.AccessDB.GetDataReader(AppStrings.Get("bsJKZJNK8"));

			while (dataReader.Read())
			{
				item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();

				item.Description = dataReader[AppStrings.Get("bs098")].ToString();
				// Value and ImageIndex are unboxed with a direct int cast, so those columns must
				// come back as Int32; a null or other numeric type throws here.
				item.Value = (int)dataReader[AppStrings.Get("cs09")];
				item.ImageIndex = (int)dataReader[AppStrings.Get("dsmaIx7")];

				this.typeEdit.Properties.Items.Add(item);
			}

			dataReader.Close();

			// Id 0 means a new entry: pick the first type so EditValue is set before save. Any
			// other Id loads that row and its stored type overrides the default.
			if (this.Id == 0)
			{
				if (this.typeEdit.Properties.Items.Count > 0)
					this.typeEdit.SelectedIndex = 0;
			}
			else
			{
				record = new SqlRecord(AppStrings.Get("dsmaf3Y3Ot"), this.Id);
				record.FetchValue();

				this.titleEdit.Text = record[AppStrings.Get("dsma0O4")].ToString();
				this.linkEdit.Text = record[AppStrings.Get("cQbsKsOOZ")].ToString();
				// The stored type is cast the same way as each item's Value, so both are boxed
				// Int32 and can match.
				this.typeEdit.EditValue = (int)record[AppStrings.Get("bsmBdm")];

				record.Dispose();
			}
		}

		/// <summary>
		/// The cancel button carries DialogResult.Cancel and is the form's CancelButton, so it
		/// closes the form without a handler. The OK button has no DialogResult, so both a click
		/// and Enter go through okButton_Click, which sets the result.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SerializableAppearanceObject
				appearanceObject14,
				appearanceObject15;
			DevExpress.Utils.SuperToolTip
				superTooltip5,
				superTooltip6;
			DevExpress.Utils.ToolTipTitleItem
				toolTipTitleItem9,
				toolTipTitleItem10;
			DevExpress.Utils.ToolTipItem
				toolTipItem13,
				toolTipItem14;

			appearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
			superTooltip5 = new DevExpress.Utils.SuperToolTip();
			toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			toolTipItem13 = new DevExpress.Utils.ToolTipItem();
			appearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
			superTooltip6 = new DevExpress.Utils.SuperToolTip();
			toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			toolTipItem14 = new DevExpress.Utils.ToolTipItem();
			this.titleLabel = new DevExpress.XtraEditors.LabelControl();
			this.titleEdit = new DevExpress.XtraEditors.TextEdit();
			this.typeLabel = new DevExpress.XtraEditors.LabelControl();
			this.linkEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.headerLabel = new DevExpress.XtraEditors.LabelControl();
			this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.linkLabel = new DevExpress.XtraEditors.LabelControl();
			this.typeEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.titleEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.linkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeEdit.Properties)).BeginInit();
			this.SuspendLayout();

			this.titleLabel.Location = new System.Drawing.Point(14, 79);
			this.titleLabel.Name = AppStrings.Get("jck7jyrKbdP");
			this.titleLabel.Size = new System.Drawing.Size(24, 14);
			this.titleLabel.TabIndex = 2;
			this.titleLabel.Text = AppStrings.Get("nck3ABY9A");

			this.titleEdit.Location = new System.Drawing.Point(49, 75);
			this.titleEdit.Name = AppStrings.Get("rW0ZZHyJqs1");
			this.titleEdit.Size = new System.Drawing.Size(255, 20);
			this.titleEdit.TabIndex = 3;

			this.typeLabel.Location = new System.Drawing.Point(14, 112);
			this.typeLabel.Name = AppStrings.Get("bsOXaaqtTlp");
			this.typeLabel.Size = new System.Drawing.Size(24, 14);
			this.typeLabel.TabIndex = 4;
			this.typeLabel.Text = AppStrings.Get("blOct5EXiKq3");

			this.linkEdit.Location = new System.Drawing.Point(49, 142);
			this.linkEdit.Name = AppStrings.Get("bsWb9SoypvF");
			toolTipTitleItem9.Text = AppStrings.Get("aO52ixk0RIX");
			toolTipItem13.LeftIndent = 6;
			toolTipItem13.Text = AppStrings.Get("n5Jn05Kq");
			superTooltip5.Items.Add(toolTipTitleItem9);
			superTooltip5.Items.Add(toolTipItem13);
			toolTipTitleItem10.Text = AppStrings.Get("gB7UFVJ0");
			toolTipItem14.LeftIndent = 6;
			toolTipItem14.Text = AppStrings.Get("pi6pDIzq");
			superTooltip6.Items.Add(toolTipTitleItem10);
			superTooltip6.Items.Add(toolTipItem14);
			this.linkEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), appearanceObject14, "", null, superTooltip5, true),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, AppStrings.Get("eOCPek4us"), -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), appearanceObject15, "", null, superTooltip6, false) });
			this.linkEdit.Size = new System.Drawing.Size(341, 21);
			this.linkEdit.TabIndex = 7;
			this.linkEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.linkEdit_ButtonClick);

			this.okButton.Location = new System.Drawing.Point(208, 181);
			this.okButton.Name = AppStrings.Get("ik7uCLy20B9");
			this.okButton.Size = new System.Drawing.Size(87, 25);
			this.okButton.TabIndex = 8;
			this.okButton.Text = AppStrings.Get("ksqNcdS62kN");
			this.okButton.Click += new System.EventHandler(this.okButton_Click);

			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(302, 181);
			this.cancelButton.Name = AppStrings.Get("tsFtqpUa4Rd");
			this.cancelButton.Size = new System.Drawing.Size(87, 25);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = AppStrings.Get("jshABB5UkB");

			this.headerLabel.Appearance.Font = new System.Drawing.Font(AppStrings.Get("bbXJTBgUhVU"), 8.25f, System.Drawing.FontStyle.Bold);
			this.headerLabel.Location = new System.Drawing.Point(149, 13);
			this.headerLabel.Name = AppStrings.Get("lsvy8eRdufF");
			this.headerLabel.Size = new System.Drawing.Size(52, 13);
			this.headerLabel.TabIndex = 0;
			this.headerLabel.Text = AppStrings.Get("ks9OZsazF");

			this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.descriptionLabel.Location = new System.Drawing.Point(149, 33);
			this.descriptionLabel.Name = AppStrings.Get("wOe4XiVjCEr");
			this.descriptionLabel.Size = new System.Drawing.Size(194, 28);
			this.descriptionLabel.TabIndex = 1;
			this.descriptionLabel.Text = AppStrings.Get("c7CAcSvmaTzIsI");

			this.pictureBox.Image = com.norsalia.Properties.Resources.doc;
			this.pictureBox.Location = new System.Drawing.Point(14, 2);
			this.pictureBox.Name = AppStrings.Get("pbDoc4Nm");
			this.pictureBox.Size = new System.Drawing.Size(128, 67);
			this.pictureBox.TabIndex = 7;
			this.pictureBox.TabStop = false;

			this.linkLabel.Location = new System.Drawing.Point(14, 145);
			this.linkLabel.Name = AppStrings.Get("dsiZT7tfRa");
			this.linkLabel.Size = new System.Drawing.Size(24, 14);
			this.linkLabel.TabIndex = 6;
			this.linkLabel.Text = AppStrings.Get("nIYxnQJu");

			this.typeEdit.Location = new System.Drawing.Point(49, 109);
			this.typeEdit.Name = AppStrings.Get("kck1YbgNHso");
			this.typeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			this.typeEdit.Size = new System.Drawing.Size(128, 20);
			this.typeEdit.TabIndex = 5;

			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(404, 223);
			this.Controls.Add(this.typeEdit);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.headerLabel);
			this.Controls.Add(this.descriptionLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.linkEdit);
			this.Controls.Add(this.titleEdit);
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.typeLabel);
			this.Controls.Add(this.titleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = AppStrings.Get("frmDl9Nm");
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = AppStrings.Get("iqsK3a651cz");
			this.Load += new System.EventHandler(this.DocumentLinkForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.titleEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.linkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeEdit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			SqlRecord record;

			// Trim is written back to the box so the saved title matches what the check tested.
			this.titleEdit.Text = this.titleEdit.Text.Trim();

			if (this.titleEdit.Text == "")
			{
				// On an empty title no DialogResult is set, so the dialog stays open for
				// correction.
				Tools.ShowError(AppStrings.Get("ethhhkt3g"));

				this.titleEdit.Focus();
			}
			else
			{
				record = new SqlRecord(AppStrings.Get("aONBDEt1GGc"), this.Id);
				record[AppStrings.Get("cONdWIWIRr")] = this.titleEdit.Text;
				record[AppStrings.Get("gOOK6W55M")] = this.linkEdit.Text;
				// EditValue is stored as is; for a new entry it comes from the default selection
				// set on load.
				record[AppStrings.Get("hOOSTXxGBgF1o")] = this.typeEdit.EditValue;
				// This field is set to true on every save, for new and existing rows alike.
				record[AppStrings.Get("1VVsq54")] = true;
				record.Save();

				record.Dispose();

				// DialogResult is set only after Save returns, so a failed save never reports OK
				// to the caller.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;

				this.Close();
			}
		}
	}
}
