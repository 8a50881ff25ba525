/*
 * Drives MailSendForm against a local SMTP sink: one test picks a contact from the contact list
 * and sends a single mail, and the other bulk-mails a semicolon-separated address list while
 * reading the progress window. Send writes SystemSettings.MailPort and MailAddress and then clicks
 * the form's send button. Any message box is answered OK, and Send returns what sink.Wait() gives,
 * which the tests search for SMTP text such as RCPT TO lines.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ManageOne.Tests.Core;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Office;
using Xunit;

namespace ManageOne.Tests.Office
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never touch the
    /// shared database at the same time as the other "Database" classes.
    /// </summary>
    [Collection("Database")]
    public class MailTests
    {
        static string Send(MailSendForm form, int sessions, Action<Form> onWindow)
        {
            SmtpSink sink = new SmtpSink(sessions);
            // The settings are written before the click, so the send reads the sink's port and not
            // a real server's.
            SystemSettings.MailPort = sink.Port.ToString();
            SystemSettings.MailAddress = "me@manageone.test";
            Dialogs.Answer(() => Dialogs.Field<SimpleButton>(form, "sendButton").PerformClick(), DialogResult.OK, onWindow);
            return sink.Wait();
        }

        [Fact]
        public void MailToAContactPickedFromTheListReachesTheServer()
        {
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO Linkmans (Name, Email) VALUES ('邮件联系人', 'lin@x.test')");
            MailSendForm form = new MailSendForm { MailListMode = 1 };
            Form main = null;
            // as MainForm opens it for the contacts: the contact list comes up first
            Dialogs.Answer(() => main = Dialogs.ShowAsChild(form), DialogResult.OK, delegate(Form window)
            {
                // Only the contact picker is acted on; the MDI host and the mail form also pass
                // through this handler and are skipped.
                if (window.Text != "选择联系人")
                    return;
                CheckedListBox list = (CheckedListBox)window.Controls["addressList"];
                // The list shows each contact as its name followed by the address in angle
                // brackets, which matches the row inserted above; if the text differs, IndexOf
                // gives -1 and SetItemChecked throws.
                list.SetItemChecked(list.Items.IndexOf("邮件联系人 <lin@x.test>"), true);
                ((Button)window.Controls["okButton"]).PerformClick();
            });
            // Picking the contact fills the recipient box with the bare address, without the name.
            Assert.Equal("lin@x.test", form.Controls.Find("toEdit", true)[0].Text);
            form.Controls.Find("subjectEdit", true)[0].Text = "Quote 42";
            form.Controls.Find("bodyEdit", true)[0].Text = "Please see the price list";

            string session = Send(form, 1, null);
            Assert.Contains("RCPT TO:<lin@x.test>", session);
            Assert.Contains("Subject: Quote 42", session);
            Assert.Contains("Please see the price list", session);
            main.Close();
        }

        [Fact]
        public void BulkMailSkipsEmptyAddressesAndCountsTheRefusedOne()
        {
            using (MailSendForm form = new MailSendForm())
            {
                form.Show();
                form.SetMail("a@x.test;;refused@x.test;b@x.test");
                ProgressBarControl progress = null;
                string caption = null;
                // Of the four entries one is empty, which leaves three addresses, so the sink is
                // built for 3 sessions and the progress maximum is expected to be 3.
                string sessions = Send(form, 3, delegate(Form window)
                {
                    if (!(window is MailSendThreadForm))
                        return;
                    progress = Dialogs.Field<ProgressBarControl>(window, "progressBar");
                    DateTime until = DateTime.Now.AddSeconds(20);
                    // The handler runs inside the timer tick, so it pumps messages itself until
                    // the finish text shows or 20 seconds pass; the caption is read only after
                    // that.
                    while (Dialogs.Field<LabelControl>(window, "labelInfo").Text != "邮件群发完成！" && DateTime.Now < until)
                        Application.DoEvents();
                    caption = window.Text;
                    window.Close();
                });
                Assert.Contains("RCPT TO:<a@x.test>", sessions);
                Assert.Contains("RCPT TO:<b@x.test>", sessions);
                Assert.Equal(3, progress.Properties.Maximum);
                Assert.Equal(3, progress.EditValue);
                Assert.Contains("失败: 1", caption);
            }
        }
    }
}
