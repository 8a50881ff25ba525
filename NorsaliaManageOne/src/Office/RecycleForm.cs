/*
 * Lists soft-deleted rows (DBSet = 0) of the recycle tables. The focused row can be restored by
 * setting DBSet back to 1, or removed for good together with its sub-table rows. The combo is
 * filled from SystemTable rows of Type=2 by name, but Table resolves the selection by index. The
 * two orders must therefore agree. Every action reloads the grid afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.Office
{
    /// <summary>
    /// 回收站：RecycleTables 所列各表中已删除（DBSet 为 0）的记录，可还原或彻底删除（连同子表中的记录）
    /// </summary>
    public class RecycleForm : XtraForm
    {
        private ComboBoxEdit tableCombo;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;

        public RecycleForm()
        {
            tableCombo = new ComboBoxEdit { Name = "tableCombo", Width = 160 };
            tableCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Each Type=2 system table adds the caption of its RecycleTables entry, found by
            // SysName.
            foreach (DataRow row in AppObjects.SystemTable.Select("Type=2"))
                tableCombo.Properties.Items.Add(RecycleTables.Get(row["SysName"].ToString()).Caption);
            tableCombo.SelectedIndexChanged += delegate { LoadRows(); };
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridControl = new DevExpress.XtraGrid.GridControl { Name = "gridControl", Dock = DockStyle.Fill, MainView = gridView };
            SimpleButton restoreButton = new SimpleButton { Name = "restoreButton", Text = "还原" };
            restoreButton.Click += delegate { Empty(false); };
            SimpleButton removeButton = new SimpleButton { Name = "removeButton", Text = "彻底删除" };
            removeButton.Click += delegate { Empty(true); };
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { tableCombo, restoreButton, removeButton });
            Controls.Add(gridControl);
            Controls.Add(bar);
            ClientSize = new System.Drawing.Size(560, 360);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "回收站";
            // Selecting index 0 raises SelectedIndexChanged, which loads the first table. If there
            // are no tables, the grid stays empty.
            Load += delegate { if (tableCombo.Properties.Items.Count > 0) tableCombo.SelectedIndex = 0; };
        }

        private RecycleTable Table
        {
            get { return RecycleTables.Get(tableCombo.SelectedIndex); }
        }

        private void LoadRows()
        {
            // Only rows still marked DBSet=0 are shown for the selected table.
            gridControl.DataSource = AppObjects.AccessDB.GetDataTable(Table.Name, "DBSet=0");
        }

        // Restores the focused record, or removes it with the rows of its sub-tables.
        private void Empty(bool remove)
        {
            // The value is null when no row is focused, for example when the grid is empty, and
            // then nothing happens.
            object id = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (id == null)
                return;
            // Setting DBSet to 1 takes the record out of this list on the next reload.
            if (!remove)
                AppObjects.AccessDB.ExecuteNoQuery("UPDATE [" + Table.Name + "] SET DBSet = 1 WHERE Id = ?", id);
            else
            {
                if (!Tools.ShowConfirm("彻底删除后不能还原，确定吗?"))
                    return;
                // Sub-table rows whose SubTableRelativeField equals the id are deleted before the
                // parent record. Each sub-table name is trimmed of surrounding spaces first.
                if (Table.SubTableList != null)
                    foreach (string sub in Table.SubTableList)
                        AppObjects.AccessDB.ExecuteNoQuery("DELETE FROM [" + sub.Trim() + "] WHERE " + Table.SubTableRelativeField + " = ?", id);
                // The cast to int requires the Id column to hold an int.
                new SqlRecord(Table.Name, (int)id).Delete();
            }
            LoadRows();
        }
    }
}
