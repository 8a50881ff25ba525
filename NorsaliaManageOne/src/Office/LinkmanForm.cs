/*
 * Shows contact records from the LinkmanInfo table as cards in a layout view over a DataTable,
 * with toolbar handlers to add, edit, delete, batch-delete, print, step through the cards and
 * filter them. Add and edit open LinkmanInfoForm as a modal dialog. On OK they read the saved
 * record back with SqlRecord.FetchRow into the grid's own DataTable, so the cards match the
 * database without a full reload. Batch delete, refresh and the reminder button call FilterData
 * instead, with an empty or date-range filter string. Handlers that change the card count or focus
 * then call UpdateNavigationButtons, except nextButton, which sets both navigation buttons itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Text;

namespace Norsalia.ManageOne.Office
{
	public partial class LinkmanForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem nextButton;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraBars.BarButtonItem barButtonItem6;
		private DevExpress.XtraBars.BarButtonItem barButtonItem7;
		private DevExpress.XtraBars.BarButtonItem barButtonItem8;
		private DevExpress.XtraBars.BarButtonItem barButtonItem9;
		private DevExpress.XtraBars.BarButtonItem barButtonItem10;
		private DevExpress.XtraBars.BarButtonItem barButtonItem11;
		private DevExpress.XtraBars.BarButtonItem barButtonItem12;
		private DevExpress.XtraBars.BarButtonItem previousButton;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		/// <summary>
		/// Its DataSource is cast to a DataTable in the add and edit handlers, so it must be bound
		/// to one that has an int Id column.
		/// </summary>
		protected DevExpress.XtraGrid.GridControl gridControl1;
		private System.ComponentModel.IContainer components;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		/// <summary>
		/// The card view whose focused row supplies the Id for edit and delete, and whose position
		/// the navigation handlers move.
		/// </summary>
		protected DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn1;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn2;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn3;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn4;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn5;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn6;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn7;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn8;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn9;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn10;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn11;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn12;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn13;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn14;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn15;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn16;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField1;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField2;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField3;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField4;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField5;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField6;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField7;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField8;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField9;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField10;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField11;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField12;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField13;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField14;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField15;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField16;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField17;
		private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField18;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn17;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn18;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn19;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn20;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn21;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn22;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn23;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn24;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn25;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn26;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn27;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn28;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn29;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn30;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn31;
		private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn32;
		private System.ComponentModel.IContainer components2;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;

		public LinkmanForm()
		{
			// Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Opens the detail dialog with Id 0, where edit passes an existing Id. On OK it appends
		/// the saved record to the table behind the grid.
		/// </summary>
		private void addButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LinkmanInfoForm f = null;
			f = new LinkmanInfoForm();
			f.Id = 0;
			// The using block disposes the dialog on every path, including the early return on
			// cancel.
			using (f)
			{
				if (f.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				DataTable t = (DataTable)this.gridControl1.DataSource;
				DataRow row = t.NewRow();
				// The new record is taken to be the row with the highest Id in LinkmanInfo, so
				// that value picks which row is fetched.
				int id = (int)AppObjects.AccessDB.GetMaxValue("LinkmanInfo", "Id");
				SqlRecord r = new SqlRecord("LinkmanInfo", id);
				// Fills the detached row with the stored values for that Id before it joins the
				// table, so the card never appears half-filled.
				r.FetchRow(row, "Id=" + id.ToString());
				t.Rows.Add(row);
				this.layoutView1.RefreshData();
				// New rows go to the end of the table, so MoveLast focuses the card just added.
				this.layoutView1.MoveLast();
				this.UpdateNavigationButtons();
			}
		}

		/// <summary>
		/// Reopens the dialog for the focused card, then refreshes that card's existing DataRow in
		/// place, with no row added or removed.
		/// </summary>
		private void editButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int id = 0;
			LinkmanInfoForm f = null;
			if (this.layoutView1.SelectedRowsCount == 0)
			{
				return;
			}
			// The cast needs the Id column to hold an int; a null or other type throws here.
			id = (int)this.layoutView1.GetFocusedRowCellValue("Id");
			f = new LinkmanInfoForm();
			f.Id = id;
			using (f)
			{
				if (f.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				DataTable t = (DataTable)this.gridControl1.DataSource;
				// Select returns every row with that Id and the first is taken. The Id came from
				// the focused row, so at least one match is expected.
				DataRow row = t.Select("Id=" + id.ToString())[0];
				SqlRecord r = new SqlRecord("LinkmanInfo", id);
				// Overwrites the fields of the row already in the table, which is why RefreshData
				// alone is enough to redraw it.
				r.FetchRow(row, "Id=" + id.ToString());
				this.layoutView1.RefreshData();
			}
		}

		private void nextButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// After moving forward there is always a card behind, so previous is enabled at once.
			this.previousButton.Enabled = true;
			this.layoutView1.MoveBy(1);
			// Next stays enabled unless the move landed on the last card. With 3 cards and focus
			// on the second, the move reaches the third, IsLastRow is true and next is disabled.
			bool b = !this.layoutView1.IsLastRow;
			if (b)
			{
				return;
			}
			this.nextButton.Enabled = false;
		}

		/// <summary>
		/// Records removed by the batch dialog are still in the local table, so on OK the data is
		/// reloaded through FilterData with an empty filter. Cancel leaves the grid as it was.
		/// </summary>
		private void batchDeleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LinkmanBatchDeleteForm f;
			f = new LinkmanBatchDeleteForm();
			using (f)
			{
				if (f.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				this.FilterData("");
			}
		}

		private void remindButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			StringBuilder stb = new StringBuilder();
			DateTime s = DateTime.Now;
			DateTime d = DateTime.Now.AddDays(7);

			// Only the short date is written into each #…# literal, and both comparisons are
			// strict. At 10:00 on a given day the window runs from midnight that day to midnight
			// seven days later, with neither bound included. The short-date format follows the
			// current culture.
			stb.AppendFormat("[NextRemindTime]>#{0}# And [NextRemindTime] <#{1}#", s.ToShortDateString(), d.ToShortDateString());
			this.FilterData(stb.ToString());
		}

		private void deleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.layoutView1.SelectedRowsCount == 0)
			{
				return;
			}
			int id = (int)this.layoutView1.GetFocusedRowCellValue("Id");
			// The card removed is the focused one, whose record is deleted.
			int r = this.layoutView1.FocusedRowHandle;
			SqlRecord rec = new SqlRecord("LinkmanInfo", id);
			// The prompt text ends with the record's Name, read from the database through rec.
			// Declining returns before anything is deleted.
			bool b = !Tools.ShowConfirm("您要删除客户联系人信息吗?" + rec["Name"].ToString());
			if (b)
				return;
			// The database row is deleted first and the card is removed afterwards, so if the
			// delete throws, the card stays.
			rec.Delete();
			this.layoutView1.DeleteRow(r);
			this.layoutView1.RefreshData();
			// When the deleted card had row handle 1, focus is sent to the first card. For any
			// other handle, focus stays wherever the view leaves it.
			if (r == 1)
			{
				this.layoutView1.MoveFirst();
			}
			this.UpdateNavigationButtons();
		}

		/// <summary>
		/// Asks for confirmation only above 30 cards; 30 or fewer go straight to the print preview.
		/// </summary>
		private void printButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool b = true;
			System.Windows.Forms.Cursor old;
			if (this.layoutView1.RowCount > 30)
			{
				b = Tools.ShowConfirm("确定打印全部客户联系人？");
			}
			if (!b)
				return;

			// The current cursor is saved so it can be restored after the preview or the message,
			// whichever branch runs.
			old = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// Without print support in the grid, a message box is shown instead of the preview.
			if (this.gridControl1.IsPrintingAvailable)
			{
				this.gridControl1.ShowPrintPreview();
			}
			else
			{
				XtraMessageBox.Show("当前无法打印客户联系人！", "提示",
				  MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			System.Windows.Forms.Cursor.Current = old;
		}

		private void closeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reloads with an empty filter string, so a reminder filter set earlier no longer applies.
		/// </summary>
		private void refreshButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.FilterData("");
		}
	}
}
