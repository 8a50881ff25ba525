/*
 * Drives the money forms through their controls. Entries are made in MoneyItemForm as a user would
 * make them, and the report, list, converter and spreadsheet windows are checked by reading their
 * grids and edits. Report and list windows are shown as MDI children through Dialogs.ShowAsChild
 * and closed with the returned main form. The class is in the Database collection, so it runs
 * after a fresh database file is made and not in parallel with the other database tests. Entries
 * made by one test stay for the others, so checks compare with a balance read first or select rows
 * by amount.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ManageOne.Tests.Start;
using Norsalia.ManageOne.Money;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace ManageOne.Tests.Money
{
    [Collection("Database")]
    public class MoneyTests : IClassFixture<ServiceStandInFixture>
    {
        /// <summary>
        /// Each grid here is bound to a DataTable, so the cast gives its rows; the control is found
        /// by its field name.
        /// </summary>
        static DataTable Rows(Form form) { return (DataTable)Dialogs.Field<GridControl>(form, "gridControl").DataSource; }

        // As MainForm enters one: a dialog in the mode of the item clicked.
        static void Enter(int mode, string type, decimal amount)
        {
            // Mode 0 enters income and mode 1 expense, as the first test's balance shows: 100
            // under mode 0 and 30 under mode 1 add 70.
            MoneyItemForm form = new MoneyItemForm { Mode = mode };
            DialogResult result = DialogResult.None;
            // ShowDialog blocks, so the form is filled in by the callback, which skips any window
            // other than the item form; clicking OK is expected to close the dialog with OK.
            Dialogs.Answer(() => result = form.ShowDialog(), DialogResult.OK, delegate(Form window)
            {
                if (!(window is MoneyItemForm))
                    return;
                ImageComboBoxEdit types = Dialogs.Field<ImageComboBoxEdit>(window, "typeCombo");
                // The combo's value is the item's Value, found by its visible description; Single
                // fails the test if the type is missing or listed twice.
                types.EditValue = types.Properties.Items.Cast<DevExpress.XtraEditors.Controls.ImageComboBoxItem>().Single(i => i.Description == type).Value;
                Dialogs.Field<CalcEdit>(window, "amountEdit").Value = amount;
                Dialogs.Field<SimpleButton>(window, "okButton").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            form.Dispose();
        }

        [Fact]
        public void IncomeAndExpenseShowInTheListAndTheMonthsBalance()
        {
            MoneyReportForm report = new MoneyReportForm();
            Form main = Dialogs.ShowAsChild(report);
            string month = DateTime.Today.ToString("yyyy-MM");
            // Refreshes the report and reads 结余 from this month's row. A month without a row
            // counts as 0, so the check works whether or not earlier entries exist.
            Func<decimal> balance = delegate
            {
                ((Button)report.Controls.Find("refreshButton", true)[0]).PerformClick();
                DataRow row = Rows(report).Select("分组 = '月份' AND 项目 = '" + month + "'").FirstOrDefault();
                return row == null ? 0 : Convert.ToDecimal(row["结余"]);
            };
            decimal before = balance();

            Enter(0, "销售收入", 100);
            Enter(1, "办公费用", 30);
            // 100 in and 30 out raise the month's balance by 70.
            Assert.Equal(before + 70, balance());

            MoneyListForm list = new MoneyListForm();
            list.MdiParent = main;
            list.Show();
            // The filter matches the two amounts just entered; the other tests here enter 1234.5,
            // 200.25 and 88.8, so only these two rows match.
            list.BindGrid("i.Amount IN (100, 30)");
            Assert.Equal(new[] { "收入", "支出" }, Rows(list).Select().Select(r => r["收支"].ToString()).ToArray());
            main.Close();
        }

        [Fact]
        public void ReportKeepsDecimalsUnderAWholeFirstRow()
        {
            // the first row, an income type's, has a whole 支出 of 0
            Enter(0, "销售收入", 1234.5m);
            Enter(1, "差旅费用", 200.25m);
            Enter(1, "差旅费用", 88.8m);
            MoneyReportForm report = new MoneyReportForm();
            Form main = Dialogs.ShowAsChild(report);
            DataTable rows = Rows(report);
            Assert.Equal(0, Convert.ToDouble(rows.Rows[0]["支出"]));
            // 200.25 + 88.8 = 289.05, so a fraction of 0.05 shows that the column kept its
            // decimals. Rounding to 2 places absorbs floating-point error, and the direct cast
            // requires the column to hold doubles.
            double spent = (double)rows.Select("分组 = '类别' AND 项目 = '差旅费用'").Single()["支出"];
            Assert.Equal(0.05, Math.Round(spent % 1, 2));
            main.Close();
        }

        [Fact]
        public void MoneyToolConvertsThroughTheServiceAndWritesAmountsInWords()
        {
            using (MoneyToolForm tool = new MoneyToolForm())
            {
                tool.Show();
                // Currency ids 13 and 1 are set straight on the look-ups; the expected 710.00 for
                // 100 depends on the rate returned for this pair.
                Dialogs.Field<LookUpEdit>(tool, "lkpMoney1").EditValue = 13;
                Dialogs.Field<LookUpEdit>(tool, "lkpMoney2").EditValue = 1;
                Dialogs.Field<CalcEdit>(tool, "BtnConvert").Value = 100;
                ButtonEdit rmb = Dialogs.Field<ButtonEdit>(tool, "txtRMB");
                // The first button of each ButtonEdit runs its action, and the result is written
                // back into that edit's text.
                rmb.PerformClick(rmb.Properties.Buttons[0]);
                Assert.Equal("710.00", rmb.Text);

                Dialogs.Field<CalcEdit>(tool, "calcAmount").Value = 1234.56m;
                ButtonEdit words = Dialogs.Field<ButtonEdit>(tool, "txtDollar");
                words.PerformClick(words.Properties.Buttons[0]);
                // 1234.56 in capital Chinese numerals: 壹仟贰佰叁拾肆 for 1234, 圆, then 伍角陆分 for 0.56.
                Assert.Equal("壹仟贰佰叁拾肆圆伍角陆分", words.Text);
            }
        }

        [Fact]
        public void SpreadSheetShowsEachSheetsCells()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            XSSFWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("预算");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("项目");
            sheet.GetRow(0).CreateCell(1).SetCellValue("金额");
            sheet.CreateRow(1).CreateCell(0).SetCellValue("房租");
            sheet.GetRow(1).CreateCell(1).SetCellValue(3000);
            book.CreateSheet("备注").CreateRow(0).CreateCell(0).SetCellValue("无");
            using (FileStream stream = File.Create(file))
                book.Write(stream);
            using (SpreadSheetForm form = new SpreadSheetForm())
            {
                form.Show();
                ButtonEdit edit = Dialogs.Field<ButtonEdit>(form, "fileEdit");
                edit.Text = file;
                // The second button loads the file named in the text; each sheet becomes a tab
                // whose first control is a grid.
                edit.PerformClick(edit.Properties.Buttons[1]);
                DevExpress.XtraTab.XtraTabControl tabs = Dialogs.Field<DevExpress.XtraTab.XtraTabControl>(form, "sheetTabs");
                Assert.Equal(new[] { "预算", "备注" }, tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Text).ToArray());
                DataTable cells = (DataTable)((GridControl)tabs.TabPages[0].Controls[0]).DataSource;
                // Cells come back as text in columns named by letter, so the numeric 3000 in
                // column B reads "3000".
                Assert.Equal("3000", cells.Rows[1]["B"]);
            }
            File.Delete(file);
        }
    }
}
