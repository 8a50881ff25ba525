/*
 * Shows a DataTable in a full-window grid as a preview. The caller assigns TableSource before
 * showing the dialog.
 */
using System.Data;
using System.Windows.Forms;

namespace Norsalia.ManageOne.Office
{
    /// <summary>
    /// 预览将要导入的行
    /// </summary>
    public class LinkmanImportViewForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;

        public LinkmanImportViewForm()
        {
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = gridView;
            ClientSize = new System.Drawing.Size(600, 400);
            Controls.Add(gridControl);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "预览";
        }

        public DataTable TableSource
        {
            // Returns null if nothing has been bound yet. The cast expects that only a DataTable
            // is ever assigned through this property.
            get { return (DataTable)gridControl.DataSource; }
            set { gridControl.DataSource = value; }
        }
    }
}
