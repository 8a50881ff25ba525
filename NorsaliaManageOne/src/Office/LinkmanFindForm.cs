/*
 * Finds the first contact whose FullText column contains every space-separated search word.
 * Contacts are read in Id order and the match is reported as a zero-based RowNumber. The caller
 * reads RowNumber and FullText after OK; if nothing matched, RowNumber is -1.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Norsalia.ManageOne.Office
{
	/// <summary>
	/// 查找联系人：RowNumber 为第一张正文含有所有查找词的卡片（没有时为 -1），FullText 为查找的文字
	/// </summary>
	public class LinkmanFindForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.LabelControl findLabel;
		private DevExpress.XtraEditors.TextEdit findEdit;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private int rowNumber = -1;

		public LinkmanFindForm()
		{
			InitializeComponent();
		}

		public string FullText
		{
			get { return findEdit.Text.Trim(); }
		}

		public int RowNumber
		{
			get { return rowNumber; }
		}

		// The cards are the contacts in the order the contact window loads them.
		private void okButton_Click(object sender, EventArgs e)
		{
			// Empty entries are dropped, so "王  北京" gives two words. With blank input there are no
			// words, and TrueForAll on an empty array is true, so row 0 matches whenever any
			// contact exists.
			string[] words = FullText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			DataTable cards = AppObjects.AccessDB.GetDataTable("SELECT Id, FullText FROM LinkmanInfo ORDER BY Id", "LinkmanInfo");
			// The index is reset so that a repeated search cannot keep an old match. The loop
			// condition ends the scan at the first match, and String.Contains compares
			// case-sensitively.
			rowNumber = -1;
			for (int i = 0; i < cards.Rows.Count && rowNumber == -1; i++)
				if (Array.TrueForAll(words, w => cards.Rows[i]["FullText"].ToString().Contains(w)))
					rowNumber = i;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.findLabel = new DevExpress.XtraEditors.LabelControl();
			this.findEdit = new DevExpress.XtraEditors.TextEdit();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.findLabel.Location = new System.Drawing.Point(12, 15);
			this.findLabel.Text = "查找的内容：";
			this.findEdit.Location = new System.Drawing.Point(90, 12);
			this.findEdit.Name = "findEdit";
			this.findEdit.Size = new System.Drawing.Size(220, 21);
			this.okButton.Location = new System.Drawing.Point(154, 46);
			this.okButton.Name = "okButton";
			this.okButton.Text = "查找";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(235, 46);
			this.cancelButton.Text = "取消";
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(324, 82);
			this.Controls.Add(this.findLabel);
			this.Controls.Add(this.findEdit);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "查找联系人";
			this.ResumeLayout(false);
		}
	}
}
