/*
 * Runs the document-control window: a navigation bar lists document types, and a grid lists
 * documents that the query box can filter. The constructor calls InitControl, which builds the
 * type list, loads the grid and then sets which buttons are enabled. Each toolbar handler opens a
 * dialog or deletes a database record, then reloads or patches the grid's DataTable in place.
 * After every such change it calls SetButtonState again. GetListSql builds the single query used
 * both to fill the grid and to refresh one row after an edit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Aspose.Cells;
using Norsalia.Utils;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Office
{
	/// <summary>
	/// 文控模块
	/// </summary>
	public partial class DocumentMainForm : DevExpress.XtraEditors.XtraForm
	{


		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem TypeAddButton;
		private DevExpress.XtraBars.BarButtonItem TypeModButton;
		private DevExpress.XtraBars.BarButtonItem TypeDelButton;
        private DevExpress.XtraBars.BarButtonItem DocAddButton;
		private DevExpress.XtraBars.BarButtonItem DocEditButton;
		private DevExpress.XtraBars.BarButtonItem DocDelButton;
		private DevExpress.XtraBars.BarButtonItem DocOpenButton;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem DocMenu;
		private ContextMenuStrip DocListMenu;

		/// <summary>
		/// Edit dialog created on first use and then reused by the new and open handlers, so both
		/// must set Id before each ShowDialog.
		/// </summary>
		private DocumentEditForm DocEsp;
        private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.ComponentModel.IContainer components;
		private DevExpress.Utils.ImageCollection imageList1;
		private DevExpress.Utils.ImageCollection imageList2;
		private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup LeftMainGroup;
		private DevExpress.XtraNavBar.NavBarGroup LeftMngGroup;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer OnlineUsersPanel;
		private DevExpress.XtraEditors.SimpleButton QueryButton;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraEditors.TextEdit QueryTextEdit;
		private ToolStripMenuItem toolStripMenuItem1;
		private System.ComponentModel.IContainer components1;
		private ToolStripMenuItem toolStripMenuItem2;

		/// <summary>
		/// 初始化应用程序主窗口
		/// </summary>
		public DocumentMainForm()
		{
			//
			// InitializeComponent，必需
			//
			InitializeComponent();
			UserAppHelper.SetIcon(this);
			InitControl();
		}

		private void TypeAddButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			DocumentTypeForm app = new DocumentTypeForm();
			app.Id = 0;
			app.TitleImages = imageList2;
			if(app.ShowDialog()==DialogResult.OK)
			{
				// The new type is added to the bar's item collection and then linked into the
				// active group; the combo box also gets its caption so the type picker keeps
				// matching the list.
				NavBarItem type_node = (NavBarItem)navBarControl1.Items.Add();
				type_node.Caption = app.TypeName;
				type_node.SmallImageIndex = app.ImageIndex;
				type_node.Tag = app.Id;
				type_node.Hint = app.Description;
				navBarControl1.ActiveGroup.ItemLinks.Add(type_node);
				imageComboBoxEdit1.Properties.Items.Add(type_node.Caption);
				SetButtonState();
			}
			app.Dispose();

		}

		private void DocNewButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Documents need at least one type, so with no item links in the first group the
			// dialog is not opened.
			if(navBarControl1.Groups[0].ItemLinks.Count == 0)
			{
				Tools.ShowInfo(StringTable.Get(119994));
				return;
			}
			if(DocEsp == null)
				DocEsp = new DocumentEditForm();
			DocEsp.Id=0;
			DocEsp.TitleImages = imageList2;
			DocEsp.ShowDialog();
			// Saved is read from the reused dialog rather than its DialogResult, and the whole
			// grid is reloaded only when it is true.
			if(DocEsp.Saved)
			{
				LoadDocuments();
				SetButtonState();
			}
		}

		private void DocAddButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			if(navBarControl1.Groups[0].ItemLinks.Count == 0)
			{
				Tools.ShowInfo(StringTable.Get(120012));
				return;
	
			}
			else
			{
				DocumentLinkForm app = new DocumentLinkForm();
				app.Id =0;
				app.TitleImages = imageList2;
				if(app.ShowDialog()==DialogResult.OK)
				{
					LoadDocuments();
					SetButtonState();
				}
				app.Dispose();
			}
		}

		private void DocDelButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			int Id;
			SqlRecord sql;
			DataTable dt;
			DataRow dr;

			if(gridView1.RowCount == 0)
			{
				Tools.ShowError(StringTable.Get(120030));
				return;
			}
			// The record key is read from the focused row, so the delete targets whichever row has
			// focus.
			Id = UiUtils.ObjectToInt(gridView1.GetRowCellValue(gridView1.FocusedRowHandle,StringTable.Get(120046)));
			sql = new SqlRecord(StringTable.Get(120054),Id);
			// The record is loaded before the prompt so the confirmation can show one of its
			// fields; cancelling leaves both the database and the grid untouched.
			if(!Tools.ShowConfirm(string.Format(StringTable.Get(120084), sql[StringTable.Get(120118)].ToString())))
				return;
			sql.Delete();
			dt = (DataTable)gridControl1.DataSource;
			// Rather than requerying, the deleted row is found in the grid's DataTable by a filter
			// ending in the Id and removed. That row must still be in the table for the [0] index
			// to succeed.
			dr = dt.Select(string.Concat(StringTable.Get(120130),Id))[0];
			dt.Rows.Remove(dr);
			gridView1.RefreshData();
			SetButtonState();
		}

		private void DocOpenButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			int Id;
			bool mod;
			SqlRecord sql;
			string fn;
			DataTable dt;
			DataRow dr;
			if(gridView1.RowCount == 0)return;
			Id = UiUtils.ObjectToInt(gridView1.GetRowCellValue(gridView1.FocusedRowHandle,StringTable.Get(120140)));
			// The row's kind is decided by comparing one cell's text with a fixed string. A match
			// means the stored file is written out and opened through the shell instead of the
			// editor.
			mod = (gridView1.GetRowCellValue(gridView1.FocusedRowHandle,StringTable.Get(120148)).ToString() == StringTable.Get(120156));
			if(mod)
			{
				sql = new SqlRecord(StringTable.Get(120164),Id);
				fn = sql[StringTable.Get(120194)].ToString();
				sql.SaveFile();
				Norsalia.Utils.Api.ShellExecute(Handle, StringTable.Get(120206), fn, null, null, 1);
				return;
			}
			if(DocEsp == null)
				DocEsp = new DocumentEditForm();
			DocEsp.TitleImages = imageList2;
			DocEsp.Id=Id;
			DocEsp.ShowDialog();
			if(!DocEsp.Saved)return;
			dt = (DataTable)gridControl1.DataSource;
			dr = dt.Select(string.Concat(StringTable.Get(120218), Id))[0];
			sql = new SqlRecord(StringTable.Get(120228),Id);
			// After an edit only this one row is reloaded, using the list query restricted to the
			// same Id, so the rest of the grid keeps its data and position.
			sql.FetchRow(dr,GetListSql(string.Concat(StringTable.Get(120258), Id)));
			gridView1.RefreshData();
		}



		/// <summary>
		/// 左侧类型菜单单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LeftNavMenu_ItemClick(object sender, ItemClickEventArgs e)
		{
			NavBarItem item;
			int id,cnt;
			if(LeftMngGroup.SelectedLink == null || LeftMngGroup.SelectedLink.Item == null)return;
			item = LeftMngGroup.SelectedLink.Item;
			id = UiUtils.ObjectToInt(item.Tag);

			//判断该类型下有无文档
			cnt = UiUtils.ObjectToInt(AppObjects.AccessDB.GetValue(string.Concat(StringTable.Get(120296), id)));
			if(cnt>0)
			{
				Tools.ShowError(StringTable.Get(120428));
				return;
			}
			if(Tools.ShowConfirm(string.Concat(StringTable.Get(120464),item.Caption,StringTable.Get(120478))))
			{
				SqlRecord sql = new SqlRecord(StringTable.Get(120492),id);
				sql.Delete();
				// The link is dropped at once, but TypeTreeCreate then rebuilds every item from
				// the database anyway.
				LeftMngGroup.ItemLinks.Remove(LeftMngGroup.SelectedLink);
				TypeTreeCreate();
				SetButtonState();
			}
		}

		private void QueryButton_Click(object sender, System.EventArgs e)
		{
			LoadDocuments();
			SetButtonState();
		}

		/// <summary>
		/// 载入类别和文档列表
		/// </summary>
		private void InitControl()
		{
			TypeTreeCreate();
			LoadDocuments();
			SetButtonState();
		}

		private void SetButtonState()
		{
			// Deleting a type is possible only while the type list has entries; open and delete
			// need at least one grid row.
			TypeDelButton.Enabled = LeftMngGroup.ItemLinks.Count > 0;
			DocOpenButton.Enabled = gridView1.RowCount > 0;
			DocDelButton.Enabled = gridView1.RowCount > 0;
		}

		/// <summary>
		/// 文档列表，按查询框中的名称筛选
		/// </summary>
		private void LoadDocuments()
		{
			string text = QueryTextEdit.Text.Trim();
			// An empty trimmed query gives no WHERE clause. Otherwise the text becomes a LIKE
			// parameter wrapped in wildcards; for example "plan" is passed as "%plan%" and matches
			// any TypeName containing it.
			gridControl1.DataSource = AppObjects.AccessDB.GetDataTable(GetListSql(text == "" ? "" : "a.TypeName LIKE ?"), AppTable.AfficheType, "%" + text + "%");
		}

		/// <summary>
		/// 类别树：每个类别为 LeftMngGroup 中的一项
		/// </summary>
		private void TypeTreeCreate()
		{
			// Links, bar items and combo entries are all cleared before reading, so repeated calls
			// do not duplicate entries and the three stay in the same Id order.
			LeftMngGroup.ItemLinks.Clear();
			navBarControl1.Items.Clear();
			imageComboBoxEdit1.Properties.Items.Clear();
			using (System.Data.Common.DbDataReader reader = AppObjects.AccessDB.GetDataReader("SELECT Id, TypeName, ImageIndex, Description FROM DocumentType ORDER BY Id"))
				while (reader.Read())
				{
					NavBarItem item = navBarControl1.Items.Add();
					item.Caption = reader["TypeName"].ToString();
					item.SmallImageIndex = UiUtils.ObjectToInt(reader["ImageIndex"]);
					// Tag holds the type's Id, which the delete handler reads back to find the
					// record and count its documents.
					item.Tag = UiUtils.ObjectToInt(reader["Id"]);
					item.Hint = reader["Description"].ToString();
					LeftMngGroup.ItemLinks.Add(item);
					imageComboBoxEdit1.Properties.Items.Add(item.Caption);
				}
		}

		private string GetListSql(string filter)
		{
			string sql = "SELECT a.Id, a.TypeName, a.MakeUserId FROM AfficheType a";
			// The filter is appended as it is after WHERE. For example, "a.Id=5" gives "SELECT
			// a.Id, a.TypeName, a.MakeUserId FROM AfficheType a WHERE a.Id=5", and an empty filter
			// returns the base query.
			return filter == "" ? sql : sql + " WHERE " + filter;
		}
	}
}
