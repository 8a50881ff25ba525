/*
 * Drives the customer windows end to end against the shared test database. Fields are filled and
 * buttons clicked through the forms' own named controls, and results are read back both by SQL and
 * by reopening the windows. The delegates passed to Dialogs.Answer test the window type and return
 * early for any other, so each fills only the form it is meant for. Saved rows are found again by
 * the distinct names typed in, so those names must stay unique in their tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.CRM;
using Norsalia.ManageOne.Office;
using Xunit;

namespace ManageOne.Tests.CRM
{
    /// <summary>
    /// The xUnit collection keeps these tests from running in parallel with the other classes in
    /// "Database", which use the same database.
    /// </summary>
    [Collection("Database")]
    public class CustomerTests
    {
        static T Field<T>(object form, string name) { return Dialogs.Field<T>(form, name); }

        static void Click(object form, string button) { Field<Button>(form, button).PerformClick(); }

        static void ShowPage(CustomerInfoForm form, string page)
        {
            Field<XtraTabControl>(form, "xtraTabControl1").SelectedTabPage = Field<XtraTabPage>(form, page);
        }

        /// <summary>
        /// The argument is everything after FROM, table and WHERE clause together; the result is
        /// unboxed as int.
        /// </summary>
        static int Count(string sql) { return (int)AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM " + sql); }

        static CustomerInfoForm OpenCustomer(int id)
        {
            CustomerInfoForm form = new CustomerInfoForm();
            // Set before Show, so the form loads this customer when it opens.
            Dialogs.SetField(form, "CustomerID", id);
            return form;
        }

        [Fact]
        public void NewCustomerIsSavedAndReopensFromItsContact()
        {
            // as MainForm opens it: a new customer in a dialog
            Dialogs.Answer(() => new CustomerInfoForm().ShowDialog(), DialogResult.OK, delegate(Form window)
            {
                if (!(window is CustomerInfoForm))
                    return;
                Field<TextEdit>(window, "_nameTextEdit").Text = "华北机械";
                Field<TextEdit>(window, "_addressTextEdit").Text = "北京市海淀区";
                Field<ButtonEdit>(window, "_emailTextEdit").Text = "sales@huabei.test";
                Field<TextEdit>(window, "tbQQ").Text = "80001";
                Click(window, "simpleButton1");
            });
            // The name typed into _nameTextEdit is stored as Name1, which is how the new row is
            // found.
            int customer = (int)AppObjects.AccessDB.GetValue("SELECT Id FROM Customer WHERE Name1 = '华北机械'");

            using (LinkmanInfoForm contact = new LinkmanInfoForm())
            {
                contact.Show();
                // The customer's Id set here is what the query below reads back from the Customer
                // column of Linkmans.
                Field<LookUpEdit>(contact, "customerLookUpEdit").EditValue = customer;
                Field<TextEdit>(contact, "nameEdit").Text = "王工";
                Click(contact, "saveButton");
            }
            int linkman = (int)AppObjects.AccessDB.GetValue("SELECT Id FROM Linkmans WHERE Name = '王工'");
            Assert.Equal(customer, AppObjects.AccessDB.GetValue("SELECT Customer FROM Linkmans WHERE Id = " + linkman));

            string name = null, address = null, email = null, qq = null;
            using (LinkmanInfoForm contact = new LinkmanInfoForm())
            {
                contact.Id = linkman;
                contact.Show();
                // customerButton opens the linked customer's window; the delegate reads its fields
                // and closes it rather than confirming.
                Dialogs.Answer(() => Click(contact, "customerButton"), DialogResult.OK, delegate(Form window)
                {
                    if (!(window is CustomerInfoForm))
                        return;
                    name = Field<TextEdit>(window, "_nameTextEdit").Text;
                    address = Field<TextEdit>(window, "_addressTextEdit").Text;
                    email = Field<ButtonEdit>(window, "_emailTextEdit").Text;
                    // QQ is read only after its tab page is selected.
                    ShowPage((CustomerInfoForm)window, "pageProp");
                    qq = Field<TextEdit>(window, "tbQQ").Text;
                    window.Close();
                });
            }
            Assert.Equal(new[] { "华北机械", "北京市海淀区", "sales@huabei.test", "80001" }, new[] { name, address, email, qq });

            // refreshed for a new customer, the window keeps nothing of the one it showed
            AppObjects.AccessDB.ExecuteNoQuery("UPDATE Customer SET Mobile = '13900000000' WHERE Id = ?", customer);
            // The mobile number was written straight to the table, so seeing it shows the form
            // reads the database when shown.
            using (CustomerInfoForm form = OpenCustomer(customer))
            {
                form.Show();
                Assert.Equal("13900000000", Field<TextEdit>(form, "_mobileTextEdit").Text);
                Dialogs.SetField(form, "CustomerID", 0);
                // RefreshData is private, hence reflection; with CustomerID at 0 it must clear the
                // mobile field rather than keep the previous customer's.
                form.GetType().GetMethod("RefreshData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
                Assert.Equal("", Field<TextEdit>(form, "_mobileTextEdit").Text);
            }
        }

        [Fact]
        public void OrderContactAndContactRecordAddedFromTheCustomerAreIts()
        {
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Customer (Name1) VALUES ('另一客户'), ('统计客户')");
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Product (ProductName, Unit, Spec) VALUES ('钢板', '吨', '10mm'), ('螺栓', '件', 'M8')");
            // Only 统计客户 is used below; it is new, so the stat page counts checked at the end hold
            // only what this test adds.
            int customer = (int)AppObjects.AccessDB.GetValue("SELECT Id FROM Customer WHERE Name1 = '统计客户'");
            using (CustomerInfoForm form = OpenCustomer(customer))
            {
                form.Show();
                string[] products = { "钢板", "螺栓" };
                decimal[] counts = { 2.5m, 1.5m };
                int lines = 0;
                decimal total = 0;
                Dialogs.Answer(() => Click(form, "_ordersButton"), DialogResult.OK, delegate(Form window)
                {
                    if (window is OrderInfoForm)
                        window.BeginInvoke((Action)delegate
                        {
                            DevExpress.XtraBars.BarItem add = Field<DevExpress.XtraBars.BarItem>(window, "addBtn");
                            add.PerformClick();
                            add.PerformClick();
                            total = Field<CalcEdit>(window, "CarryCost").Value;
                            Click(window, "btnOK");
                        });
                    if (!(window is OrderProductInfoForm))
                        return;
                    Field<LookUpEdit>(window, "productLookUp").EditValue = products[lines];
                    // lines advances per product window, so the first click takes 钢板 at 2.5 and
                    // the second 螺栓 at 1.5.
                    Field<CalcEdit>(window, "countEdit").Value = counts[lines++];
                    Click(window, "okButton");
                });
                // 4 is 2.5 + 1.5, the two counts entered.
                Assert.Equal(4m, total);
                // [Order] is bracketed because ORDER is a reserved word; its rows hang off this
                // customer's single Orders row through ParentID.
                Assert.Equal(2, Count("[Order] WHERE ParentID = (SELECT OrderID FROM Orders WHERE CustomerID = " + customer + ")"));

                Dialogs.Answer(() => Click(form, "_activitiesButton"), DialogResult.OK, delegate(Form window)
                {
                    if (!(window is CustomerContactInfoForm))
                        return;
                    Field<CheckEdit>(window, "emailReminderCheck").Checked = true;
                    // The date is two days ahead, so the reminder lies in the future, unlike the
                    // refused case in the last test.
                    Field<DateEdit>(window, "nextDateEdit").DateTime = DateTime.Today.AddDays(2);
                    Field<ButtonEdit>(window, "emailToEdit").Text = "wang@huabei.test";
                    Field<MemoEdit>(window, "contentMemo").Text = "报价跟进";
                    Click(window, "okButton");
                });
                Assert.Equal(1, Count("EmailReminder WHERE EmailTo = 'wang@huabei.test'"));
                // saved without a type or method, the record opens again
                using (CustomerContactInfoForm record = new CustomerContactInfoForm())
                {
                    // The record is reopened by its SalesContact Id alone, though it was saved
                    // with no type or method chosen.
                    Dialogs.SetField(record, "salesContactId", AppObjects.AccessDB.GetValue("SELECT Id FROM SalesContact WHERE CustomerID = " + customer));
                    record.Show();
                    Assert.Equal("报价跟进", Field<MemoEdit>(record, "contentMemo").Text);
                }

                Dialogs.Answer(() => Click(form, "_contactsButton"), DialogResult.OK, delegate(Form window)
                {
                    if (!(window is LinkmanInfoForm))
                        return;
                    Field<TextEdit>(window, "nameEdit").Text = "统计联系人";
                    Click(window, "saveButton");
                });
                ShowPage(form, "pageContacts");
                // Single fails if the grid holds more than one contact, so the page must list this
                // customer's contacts only.
                Assert.Equal("统计联系人", ((DataTable)Field<GridControl>(form, "gridControl1").DataSource).Rows.Cast<DataRow>().Single()["Name"]);

                ShowPage(form, "pageStat");
                Assert.Equal("1", Field<LabelControl>(form, "labelOrderCount").Text);
                Assert.Equal(4m, decimal.Parse(Field<LabelControl>(form, "labelOrderAmount").Text));
                Assert.Equal("1", Field<LabelControl>(form, "labelContactCount").Text);
            }
        }

        [Fact]
        public void ReminderForAPastTimeIsRefused()
        {
            using (CustomerContactInfoForm form = new CustomerContactInfoForm())
            {
                form.Show();
                Field<CheckEdit>(form, "emailReminderCheck").Checked = true;
                Field<DateEdit>(form, "nextDateEdit").DateTime = DateTime.Today.AddDays(-1);
                int before = Count("SalesContact");
                // With no handler, Answer's result holds the one window the refused save opens,
                // and the SalesContact count stays the same.
                Assert.Single(Dialogs.Answer(() => Click(form, "okButton"), DialogResult.OK, null));
                Assert.Equal(before, Count("SalesContact"));
            }
        }
    }
}
