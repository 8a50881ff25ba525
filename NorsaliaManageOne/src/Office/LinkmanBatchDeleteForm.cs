/*
 * Lists every contact in a checklist and deletes the checked ones after one confirmation. It
 * deletes one record per call and then closes with OK. Because the list is bound to a DataTable,
 * each checked item is a DataRowView whose Id column names the record to delete.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Norsalia.ManageOne.Office
{
	/// <summary>
	/// 批量删除联系人：删除列表中勾选的联系人
	/// </summary>
	public class LinkmanBatchDeleteForm : DevExpress.XtraEditors.XtraForm
	{
		private CheckedListBox linkmanList;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;

		public LinkmanBatchDeleteForm()
		{
			InitializeComponent();
			linkmanList.DisplayMember = "Name";
			linkmanList.ValueMember = "Id";
			// Rows come ordered by Id. Each item in the list is a DataRowView of this table, which
			// the delete loop relies on.
			linkmanList.DataSource = AppObjects.AccessDB.GetDataTable("SELECT Id, Name FROM LinkmanInfo ORDER BY Id", "LinkmanInfo");
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// If nothing is checked or the user declines, nothing is deleted and the dialog stays
			// open.
			if (linkmanList.CheckedItems.Count == 0 || !Tools.ShowConfirm(string.Format("您要删除选中的 {0} 个联系人吗?", linkmanList.CheckedItems.Count)))
				return;
			foreach (DataRowView linkman in linkmanList.CheckedItems)
				new SqlRecord("LinkmanInfo", (int)linkman["Id"]).Delete();
			// Setting DialogResult on a modal form closes it, and OK tells the caller that records
			// were deleted.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.linkmanList = new CheckedListBox();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.linkmanList.CheckOnClick = true;
			this.linkmanList.Location = new System.Drawing.Point(12, 12);
			this.linkmanList.Name = "linkmanList";
			this.linkmanList.Size = new System.Drawing.Size(300, 260);
			this.okButton.Location = new System.Drawing.Point(156, 282);
			this.okButton.Name = "okButton";
			this.okButton.Text = "删除";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(237, 282);
			this.cancelButton.Text = "取消";
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(324, 318);
			this.Controls.Add(this.linkmanList);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "批量删除联系人";
			this.ResumeLayout(false);
		}
	}
}
