/*
 * Exercises the list and report windows inside a main window. A customer added from the customer
 * list gets an order, and the sales, order, contact and customer reports must show it; a second
 * test edits products in their list and checks the table. Dialogs.ShowAsChild returns the main
 * window, which later windows join as MdiParent and which is closed at the end.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.CRM;
using Xunit;

namespace ManageOne.Tests.CRM
{
    [Collection("Database")]
    public class ListTests
    {
        static DataTable Rows(Form form) { return (DataTable)Dialogs.Field<GridControl>(form, "gridControl").DataSource; }

        /// <summary>
        /// Searches all nested controls by name and takes the first match; an unknown name throws.
        /// </summary>
        static void Click(Form form, string button) { ((Button)form.Controls.Find(button, true)[0]).PerformClick(); }

        static decimal MonthTotal(Form report, string month)
        {
            // Refresh makes the report query again, so a total read after the order includes it.
            Click(report, "refreshButton");
            // Only the month-group row for the given month is read; with no such row the total is
            // 0, so a month without sales still compares.
            DataRow row = Rows(report).Select("分组 = '月份' AND 项目 = '" + month + "'").FirstOrDefault();
            return row == null ? 0 : Convert.ToDecimal(row["金额"]);
        }

        [Fact]
        public void CustomerFromTheListGetsAnOrderThatMovesTheMonthsSales()
        {
            CustomerListForm customers = new CustomerListForm();
            Form main = Dialogs.ShowAsChild(customers);
            Dialogs.Answer(() => Click(customers, "newButton"), DialogResult.OK, delegate(Form window)
            {
                if (!(window is CustomerInfoForm))
                    return;
                Dialogs.Field<TextEdit>(window, "_nameTextEdit").Text = "列表新客户";
                Dialogs.Field<SimpleButton>(window, "simpleButton1").PerformClick();
            });
            // The list shows the new customer once the dialog closes; its Id presets the order
            // below.
            DataRow customer = Rows(customers).Select("客户名称 = '列表新客户'").Single();

            SalesReportForm sales = new SalesReportForm();
            sales.MdiParent = main;
            sales.Show();
            string month = DateTime.Today.ToString("yyyy-MM");
            // Taken before the order because other tests in the collection may add sales in the
            // same month; only the difference is checked.
            decimal before = MonthTotal(sales, month);

            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Product (ProductName, Unit) VALUES ('列表钢板', '吨')");
            OrderInfoForm order = new OrderInfoForm();
            Dialogs.SetField(order, "CustomerID", customer["Id"]);
            Dialogs.Answer(() => order.ShowDialog(), DialogResult.OK, delegate(Form window)
            {
                if (window is OrderInfoForm)
                    window.BeginInvoke((Action)delegate
                    {
                        Dialogs.Field<DevExpress.XtraBars.BarItem>(window, "addBtn").PerformClick();
                        Dialogs.Field<SimpleButton>(window, "btnOK").PerformClick();
                    });
                if (!(window is OrderProductInfoForm))
                    return;
                Dialogs.Field<LookUpEdit>(window, "productLookUp").EditValue = "列表钢板";
                Dialogs.Field<CalcEdit>(window, "countEdit").Value = 12.5m;
                Dialogs.Field<SimpleButton>(window, "okButton").PerformClick();
            });

            OrderListForm orders = new OrderListForm();
            orders.MdiParent = main;
            orders.Show();
            Assert.Single(Rows(orders).Select("客户 = '列表新客户'"));
            // The month rises by 12.5, the count on the one line entered.
            Assert.Equal(before + 12.5m, MonthTotal(sales, month));

            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO SalesContact (CustomerID, ContactContent) VALUES (?, '报价跟进')", customer["Id"]);
            CustomerContactForm contacts = new CustomerContactForm();
            CustomerReportForm report = new CustomerReportForm();
            foreach (Form other in new Form[] { contacts, report })
            {
                other.MdiParent = main;
                other.Show();
            }
            Assert.Equal("报价跟进", Rows(contacts).Select("客户 = '列表新客户'").Single()["内容"]);
            // This is only a lower bound, since customers from other tests are counted by type
            // too.
            Assert.True(Convert.ToInt32(Rows(report).Select("分组 = '类型'").Sum(r => Convert.ToInt32(r["客户数"]))) >= 1);
            main.Close();
        }

        [Fact]
        public void ProductsEditedInTheListAreSaved()
        {
            using (ProductListForm products = new ProductListForm())
            {
                Dialogs.Answer(() => products.ShowDialog(), DialogResult.OK, delegate(Form window)
                {
                    if (!(window is ProductListForm))
                        return;
                    foreach (string name in new[] { "角钢", "槽钢" })
                    {
                        Click(window, "newButton");
                        // The values follow the grid table's columns in order, with the first left
                        // DBNull.
                        Rows(window).Rows.Cast<DataRow>().Last().ItemArray = new object[] { DBNull.Value, name, "根", "50x50", 30m };
                    }
                    Click(window, "saveButton");
                    DataRow saved = Rows(window).Select("ProductName = '角钢'").Single();
                    saved["Price"] = 32m;
                    // The second save must update 角钢 in place; the count below also shows 槽钢 was
                    // not inserted twice.
                    Click(window, "saveButton");
                    window.Close();
                });
            }
            Assert.Equal(32m, Convert.ToDecimal(AppObjects.AccessDB.GetValue("SELECT Price FROM Product WHERE ProductName = '角钢'")));
            Assert.Equal(1, AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM Product WHERE ProductName = '槽钢'"));
        }
    }
}
