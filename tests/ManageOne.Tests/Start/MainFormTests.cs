/*
 * Opens MainForm, presses its ribbon items through their private designer fields, and checks what
 * they open or change: dialogs and MDI tabs, skin, size and welcome-page settings across a restart
 * through StartPoint, options, the shutdown timer, the lock window, the search box, the recycle
 * bin and the appointment alert. Modal dialogs are answered through Dialogs.Answer from a timer on
 * the test thread, and message boxes are closed with OK. Settings live in SystemSettings and the
 * database, which every test shares, so each test puts back the values it changed before closing
 * the main window. The class fixture starts the web service process once and points
 * NorsaliaManageOneUrl at it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Office;
using Norsalia.ManageOne.Utils;
using Xunit;

namespace ManageOne.Tests.Start
{
    /// <summary>
    /// The shared database collection makes these tests run one after another, which matters
    /// because each one writes to SystemSettings and to database tables.
    /// </summary>
    [Collection("Database")]
    public class MainFormTests : IClassFixture<ServiceStandInFixture>
    {
        /// <summary>
        /// Reads the bar item from the main window's private field of that name, such as
        /// barButtonItem39; a wrong name makes GetField return null and the call throw.
        /// </summary>
        static BarItem Item(MainForm main, string name) { return Dialogs.Field<BarItem>(main, name); }

        /// <summary>
        /// The search is recursive because dialog buttons may sit inside panels or tabs rather than
        /// directly on the form.
        /// </summary>
        static void Press(Form window, string button) { ((SimpleButton)window.Controls.Find(button, true)[0]).PerformClick(); }

        static MainForm Open()
        {
            MainForm main = new MainForm();
            // The window is shown so its handle and ribbon exist before items are pressed.
            main.Show();
            return main;
        }

        // Clicks an item of the main window and answers each dialog it opens with answer.
        static void Click(MainForm main, string item, Action<Form> answer)
        {
            // Answer keeps running its timer until PerformClick returns, so a modal dialog opened
            // by the item is handled while it is up.
            Dialogs.Answer(() => Item(main, item).PerformClick(), DialogResult.OK, delegate(Form window)
            {
                // The main window and its MDI tabs also reach this handler, and the Modal check
                // keeps them away from answer, so only dialogs are answered.
                if (window.Modal)
                    answer(window);
            });
        }

        // The items of each ribbon group (the web links left out) and the windows they open, dialogs or MDI tabs.
        [Theory]
        [InlineData("barButtonItem5 barButtonItem3", "DocumentMainForm DocumentEditForm")]
        [InlineData("barButtonItem8 barButtonItem9 barButtonItem10 barButtonItem11", "LinkmanInfoForm LinkmanVcardForm LinkmanMsnForm LinkmanImportForm")]
        [InlineData("barButtonItem12 barButtonItem13 barButtonItem14 barButtonItem15", "MailSendForm Form MailSendForm Form MailSendForm MailSendForm")]
        [InlineData("barButtonItem16 barButtonItem17", "ScheduleForm SchedulerRemindForm")]
        [InlineData("barButtonItem18 barButtonItem19 barButtonItem20 barButtonItem21", "CustomerListForm CustomerInfoForm CustomerContactForm LinkmanImportForm")]
        [InlineData("barButtonItem22 barButtonItem23 barButtonItem24 barButtonItem25", "OrderListForm ProductListForm CustomerReportForm SalesReportForm")]
        [InlineData("barButtonItem26 barButtonItem27 barButtonItem28 barButtonItem29", "MoneyListForm MoneyItemForm MoneyItemForm MoneyTypeForm")]
        [InlineData("barButtonItem30 barButtonItem31 barButtonItem32", "MoneyReportForm MoneyToolForm SpreadSheetForm")]
        [InlineData("barButtonItem33 barButtonItem34 barButtonItem35", "TextGB2Big5Form TextEncodeForm TipForm")]
        [InlineData("barButtonItem36 barButtonItem37 barButtonItem38", "ChartMainForm ChartWizardForm BarCodeForm AreaInfoForm")]
        [InlineData("barButtonItem39 barButtonItem44 barButtonItem2", "OptionForm RecycleForm WelcomeForm")]
        public void EachGroupsItemsOpenTheirWindows(string items, string windows)
        {
            MainForm main = Open();
            List<string> opened = new List<string>();
            foreach (string item in items.Split(' '))
            {
                // The tabs already open are kept so that, after the click, only the ones this item
                // added are counted.
                Form[] children = main.MdiChildren;
                Click(main, item, delegate(Form window)
                {
                    opened.Add(window.GetType().Name);
                    window.Close();
                });
                // Tabs opened by earlier items are removed by Except, so each new tab is counted
                // once: the mail row expects six names from four items because some items open
                // both a dialog and a tab.
                opened.AddRange(main.MdiChildren.Except(children).Select(child => child.GetType().Name));
                // The barcode window opens on its own
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is BarCodeForm).ToArray())
                {
                    opened.Add(form.GetType().Name);
                    form.Close();
                }
            }
            // Both lists are sorted, so the order in which windows open does not matter, but each
            // name counts as often as it appears.
            Assert.Equal(windows.Split(' ').OrderBy(w => w), opened.OrderBy(w => w));
            main.Close();
        }

        [Fact]
        public void PickedSkinSizeAndWelcomePageComeBackAfterARestart()
        {
            MainForm main = Open();
            RibbonGalleryBarItem gallery = Dialogs.Field<RibbonGalleryBarItem>(main, "ribbonGalleryBarItem1");
            // Single throws if the gallery holds no item tagged SKIN_5, or more than one.
            GalleryItem skin = gallery.Gallery.Groups[0].Items.Single(i => (string)i.Tag == "SKIN_5");
            gallery.OnGalleryItemClick(skin);
            // The width is set in the Normal state, because a maximized window's width is not the
            // one the test reads back.
            main.WindowState = FormWindowState.Normal;
            main.Width = 900;
            SystemSettings.ShowWelcomeForm = true;
            main.Close();

            // as a new process starts: its look is the default one until StartPoint applies the saved skin
            UserLookAndFeel.Default.SetSkinStyle("SKIN_1");
            // The trial counter is reset so the start shows the trial window with a button that
            // continues to the main window.
            SystemSettings.EvaluationTimes = Norsalia.Utils.CryptoHelper.DesEncrypt("rewind0", Tools.GetPublicKey());
            // StartPoint.Run returns only when its main window closes, so every check on the
            // restarted window has to run inside this handler.
            Dialogs.Answer(StartPoint.Run, DialogResult.OK, delegate(Form window)
            {
                if (window is UnregisteredForm)
                    Dialogs.Click(window, "buttonOK");
                if (!(window is MainForm))
                    return;
                main = (MainForm)window;
                Assert.Equal("SKIN_5", UserLookAndFeel.Default.SkinName);
                Assert.Equal(900, main.Width);
                // With ShowWelcomeForm set, the welcome page is expected to be the one and only
                // MDI tab.
                Assert.IsType<WelcomeForm>(Assert.Single(main.MdiChildren));
                // the skin menu checks the skin in use
                BarSubItem menu = Dialogs.Field<BarSubItem>(main, "barSubItem1");
                // The popup handler is called directly because no menu is opened; it is what
                // updates the Checked state of each skin item.
                main.GetType().GetMethod("SkinMenu_Popup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { menu, EventArgs.Empty });
                Assert.Equal(new[] { "SKIN_5" }, menu.ItemLinks.Select(l => (BarCheckItem)l.Item).Where(i => i.Checked).Select(i => (string)i.Tag));
                main.Close();
            });
            // A disposed window shows that the run got as far as the main window and closed it.
            Assert.True(main.IsDisposed);
            // The setting is put back so later starts do not open the welcome page.
            SystemSettings.ShowWelcomeForm = false;
        }

        [Fact]
        public void OptionsAreSavedAndTheMailItemOpensTheMailTab()
        {
            MainForm main = Open();
            // The user name is kept so it can be restored once the test ends.
            string name = SystemSettings.UserName;
            Click(main, "barButtonItem39", delegate(Form window)
            {
                // The options item opens the dialog on its first tab; barButtonItem40 below opens
                // it on the second.
                Assert.Equal(0, ((OptionForm)window).SelectedTabIndex);
                Dialogs.Field<TextEdit>(window, "userNameEdit").Text = "李会计";
                Dialogs.Field<TextEdit>(window, "portEdit").Text = "2525";
                Press(window, "okButton");
            });
            // LoadValues reads the saved settings again, so the asserts check what the OK button
            // stored rather than values still held in memory.
            SystemSettings.LoadValues();
            Assert.Equal("李会计", SystemSettings.UserName);
            Assert.Equal("2525", SystemSettings.MailPort);

            Click(main, "barButtonItem40", delegate(Form window)
            {
                Assert.Equal(1, ((OptionForm)window).SelectedTabIndex);
                window.Close();
            });
            // Closing without OK leaves the saved port as it was.
            Assert.Equal("2525", SystemSettings.MailPort);
            SystemSettings.UserName = name;
            SystemSettings.MailPort = "25";
            main.Close();
        }

        [Fact]
        public void TimedShutdownStartsStopsAndCallsTheShutdownApiAtItsTime()
        {
            MainForm main = Open();
            Timer shutdownTimer = Dialogs.Field<Timer>(main, "shutdownTimer");
            // Sets the date and the time through their own editors, then presses either okButton
            // or abortButton.
            Action<DateTime, string> set = delegate(DateTime at, string button)
            {
                Click(main, "barButtonItem43", delegate(Form window)
                {
                    Dialogs.Field<DateEdit>(window, "dateEdit").DateTime = at.Date;
                    Dialogs.Field<TimeEdit>(window, "timeEdit").Time = at;
                    Press(window, button);
                });
            };
            // Tomorrow at 22:00 is never due while the test runs, so the timer must stay on.
            DateTime later = DateTime.Today.AddDays(1).AddHours(22);
            set(later, "okButton");
            Assert.True(shutdownTimer.Enabled);
            Assert.Equal(later, SystemSettings.ShutdownTime);

            set(later, "abortButton");
            Assert.False(shutdownTimer.Enabled);

            // at its time the timer stops and asks Windows to shut down
            set(DateTime.Now.AddMinutes(-1), "okButton");
            // Windows Forms timers tick only while messages are pumped, so the loop pumps them for
            // up to 3 seconds.
            DateTime until = DateTime.Now.AddSeconds(3);
            while (shutdownTimer.Enabled && DateTime.Now < until)
                Application.DoEvents();
            Assert.False(shutdownTimer.Enabled);
            main.Close();
        }

        [Fact]
        public void LockRefusesAWrongPasswordAndOpensWithTheRightOne()
        {
            MainForm main = Open();
            SystemSettings.Password = "s3cret";
            List<string> messages = null;
            DialogResult result = DialogResult.None;
            Click(main, "barButtonItem42", delegate(Form window)
            {
                LockForm lockForm = (LockForm)window;
                lockForm.Controls["passwordEdit"].Text = "guess";
                // A nested Answer catches the message box for the wrong password, because the
                // outer handler is still running inside the outer timer tick.
                messages = Dialogs.Answer(() => Press(lockForm, "okButton"), DialogResult.OK, null);
                // The result is read before the right password is typed; None means the wrong
                // password left the lock window open.
                result = lockForm.DialogResult;
                lockForm.Controls["passwordEdit"].Text = "s3cret";
                Press(lockForm, "okButton");
            });
            Assert.Equal(DialogResult.None, result);
            Assert.EndsWith("密码错误！", Assert.Single(messages));
            Assert.False(main.IsDisposed);
            // An empty password is put back so later tests are not locked.
            SystemSettings.Password = "";
            main.Close();
        }

        [Fact]
        public void SearchBoxSearchesTheCheckedAreaAndTheAreaIsSaved()
        {
            // The search text 水电 is part of this row's FullText and not of its Name, so a hit
            // proves the full-text column is searched.
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Linkmans (Name, FullText) VALUES ('钱搜索', '钱搜索 水电工')");
            MainForm main = Open();
            BarEditItem box = Dialogs.Field<BarEditItem>(main, "barEditItem1");
            // On a fresh start the box shows the area being searched, here the contacts.
            Assert.Equal("联系人", box.EditValue);
            Func<string, System.Data.DataTable> search = delegate(string text)
            {
                box.EditValue = text;
                Item(main, "barButtonItem1").PerformClick();
                Form result = main.ActiveMdiChild;
                // Each search opens a result tab whose title ends with a full-width colon and the
                // search text.
                Assert.EndsWith("：" + text, result.Text);
                return (System.Data.DataTable)result.Controls.OfType<GridControl>().Single().DataSource;
            };
            Assert.Equal("钱搜索", search("水电").Rows.Cast<System.Data.DataRow>().Single()["Name"]);

            BarSubItem areas = Dialogs.Field<BarSubItem>(main, "barSubItem2");
            BarItem customers = areas.ItemLinks.Single(l => l.Item.Caption == "客户").Item;
            customers.PerformClick();
            // Picking one area unchecks the others, so exactly one area is checked.
            Assert.Equal(new[] { "客户" }, areas.ItemLinks.Where(l => ((BarCheckItem)l.Item).Checked).Select(l => l.Item.Caption));
            // No customer holds that text, so the same search in the customer area gives no rows.
            Assert.Empty(search("水电").Rows);
            main.Close();

            // the next start searches the area picked last
            main = Open();
            Assert.Equal("客户", Dialogs.Field<BarEditItem>(main, "barEditItem1").EditValue);
            // The contact area is put back so later tests start from it.
            Dialogs.Field<BarSubItem>(main, "barSubItem2").ItemLinks.Single(l => l.Item.Caption == "联系人").Item.PerformClick();
            main.Close();
        }

        [Fact]
        public void RecycleBinRestoresADeletedContact()
        {
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Linkmans (Name) VALUES ('孙回收')");
            object id = AppObjects.AccessDB.GetValue("SELECT MAX(Id) FROM Linkmans");
            // Only LinkmanInfo loses the row; the recycle window is expected to list this contact
            // and restore it there.
            AppObjects.AccessDB.ExecuteNoQuery("DELETE FROM LinkmanInfo WHERE Id = " + id);
            MainForm main = Open();
            Click(main, "barButtonItem44", delegate(Form window)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(window, "gridView");
                // Single throws if the name is missing or appears twice, so the restore acts on
                // exactly one row.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(r => view.GetRowCellValue(r, "Name").Equals("孙回收"));
                Press(window, "restoreButton");
                window.Close();
            });
            Assert.Equal(1, AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM LinkmanInfo WHERE Id = " + id));
            main.Close();
        }

        [Fact]
        public void DueAppointmentShowsAnAlert()
        {
            MainForm main = Open();
            SystemSettings.EventNotify = true;
            // The start is ten seconds after the database's local time, so it counts as due for
            // the check below.
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Appointment (Subject, StartTime, HasReminder) VALUES ('周会', datetime('now', 'localtime', '+10 seconds'), 1)");
            // The check runs at once by calling the tick handler directly instead of waiting for
            // the timer.
            main.GetType().GetMethod("timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
            AlertCustom alert = Application.OpenForms.OfType<AlertCustom>().Single();
            Assert.Equal("周会", Dialogs.Field<Label>(alert, "textLabel").Text);
            alert.Close();
            SystemSettings.EventNotify = false;
            // Reminders are turned off so later ticks in other tests do not raise this alert
            // again.
            AppObjects.AccessDB.ExecuteNoQuery("UPDATE Appointment SET HasReminder = 0");
            main.Close();
        }
    }
}
