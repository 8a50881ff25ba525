/*
 * Exercises the contact card window and its helper dialogs. It covers adding, finding, editing and
 * deleting a card, moving between cards, the weekly reminder filter and batch delete. It also
 * imports a vCard file and a messenger contact-list file. Contacts are added through the dialogs
 * or straight into Linkmans with SQL, and results are checked on the card view and in the
 * database. The class is in the Database collection, so each test sees contacts left by the others
 * and relies on counts read first or on the Id of its own rows.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Office;
using Xunit;

namespace ManageOne.Tests.Office
{
    [Collection("Database")]
    public class LinkmanTests
    {
        static void Click(object form, string item) { Dialogs.Field<BarItem>(form, item).PerformClick(); }

        static object Value(string sql) { return AppObjects.AccessDB.GetValue(sql); }

        // The card window's Load reads the group list, whose query is hidden text, and stops there (Mono then closes the
        // window); its cards are loaded here by Refresh, as after that point, without showing the window.
        static LinkmanForm OpenCards()
        {
            // The form is created but not shown; clicking barButtonItem10 loads the cards.
            LinkmanForm cards = new LinkmanForm();
            Click(cards, "barButtonItem10");
            return cards;
        }

        static int Add(string name)
        {
            // Name and FullText get the same text, placed straight into the SQL, so a name must
            // not contain a single quote. The new Id is taken as the largest, which holds because
            // the collection's tests run one at a time.
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Linkmans (Name, FullText) VALUES ('" + name + "', '" + name + "')");
            return (int)Value("SELECT MAX(Id) FROM Linkmans");
        }

        [Fact]
        public void ContactIsAddedFoundEditedAndDeletedFromTheCards()
        {
            LinkmanForm cards = OpenCards();
            LayoutView view = Dialogs.Field<LayoutView>(cards, "layoutView1");
            int before = view.RowCount;
            Dialogs.Answer(() => Click(cards, "barButtonItem1"), DialogResult.OK, delegate(Form window)
            {
                if (!(window is LinkmanInfoForm))
                    return;
                Dialogs.Field<TextEdit>(window, "nameEdit").Text = "赵钓鱼";
                // The memo text holds 水库, which the find step searches for later.
                Dialogs.Field<MemoEdit>(window, "memoEdit").Text = "周末喜欢去水库垂钓";
                Dialogs.Field<SimpleButton>(window, "saveButton").PerformClick();
            });
            Assert.Equal(before + 1, view.RowCount);
            int id = (int)Value("SELECT Id FROM Linkmans WHERE Name = '赵钓鱼'");

            // Starting from the first card, the find is expected to move focus to the card whose
            // memo contains 水库.
            view.MoveFirst();
            Dialogs.Answer(() => Click(cards, "barButtonItem5"), DialogResult.OK, delegate(Form window)
            {
                if (!(window is LinkmanFindForm))
                    return;
                Dialogs.Field<TextEdit>(window, "findEdit").Text = "水库";
                Dialogs.Field<SimpleButton>(window, "okButton").PerformClick();
            });
            Assert.Equal(id, view.GetFocusedRowCellValue("Id"));

            Dialogs.Answer(() => Click(cards, "barButtonItem2"), DialogResult.OK, delegate(Form window)
            {
                if (!(window is LinkmanInfoForm))
                    return;
                Dialogs.Field<TextEdit>(window, "jobEdit").Text = "采购经理";
                Dialogs.Field<SimpleButton>(window, "saveButton").PerformClick();
            });
            Assert.Equal("采购经理", view.GetFocusedRowCellValue("Job"));

            // Delete asks one question, answered Yes, and its text names the contact.
            string asked = Assert.Single(Dialogs.Answer(() => Click(cards, "barButtonItem4"), DialogResult.Yes, null));
            Assert.Contains("赵钓鱼", asked);
            Assert.Equal(0, Value("SELECT COUNT(*) FROM LinkmanInfo WHERE Id = " + id));
            Assert.Equal(before, view.RowCount);
            cards.Dispose();
        }

        [Fact]
        public void NextAndPreviousMoveOneCardAndTheReminderShowsTheWeeksContacts()
        {
            int first = Add("甲"), second = Add("乙");
            Add("丙");
            AppObjects.AccessDB.ExecuteNoQuery("UPDATE Linkmans SET NextRemindTime = '" + DateTime.Today.AddDays(3).ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE Id = " + second);
            LinkmanForm cards = OpenCards();
            LayoutView view = Dialogs.Field<LayoutView>(cards, "layoutView1");
            // Steps forward until the first added card is focused, so the next click must land on
            // the second.
            while (!view.GetFocusedRowCellValue("Id").Equals(first))
                Click(cards, "nextButton");
            Click(cards, "nextButton");
            Assert.Equal(second, view.GetFocusedRowCellValue("Id"));
            Click(cards, "previousButton");
            Assert.Equal(first, view.GetFocusedRowCellValue("Id"));

            // The reminder view shows contacts whose NextRemindTime falls in this week. Only 乙's
            // is set, three days ahead, so one card remains while no other contact has a reminder
            // this week.
            Click(cards, "barButtonItem7");
            Assert.Equal(1, view.RowCount);
            Assert.Equal(second, view.GetFocusedRowCellValue("Id"));
            cards.Dispose();
        }

        [Fact]
        public void BatchDeleteRemovesTheCheckedContactsOnly()
        {
            int keep = Add("留下"), drop1 = Add("删一"), drop2 = Add("删二");
            // Yes answers the confirmation raised by the OK button.
            Dialogs.Answer(() => new LinkmanBatchDeleteForm().ShowDialog(), DialogResult.Yes, delegate(Form window)
            {
                CheckedListBox list = Dialogs.Field<CheckedListBox>(window, "linkmanList");
                for (int i = 0; i < list.Items.Count; i++)
                {
                    object id = ((DataRowView)list.Items[i])["Id"];
                    // Only the two to drop are checked; every other item is set unchecked
                    // explicitly.
                    list.SetItemChecked(i, id.Equals(drop1) || id.Equals(drop2));
                }
                // the button asks first, in a message box of its own
                window.BeginInvoke((Action)(() => Dialogs.Field<SimpleButton>(window, "okButton").PerformClick()));
            });
            Assert.Equal(0, Value("SELECT COUNT(*) FROM LinkmanInfo WHERE Id IN (" + drop1 + "," + drop2 + ")"));
            Assert.Equal(1, Value("SELECT COUNT(*) FROM LinkmanInfo WHERE Id = " + keep));
        }

        [Fact]
        public void VcardAndMsnListsImportAsContacts()
        {
            string card = Path.GetTempFileName();
            // One vCard with three TEL lines: the plain voice number is expected in Phone and the
            // CELL one in Mobile, and N:张;伟 gives the name 张伟.
            File.WriteAllText(card, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:张;伟;;;\r\nTEL;TYPE=VOICE:010-6000\r\nTEL;TYPE=HOME,VOICE:010-7000\r\n"
                + "TEL;TYPE=CELL,VOICE:13900000000\r\nEMAIL;TYPE=INTERNET:zhang@x.test\r\nEND:VCARD\r\n");
            using (LinkmanVcardForm form = new LinkmanVcardForm())
            {
                form.Show();
                ButtonEdit file = Dialogs.Field<ButtonEdit>(form, "txtVCardFile");
                file.Text = card;
                // The second button imports the file; answering OK covers any message box the
                // import shows.
                Dialogs.Answer(() => file.PerformClick(file.Properties.Buttons[1]), DialogResult.OK, null);
            }
            // || joins the three columns with bars, so one query checks Phone, Mobile and Email
            // together.
            Assert.Equal("010-6000|13900000000|zhang@x.test", Value("SELECT Phone || '|' || Mobile || '|' || Email FROM Linkmans WHERE Name = '张伟'"));

            string list = Path.GetTempFileName();
            // Two contact addresses in the list; each is expected to become a contact with that
            // Email.
            File.WriteAllText(list, "<?xml version=\"1.0\"?><messenger><service name=\".NET Messenger Service\"><contactlist>"
                + "<contact>li.na@msn.test</contact><contact>chen@msn.test</contact></contactlist></service></messenger>");
            using (LinkmanMsnForm form = new LinkmanMsnForm())
            {
                form.Show();
                ButtonEdit file = Dialogs.Field<ButtonEdit>(form, "txtMsnFile");
                file.Text = list;
                Dialogs.Answer(() => file.PerformClick(file.Properties.Buttons[1]), DialogResult.OK, null);
            }
            Assert.Equal(2, Value("SELECT COUNT(*) FROM Linkmans WHERE Email IN ('li.na@msn.test', 'chen@msn.test')"));
        }
    }
}
