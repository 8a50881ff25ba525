/*
 * Shows list windows over the program database. RecordListForm loads a SELECT into a grid on Load
 * and on 刷新. It opens a record window for the focused row's key, or for a new record, and reloads
 * when that window returns OK. Subclasses choose the query and key column, supply the window
 * through CreateRecordForm, and add or remove toolbar buttons by name. EditableListForm edits rows
 * in the grid instead, writing added, changed and deleted rows back through SqlRecord. ReportForm
 * shows grouped totals with only a refresh button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.CRM
{
    /// <summary>
    /// 列表窗口：表格列出一个表的记录，新建或打开选中的记录窗口，保存后重新载入
    /// </summary>
    public class RecordListForm : XtraForm
    {
        protected readonly DevExpress.XtraGrid.GridControl gridControl = new DevExpress.XtraGrid.GridControl();
        protected readonly DevExpress.XtraGrid.Views.Grid.GridView gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        /// <summary>
        /// Subclasses find the toolbar's buttons by the Name given in AddButton, as RemoveByKey
        /// does.
        /// </summary>
        protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
        private readonly string sql;
        private readonly string keyField;

        public RecordListForm(string caption, string sql, string keyField)
        {
            this.sql = sql;
            this.keyField = keyField;
            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = gridView;
            gridControl.MouseDoubleClick += delegate { OpenFocused(); };
            AddButton("newButton", "新建", delegate { OpenRecord(0); });
            AddButton("openButton", "打开", delegate { OpenFocused(); });
            AddButton("refreshButton", "刷新", delegate { LoadRecords(); });
            ClientSize = new System.Drawing.Size(640, 420);
            // The grid is added before the top-docked panel, so WinForms docks the panel first and
            // the grid fills the space below it.
            Controls.Add(gridControl);
            Controls.Add(buttons);
            Text = caption;
            Load += delegate { LoadRecords(); };
        }

        protected void AddButton(string name, string caption, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Name = name, Text = caption };
            button.Click += click;
            buttons.Controls.Add(button);
        }

        protected virtual void LoadRecords()
        {
            // The query starts with SELECT, so the window caption only names the DataTable.
            gridControl.DataSource = AppObjects.AccessDB.GetDataTable(sql, Text);
        }

        private void OpenFocused()
        {
            // Ids arrive as int because GetDataTable turns whole-number columns into Int32. With
            // no focused row or an empty key, the value is not an int and nothing opens.
            object id = gridView.GetRowCellValue(gridView.FocusedRowHandle, keyField);
            if (id is int)
                OpenRecord((int)id);
        }

        // The record window of a record, new when its id is 0; the list loads again after a save.
        private void OpenRecord(int id)
        {
            // A null form from CreateRecordForm is allowed by using; then nothing is shown and the
            // list is not reloaded.
            using (Form form = CreateRecordForm(id))
                if (form != null && form.ShowDialog() == DialogResult.OK)
                    LoadRecords();
        }

        // Lists edited in place and reports have no record window.
        protected virtual Form CreateRecordForm(int id)
        {
            return null;
        }
    }

    public class CustomerListForm : RecordListForm
    {
        public CustomerListForm() : base("客户列表", "SELECT Id, Name AS 客户名称, Category AS 类别, TypeName AS 类型, Tel AS 电话, Address AS 地址 FROM Customers ORDER BY Id", "Id") { }

        protected override Form CreateRecordForm(int id)
        {
            return new CustomerInfoForm { CustomerID = id };
        }
    }

    public class CustomerContactForm : RecordListForm
    {
        // A contact record is made from its customer's window, which hands its customer on.
        public CustomerContactForm() : base("销售联系", "SELECT s.Id, c.Name1 AS 客户, s.ContactMode AS 联系方式, s.NextTime AS 下次联系, s.ContactContent AS 内容 FROM SalesContact s LEFT JOIN Customer c ON c.Id = s.CustomerID ORDER BY s.Id", "Id")
        {
            buttons.Controls.RemoveByKey("newButton");
        }

        protected override Form CreateRecordForm(int id)
        {
            return new CustomerContactInfoForm { salesContactId = id };
        }
    }

    public class OrderListForm : RecordListForm
    {
        // An order is made from its customer's window, which hands its customer on.
        public OrderListForm() : base("订单列表", "SELECT o.OrderID, c.Name1 AS 客户, o.CarryDate AS 日期, o.Amount AS 金额, o.OrderMemo AS 备注 FROM Orders o LEFT JOIN Customer c ON c.Id = o.CustomerID ORDER BY o.OrderID", "OrderID")
        {
            buttons.Controls.RemoveByKey("newButton");
        }

        protected override Form CreateRecordForm(int id)
        {
            return new OrderInfoForm { OrderID = id };
        }
    }

    /// <summary>
    /// 在表格中编辑的记录，保存写回表中
    /// </summary>
    public class EditableListForm : RecordListForm
    {
        private readonly string table;
        private readonly string keyField;
        private readonly string[] columns;

        /// <summary>
        /// The list query is built from the names given. For example, ProductListForm's gives
        /// SELECT ProductID, ProductName, Unit, Spec, Price FROM Product ORDER BY ProductID.
        /// </summary>
        public EditableListForm(string caption, string table, string keyField, params string[] columns)
            : base(caption, "SELECT " + keyField + ", " + string.Join(", ", columns) + " FROM " + table + " ORDER BY " + keyField, keyField)
        {
            this.table = table;
            this.keyField = keyField;
            this.columns = columns;
            // The inherited buttons are replaced, so rows are edited only in the grid;
            // double-clicking still finds no record window.
            buttons.Controls.Clear();
            AddButton("newButton", "新建", delegate { NewRow(); });
            AddButton("deleteButton", "删除", delegate { gridView.DeleteRow(gridView.FocusedRowHandle); });
            AddButton("saveButton", "保存", delegate { SaveRows(); });
            gridView.OptionsBehavior.Editable = true;
        }

        // A blank row at the end, focused for typing in; its key stays empty until 保存 inserts it.
        private void NewRow()
        {
            DataTable rows = (DataTable)gridControl.DataSource;
            // New rows keep an empty key until saved, so the key column's uniqueness is lifted to
            // let several blank rows stand together.
            rows.Columns[keyField].Unique = false;
            rows.Rows.Add();
            gridView.FocusedRowHandle = gridView.RowCount - 1;
        }

        private void SaveRows()
        {
            foreach (DataRow row in ((DataTable)gridControl.DataSource).Rows)
            {
                if (row.RowState == DataRowState.Unchanged)
                    continue;
                // Added rows get id 0, so Save inserts them. A deleted row's key is read from its
                // Original version because its Current values can no longer be read. A changed row
                // uses its current key.
                SqlRecord record = new SqlRecord(table, row.RowState == DataRowState.Added ? 0 : (int)row[keyField, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                if (row.RowState == DataRowState.Deleted)
                {
                    record.Delete();
                    continue;
                }
                foreach (string column in columns)
                    record[column] = row[column] is DBNull ? "NULL" : row[column];
                record.Save();
            }
            // Reloading replaces the table, so every row is Unchanged again and the next save
            // starts from nothing pending.
            LoadRecords();
        }
    }

    /// <summary>
    /// 产品：订单产品从中选取
    /// </summary>
    public class ProductListForm : EditableListForm
    {
        public ProductListForm() : base("产品", "Product", "ProductID", "ProductName", "Unit", "Spec", "Price") { }
    }

    /// <summary>
    /// 报表：表格列出按各项分组的合计
    /// </summary>
    public class ReportForm : RecordListForm
    {
        /// <summary>
        /// With an empty key column no row yields an int id, so double-clicking a report row opens
        /// nothing.
        /// </summary>
        public ReportForm(string caption, string sql) : base(caption, sql, "")
        {
            buttons.Controls.Clear();
            AddButton("refreshButton", "刷新", delegate { LoadRecords(); });
        }
    }

    public class CustomerReportForm : ReportForm
    {
        /// <summary>
        /// Three groupings are stacked by UNION ALL. The column names come from the first SELECT,
        /// so each row reads as group, item and customer count, for example ('类别', a category, the
        /// number of its customers).
        /// </summary>
        public CustomerReportForm() : base("客户统计",
            "SELECT '类别' AS 分组, Category AS 项目, COUNT(*) AS 客户数 FROM Customer GROUP BY Category"
            + " UNION ALL SELECT '类型', TypeName, COUNT(*) FROM Customer GROUP BY TypeName"
            + " UNION ALL SELECT '地区', Area, COUNT(*) FROM Customer GROUP BY Area") { }
    }

    public class SalesReportForm : ReportForm
    {
        /// <summary>
        /// strftime('%Y-%m', …) groups orders by year and month. The sums are computed columns
        /// without a declared type, so GetDataTable types them from their values.
        /// </summary>
        public SalesReportForm() : base("销售统计",
            "SELECT '月份' AS 分组, strftime('%Y-%m', CarryDate) AS 项目, SUM(Amount) AS 金额 FROM Orders GROUP BY strftime('%Y-%m', CarryDate)"
            + " UNION ALL SELECT '客户', c.Name1, SUM(o.Amount) FROM Orders o LEFT JOIN Customer c ON c.Id = o.CustomerID GROUP BY o.CustomerID") { }
    }
}
