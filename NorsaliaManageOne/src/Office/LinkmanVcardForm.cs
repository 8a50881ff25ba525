/*
 * Shows a fixed dialog that picks a .vcf file and imports it as one contact record. The first
 * button of the editor opens a file dialog and writes the chosen path back into the editor's text.
 * Any other button parses that path with the vCard library, copies its fields onto a new
 * "officelinkman" SqlRecord and saves it. The editor text is the only state shared between the two
 * paths, so the import reads whatever path is there when it is clicked.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Norsalia.Utils.Mime.vCard;

namespace Norsalia.ManageOne.Office
{
	public class LinkmanVcardForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Holds the file path; both the browse step and the import read its Text.
		/// </summary>
		private DevExpress.XtraEditors.ButtonEdit txtVCardFile;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl lblTips;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.PictureBox picImage;

		public LinkmanVcardForm()
		{
			InitializeComponent();
		}

		#region 窗体代码
		private void InitializeComponent()
		{
			this.txtVCardFile = new DevExpress.XtraEditors.ButtonEdit();
			this.picImage = new System.Windows.Forms.PictureBox();
			this.lblTips = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.txtVCardFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
			this.SuspendLayout();
			// 
			// picImage
			// 
			this.picImage.Image = global::com.norsalia.Properties.Resources.vcard;
			this.picImage.Location = new System.Drawing.Point(14, 13);
			this.picImage.Name = "picImage";
			this.picImage.Size = new System.Drawing.Size(56, 52);
			this.picImage.TabIndex = 14;
			this.picImage.TabStop = false;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font(this.labelControl1.Appearance.Font.FontFamily, 8.25F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Location = new System.Drawing.Point(77, 13);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(72, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "请选择需要";
			// 
			// lblTips
			// 
			this.lblTips.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblTips.Location = new System.Drawing.Point(77, 33);
			this.lblTips.Name = "lblTips";
			this.lblTips.Size = new System.Drawing.Size(341, 28);
			this.lblTips.TabIndex = 1;
			this.lblTips.Text = "导入的 Vcf 文件";
			// 
			// txtVCardFile
			// 
			this.txtVCardFile.Location = new System.Drawing.Point(14, 71);
			this.txtVCardFile.Name = "txtVCardFile";
			// 
			// 
			// 
			this.txtVCardFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
			this.txtVCardFile.Size = new System.Drawing.Size(404, 21);
			this.txtVCardFile.TabIndex = 2;
			this.txtVCardFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtVCardFile_Properties_ButtonClick);
			// 
			// LinkmanVcardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 111);
			this.Controls.Add(this.txtVCardFile);
			this.Controls.Add(this.picImage);
			this.Controls.Add(this.lblTips);
			this.Controls.Add(this.labelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LinkmanVcardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "导入联系人";
			this.Load += new System.EventHandler(this.LinkmanVcardForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtVCardFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing );
		}

		private void LinkmanVcardForm_Load(object sender, System.EventArgs e)
		{

		}

		private void txtVCardFile_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Button 0 is the browse button; any other button starts the import.
			if (e.Button.Index == 0)
			{
				// The dialog starts from the current text so that it reopens at the previous
				// choice; it is disposed by hand below because it is not in a using block.
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.FileName = txtVCardFile.Text;
				ofd.Filter = "标准联系人文件(*.vcf)|*.vcf";
				if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					txtVCardFile.Text = ofd.FileName;
				}
				ofd.Dispose();
			}
			else
			{
				ImportFromVCard();
			}
		}

		private void ImportFromVCard()
		{
			// A blank or missing path returns silently without showing any message.
			if (txtVCardFile.Text.Trim() == "")
			{
				return;
			}
			if (!File.Exists(txtVCardFile.Text))
			{
				return;
			}
			Norsalia.Utils.Mime.vCard.vCard vCard = new Norsalia.Utils.Mime.vCard.vCard();
			try
			{
				vCard.Parse(this.txtVCardFile.Text);
				SqlRecord rec = new SqlRecord("officelinkman", 0);

				string Name = "";

				if (vCard.Name != null)
				{
					// Last and first name are joined with no separator, as names are shown. Name stays
					// empty when the card has no name, which drops the contact part from the message.
					rec["fname"] = vCard.Name.LastName + vCard.Name.FirstName;
					Name = vCard.Name.LastName + vCard.Name.FirstName;
				}
				if (vCard.Organization != null)
				{
					rec["flabel3"] = vCard.Organization;
				}
				if (vCard.Title != null)
				{
					rec["flabel2"] = vCard.Title;
				}
				if (vCard.NickName != null)
				{
					rec["flabel1"] = vCard.NickName;
				}

				// findex is set to 0 on every import, whatever the card holds.
				rec["findex"] = 0;

				// Voice goes into fphone, and Home and Fax only when the card has no voice number.
				// Mobile goes into fmobile, and other types are dropped.
				foreach (Norsalia.Utils.Mime.vCard.PhoneNumber pNumber in vCard.PhoneNumbers)
				{
					// Within each type the last number wins; two Mobile entries leave only the
					// second in fmobile.
					if (pNumber.NumberType == PhoneNumberType_enum.Voice)
					{
						rec["fphone"] = pNumber.Number;
					}
					else if (pNumber.NumberType == PhoneNumberType_enum.Mobile)
					{
						rec["fmobile"] = pNumber.Number;
					}
					else if (pNumber.NumberType == PhoneNumberType_enum.Home && rec["fphone"] is DBNull)
					{
						rec["fphone"] = pNumber.Number;
					}
					else if (pNumber.NumberType == PhoneNumberType_enum.Fax && rec["fphone"] is DBNull)
					{
						rec["fphone"] = pNumber.Number;
					}
				}

				if (vCard.Addresses != null)
				{
					if (vCard.Addresses.Count > 0)
					{
						// Only the first address is kept, and only its postal code and street. The
						// cast expects every entry to be a DeliveryAddress.
						DeliveryAddress addr = vCard.Addresses[0];
						rec["famail"] = addr.PostalCode;
						rec["faddress"] = addr.Street;
					}
				}

				if (vCard.EmailAddresses != null)
				{
					if (vCard.EmailAddresses.Count > 0)
					{
						string email = "";
						// All addresses are joined with commas and no spaces, so a@x and b@y
						// become "a@x,b@y".
						for (int index = 0; index < vCard.EmailAddresses.Count; index++)
						{
							if (index > 0)
							{
								email = email + ",";
							}
							email = email + vCard.EmailAddresses[index].Email;

						}
						rec["femail"] = email;
					}
				}

				if (vCard.HomeURL != null)
				{
					rec["flabel4"] = vCard.HomeURL;
				}

				// findexperspace is likewise always 0.
				rec["findexperspace"] = 0;
				// DateTime.MinValue means the card has no birthday, so fdate stays unset.
				if (vCard.BirthDate != System.DateTime.MinValue)
				{
					rec["fdate"] = vCard.BirthDate;
				}
				if (vCard.NoteText != null)
				{
					rec["fdescription"] = vCard.NoteText;
				}

				rec.SetFullText = true;
				// Save runs only after every field is set, so a parse error above leaves nothing
				// written.
				rec.Save();

				string TipsBuider = "导入完成了.";
				if (Name != "")
				{
					// With a name the message gets a contact suffix; without one it is only the
					// completion text.
					TipsBuider = TipsBuider + "联系人:" + Name;
				}
				Tools.ShowInfo(TipsBuider);
			}
			catch (Exception ex)
			{
				// Errors from parsing or saving are caught here and shown by message only, so the
				// dialog stays open for another try.
				Tools.ShowError(ex.Message);
			}


		}

	}
}
