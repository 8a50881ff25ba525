/*
 * Checks the start-up path: StartPoint.Run with the trial window and its start counter, the
 * thread-exception handler, the trial window at its limit, the register window, and the generated
 * web-service client against the local service process. The counter is stored DES-encrypted in
 * SystemSettings.EvaluationTimes with Tools.GetPublicKey(), and the Counter property reads and
 * writes its plain text. Every test sets the counter or the settings it depends on, because
 * SystemSettings is shared.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ManageOne.Tests.Core;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Utils;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Start
{
    [Collection("Database")]
    public class StartTests : IClassFixture<ServiceStandInFixture>
    {
        /// <summary>
        /// Plain-text view of the trial counter: the getter decrypts the stored value and the
        /// setter encrypts before storing, with the same key both ways.
        /// </summary>
        static string Counter
        {
            get { return CryptoHelper.DesDecrypt(SystemSettings.EvaluationTimes, Tools.GetPublicKey()); }
            set { SystemSettings.EvaluationTimes = CryptoHelper.DesEncrypt(value, Tools.GetPublicKey()); }
        }

        [Fact]
        public void StartCountsOneTrialStartAndHandsCrashesToTheHandler()
        {
            // The counter starts at zero uses, which the trial window is expected to show as 99
            // starts left.
            Counter = "rewind0";
            string shown = null;
            MainForm main = null;
            Dialogs.Answer(StartPoint.Run, DialogResult.OK, delegate(Form window)
            {
                if (window is MainForm)
                {
                    // Continue leads to the main window; it is closed as its exit item closes it
                    main = (MainForm)window;
                    // Closing the main window lets Run return, so the asserts after Answer can
                    // run.
                    main.Close();
                }
                if (!(window is UnregisteredForm))
                    return;
                shown = window.Controls["labelProtectionText"].Text;
                Dialogs.Click(window, "buttonOK");
            });
            Assert.Equal("未注册，您还可以试用99次。", shown);
            Assert.True(main.IsDisposed);
            // A single start moves the counter from 0 to 1.
            Assert.Equal("rewind1", Counter);

            // This window stays open while the handler runs, so the test can see that Ignore does
            // not end the program.
            Form open = new Form();
            open.Show();
            // The handler's message box is answered with Ignore, and its text has to name both the
            // exception type and its message.
            string message = Assert.Single(Dialogs.Answer(() => Application.OnThreadException(new InvalidOperationException("boom")), DialogResult.Ignore, null));
            Assert.Contains("boom", message);
            Assert.Contains("InvalidOperationException", message);
            // Ignore keeps the program running
            Assert.False(open.IsDisposed);
            open.Close();
        }

        [Fact]
        public void AtTheLimitTheTrialWindowOffersOnlyExit()
        {
            // At 99 uses the window shows 0 starts left, its button turns into an exit button that
            // returns Abort, and the counter still goes up to 100.
            Counter = "rewind99";
            using (UnregisteredForm form = new UnregisteredForm())
            {
                form.Show();
                Assert.Equal("未注册，您还可以试用0次。", form.Controls["labelProtectionText"].Text);
                Assert.Equal("退 出(&X)", form.Controls["buttonOK"].Text);
                Dialogs.Click(form, "buttonOK");
                Assert.Equal(DialogResult.Abort, form.DialogResult);
            }
            Assert.Equal("rewind100", Counter);
        }

        [Fact]
        public void RegisterFormRefusesAnySerial()
        {
            using (RegisterForm form = new RegisterForm())
            {
                form.Show();
                form.Controls["textSerial"].Text = "MO-2026-ABCD-1234";
                string message = Assert.Single(Dialogs.Answer(() => Dialogs.Click(form, "buttonOK"), DialogResult.OK, null));
                Assert.EndsWith("序列号无效，注册失败。", message);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
            // The refused serial leaves the stored register code empty.
            Assert.Equal("", SystemSettings.RegisterCode);
        }

        [Fact]
        public void WebServiceConvertsCurrencyAndAnswersTheBuildVersion()
        {
            // The client posts to the URL the class fixture stored, where the local service
            // answers from its rate table.
            using (Norsalia.ManageOne.ManageOneService.ManageOneService service = new Norsalia.ManageOne.ManageOneService.ManageOneService())
            {
                // MoneyToolForm's request: 100 US dollars (ID 13) in RMB (ID 1), then in euros (ID 4)
                Assert.Equal("710.00", service.GetCurrency("10013RMB1"));
                // The euro result has four decimals while the RMB one has two; the asserts compare
                // the returned strings exactly.
                Assert.Equal("91.6129", service.GetCurrency("10013RMB4"));
                Assert.Equal("2.0.1", service.GetLastBuildVersion());

                string result = null;
                // The completed event sets the signal, and WaitOne gives up after 10 seconds,
                // which fails the assert instead of hanging the test.
                ManualResetEvent done = new ManualResetEvent(false);
                service.GetCurrencyCompleted += delegate(object sender, Norsalia.ManageOne.ManageOneService.GetCurrencyCompletedEventArgs e)
                {
                    result = e.Result;
                    done.Set();
                };
                service.GetCurrencyAsync("5.51RMB1");
                Assert.True(done.WaitOne(10000));
                Assert.Equal("5.50", result);
            }
        }
    }
}
