/*
 * Reads an XML contact list picked by the user and saves one contact record for each contact
 * element. The element's text becomes the e-mail address, and the part before '@' becomes the
 * name. The first editor button browses for a .ctt file and the second runs the import. Any load
 * or save exception ends the loop and shows its message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Controls;

namespace Norsalia.ManageOne.Office
{
	/// <summary>
	/// 导入 MSN 联系人：MSN Messenger 导出的联系人列表（XML，每个 contact 为一个地址）中的每个地址成为一个联系人
	/// </summary>
	public class LinkmanMsnForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.ButtonEdit txtMsnFile;
		private DevExpress.XtraEditors.LabelControl lblTips;

		public LinkmanMsnForm()
		{
			InitializeComponent();
		}

		private void txtMsnFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Button 0 is the browse button; the other starts the import.
			if (e.Button.Index == 0)
			{
				using (OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Filter = "MSN 联系人文件(*.ctt)|*.ctt";
					if (ofd.ShowDialog() == DialogResult.OK)
						txtMsnFile.Text = ofd.FileName;
				}
			}
			else
			{
				ImportFromMsn();
			}
		}

		private void ImportFromMsn()
		{
			// A path that does not exist returns silently, with no message.
			if (!File.Exists(txtMsnFile.Text))
				return;
			try
			{
				XmlDocument list = new XmlDocument();
				list.Load(txtMsnFile.Text);
				int count = 0;
				// GetElementsByTagName matches contact elements at any depth, in document order.
				foreach (XmlNode contact in list.GetElementsByTagName("contact"))
				{
					string address = contact.InnerText.Trim();
					SqlRecord rec = new SqlRecord("officelinkman", 0);
					// Split returns the whole text when there is no '@'; for example, "a@b" gives
					// the name "a".
					rec["fname"] = address.Split('@')[0];
					rec["femail"] = address;
					rec["findex"] = 0;
					rec["findexperspace"] = 0;
					rec.SetFullText = true;
					rec.Save();
					// Records saved before an exception stay saved, but no completion count is
					// shown in that case.
					count++;
				}
				Tools.ShowInfo("导入完成了.联系人:" + count);
			}
			catch (Exception ex)
			{
				Tools.ShowError(ex.Message);
			}
		}

		private void InitializeComponent()
		{
			this.txtMsnFile = new DevExpress.XtraEditors.ButtonEdit();
			this.lblTips = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			this.lblTips.Location = new System.Drawing.Point(14, 13);
			this.lblTips.Text = "请选择需要导入的 MSN 联系人文件";
			this.txtMsnFile.Location = new System.Drawing.Point(14, 40);
			this.txtMsnFile.Name = "txtMsnFile";
			this.txtMsnFile.Properties.Buttons.AddRange(new EditorButton[] {
			new EditorButton(),
			new EditorButton(ButtonPredefines.Glyph, "导入")});
			this.txtMsnFile.Size = new System.Drawing.Size(404, 21);
			this.txtMsnFile.ButtonClick += new ButtonPressedEventHandler(this.txtMsnFile_ButtonClick);
			this.ClientSize = new System.Drawing.Size(432, 76);
			this.Controls.Add(this.lblTips);
			this.Controls.Add(this.txtMsnFile);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "导入 MSN 联系人";
			this.ResumeLayout(false);
		}
	}
}
