/*
 * Records income and expense items, edits their categories, reports totals, and shows Excel
 * workbooks as grids. MoneyListForm lists MoneyItem rows joined to MoneyType. Its buttons open
 * MoneyItemForm with Mode 0 or 1 for a new item, or with the focused row's Id for an existing one,
 * and the grid reloads only when that dialog returns OK. MoneyItemForm reads Mode and Id on Load
 * rather than in its constructor. For an existing Id, the stored Mode replaces the one the caller
 * set before the category list is filled. MoneyReportForm sums amounts per category and per month
 * in one SQL UNION, and SpreadSheetForm reads a workbook with Aspose.Cells into one grid tab per
 * worksheet.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Norsalia.ManageOne.CRM;

namespace Norsalia.ManageOne.Money
{
    /// <summary>
    /// 收支类别：Mode 0 为收入，1 为支出
    /// </summary>
    public class MoneyTypeForm : EditableListForm
    {
        public MoneyTypeForm() : base("收支类别", "MoneyType", "Id", "TypeName", "Mode") { }
    }

    /// <summary>
    /// 一笔收入（Mode 0）或支出（Mode 1）：日期、类别、金额和备注；确定时保存
    /// </summary>
    public class MoneyItemForm : XtraForm
    {
        /// <summary>
        /// Set by the caller for a new item. For an existing item, Load overwrites it with the
        /// stored Mode.
        /// </summary>
        public int Mode;
        /// <summary>
        /// 0 means a new item. A nonzero value makes Load read that MoneyItem row, and the same Id
        /// is passed to SqlRecord on save.
        /// </summary>
        public int Id;
        private DateEdit dateEdit;
        private ImageComboBoxEdit typeCombo;
        private CalcEdit amountEdit;
        private MemoEdit noteEdit;
        private SimpleButton okButton;

        public MoneyItemForm()
        {
            dateEdit = new DateEdit { Name = "dateEdit", DateTime = DateTime.Today };
            typeCombo = new ImageComboBoxEdit { Name = "typeCombo" };
            amountEdit = new CalcEdit { Name = "amountEdit" };
            noteEdit = new MemoEdit { Name = "noteEdit", Height = 60 };
            okButton = new SimpleButton { Name = "okButton", Text = "确定", Location = new System.Drawing.Point(216, 176) };
            okButton.Click += new EventHandler(okButton_Click);
            // With DialogResult.Cancel and assigned as CancelButton, this button and the Esc key
            // close the dialog without saving.
            SimpleButton cancelButton = new SimpleButton { Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(297, 176) };
            string[] captions = { "日期", "类别", "金额", "备注" };
            Control[] editors = { dateEdit, typeCombo, amountEdit, noteEdit };
            // Rows are 30 px apart, and each label sits 3 px below its editor so the text lines
            // up; for the amount row (i = 2) the label is at y 75 and the editor at y 72.
            for (int i = 0; i < editors.Length; i++)
            {
                Controls.Add(new LabelControl { Text = captions[i], Location = new System.Drawing.Point(12, 15 + 30 * i) });
                editors[i].Location = new System.Drawing.Point(60, 12 + 30 * i);
                editors[i].Width = 312;
                Controls.Add(editors[i]);
            }
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(384, 212);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Mode and Id are read in Load, not here, because callers set them in an object
            // initializer, which runs after the constructor.
            Load += new EventHandler(MoneyItemForm_Load);
        }

        private void MoneyItemForm_Load(object sender, EventArgs e)
        {
            // A new item has no stored TypeId, so nothing from the database is preselected.
            string type = "";
            if (Id != 0)
            {
                SqlRecord item = new SqlRecord("MoneyItem", Id);
                // The stored Mode must be read before the query below, so the category list
                // matches the item and not the caller's Mode.
                Mode = (int)item["Mode"];
                dateEdit.DateTime = (DateTime)item["ItemDate"];
                amountEdit.Value = Convert.ToDecimal(item["Amount"]);
                noteEdit.Text = item["Note"].ToString();
                type = item["TypeId"].ToString();
            }
            // The types of this mode.
            typeCombo.Properties.Items.Clear();
            foreach (DataRow row in AppObjects.AccessDB.GetDataTable("SELECT Id, TypeName FROM MoneyType WHERE Mode = ? ORDER BY Id", "MoneyType", Mode).Rows)
                typeCombo.Properties.Items.Add(new ImageComboBoxItem(row["TypeName"].ToString(), row["Id"], -1));
            Tools.SelectValue(typeCombo, type);
            // Any Mode other than 0 is captioned as expense.
            Text = Mode == 0 ? "收入" : "支出";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A category is required and the amount must be above zero; otherwise the dialog stays
            // open.
            if (typeCombo.EditValue == null || amountEdit.Value <= 0)
            {
                Tools.ShowError("请选择类别并填写金额！");
                return;
            }
            // The record is opened with the form's Id (0 for a new item), and every edited column
            // is written before Save.
            SqlRecord item = new SqlRecord("MoneyItem", Id);
            item["Mode"] = Mode;
            // The time part is dropped, so only the calendar day is stored.
            item["ItemDate"] = dateEdit.DateTime.Date;
            item["TypeId"] = typeCombo.EditValue;
            item["Amount"] = amountEdit.Value;
            item["Note"] = noteEdit.Text;
            item.Save();
            // Setting DialogResult closes the modal dialog and tells MoneyListForm.Edit to reload
            // the grid.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 收支明细，BindGrid 按条件重新载入
    /// </summary>
    public class MoneyListForm : RecordListForm
    {
        public MoneyListForm() : base("收支明细", "", "Id")
        {
            // The base list's own buttons are removed and replaced by these four.
            buttons.Controls.Clear();
            AddButton("incomeButton", "收入", delegate { New(0); });
            AddButton("expenseButton", "支出", delegate { New(1); });
            AddButton("openButton", "打开", delegate { Open(); });
            AddButton("refreshButton", "刷新", delegate { BindGrid(""); });
        }

        /// <summary>
        /// filter is raw SQL inserted after WHERE, and an empty string lists every item; for
        /// example "i.Mode = 0" lists only income. The LEFT JOIN keeps items whose TypeId has no
        /// MoneyType row, with an empty category. Rows are sorted by date, then Id.
        /// </summary>
        public void BindGrid(string filter)
        {
            gridControl.DataSource = AppObjects.AccessDB.GetDataTable("SELECT i.Id, i.ItemDate AS 日期, CASE i.Mode WHEN 0 THEN '收入' ELSE '支出' END AS 收支, t.TypeName AS 类别, i.Amount AS 金额, i.Note AS 备注"
                + " FROM MoneyItem i LEFT JOIN MoneyType t ON t.Id = i.TypeId" + (filter == "" ? "" : " WHERE " + filter) + " ORDER BY i.ItemDate, i.Id", Text);
        }

        protected override void LoadRecords()
        {
            BindGrid("");
        }

        private void New(int mode)
        {
            Edit(new MoneyItemForm { Mode = mode });
        }

        private void Open()
        {
            // When the focused row gives no Id value, nothing opens.
            object id = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (id != null)
                Edit(new MoneyItemForm { Id = (int)id });
        }

        private void Edit(MoneyItemForm form)
        {
            // The form is disposed after ShowDialog, and the grid reloads only on OK, so Cancel
            // leaves it unchanged.
            using (form)
                if (form.ShowDialog() == DialogResult.OK)
                    BindGrid("");
        }
    }

    /// <summary>
    /// 收支统计：按类别和月份合计收入、支出和结余
    /// </summary>
    public class MoneyReportForm : ReportForm
    {
        /// <summary>
        /// Three sums are shared by both halves of the report. 结余 is income minus everything else;
        /// for example, 100 of income and 30 of expense give 收入 100, 支出 30, 结余 70.
        /// </summary>
        private const string Totals = "SUM(CASE WHEN i.Mode = 0 THEN i.Amount ELSE 0 END) AS 收入, SUM(CASE WHEN i.Mode = 1 THEN i.Amount ELSE 0 END) AS 支出,"
            + " SUM(CASE WHEN i.Mode = 0 THEN i.Amount ELSE -i.Amount END) AS 结余";

        /// <summary>
        /// UNION ALL stacks per-category rows and per-month rows, and 分组 tells them apart. strftime
        /// turns each date into a year-month key, so one month forms one row. Items with no
        /// matching type form one category group with an empty name.
        /// </summary>
        public MoneyReportForm() : base("收支统计",
            "SELECT '类别' AS 分组, t.TypeName AS 项目, " + Totals + " FROM MoneyItem i LEFT JOIN MoneyType t ON t.Id = i.TypeId GROUP BY i.TypeId"
            + " UNION ALL SELECT '月份', strftime('%Y-%m', i.ItemDate), " + Totals + " FROM MoneyItem i GROUP BY strftime('%Y-%m', i.ItemDate)") { }
    }

    /// <summary>
    /// 电子表格：打开 .xls/.xlsx 文件，每个工作表一页，表格中是它的单元格
    /// </summary>
    public class SpreadSheetForm : XtraForm
    {
        private ButtonEdit fileEdit;
        private DevExpress.XtraTab.XtraTabControl sheetTabs;

        public SpreadSheetForm()
        {
            fileEdit = new ButtonEdit { Name = "fileEdit", Dock = DockStyle.Top };
            fileEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Glyph, "打开") });
            fileEdit.ButtonClick += new ButtonPressedEventHandler(fileEdit_ButtonClick);
            sheetTabs = new DevExpress.XtraTab.XtraTabControl { Name = "sheetTabs", Dock = DockStyle.Fill };
            ClientSize = new System.Drawing.Size(640, 420);
            Controls.Add(sheetTabs);
            Controls.Add(fileEdit);
            Text = "电子表格";
        }

        // Button 0 picks the file; the other opens it.
        private void fileEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 0 is the first, plain button. The path is filled in only when the file dialog
            // returns OK.
            if (e.Button.Index == 0)
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel 文件(*.xls;*.xlsx)|*.xls;*.xlsx" })
                    if (dialog.ShowDialog() == DialogResult.OK)
                        fileEdit.Text = dialog.FileName;
                return;
            }
            // A path that does not exist does nothing.
            if (!File.Exists(fileEdit.Text))
                return;
            Aspose.Cells.Workbook book = new Aspose.Cells.Workbook();
            book.Open(fileEdit.Text);
            // Old tabs are cleared only after the workbook has opened, so a file that fails to
            // open leaves the earlier tabs in place.
            sheetTabs.TabPages.Clear();
            for (int s = 0; s < book.Worksheets.Count; s++)
            {
                Aspose.Cells.Cells cells = book.Worksheets[s].Cells;
                DataTable table = new DataTable(book.Worksheets[s].Name);
                // MaxColumn and MaxRow are the last used indexes, so the loops are inclusive.
                // Columns are named by letter from index, so column 0 is "A".
                for (int c = 0; c <= cells.MaxColumn; c++)
                    table.Columns.Add(((char)('A' + c)).ToString());
                for (int r = 0; r <= cells.MaxRow; r++)
                {
                    DataRow row = table.NewRow();
                    for (int c = 0; c <= cells.MaxColumn; c++)
                        row[c] = cells[r, c].StringValue;
                    table.Rows.Add(row);
                }
                DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
                grid.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
                grid.DataSource = table;
                DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage { Text = table.TableName };
                page.Controls.Add(grid);
                sheetTabs.TabPages.Add(page);
            }
        }
    }
}
