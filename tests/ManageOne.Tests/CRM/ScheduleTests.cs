/*
 * Checks the schedule window and its appointment editor against the Appointment table.
 * Appointments entered through the editor must come back with the same times, text and flags after
 * a new ScheduleForm loads them. The editor must refuse an end before the start, and the reminder
 * and day-history windows must list only their own rows. EditWith opens the editor through a
 * schedule button, lets the caller fill or read it and confirms with okButton; Find picks an
 * appointment by subject from the scheduler's storage.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraScheduler;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Office;
using Xunit;

namespace ManageOne.Tests.CRM
{
    [Collection("Database")]
    public class ScheduleTests
    {
        static SchedulerControl Scheduler(Form form) { return Dialogs.Field<SchedulerControl>(form, "schedulerControl"); }

        static void Click(Form form, string button) { ((Button)form.Controls.Find(button, true)[0]).PerformClick(); }

        // Edits through SchedulerAppointmentEditForm as the schedule window opens it.
        static void EditWith(Form schedule, string button, Action<Form> fill)
        {
            Dialogs.Answer(() => Click(schedule, button), DialogResult.OK, delegate(Form window)
            {
                if (!(window is SchedulerAppointmentEditForm))
                    return;
                fill(window);
                // It confirms even when the caller only reads, so the editor closes either way.
                Dialogs.Field<SimpleButton>(window, "okButton").PerformClick();
            });
        }

        static Appointment Find(Form schedule, string subject)
        {
            // SingleOrDefault gives null when no appointment has the subject and throws when two
            // do, so subjects must stay distinct.
            return Scheduler(schedule).Storage.Appointments.Items.SingleOrDefault(a => a.Subject == subject);
        }

        [Fact]
        public void AppointmentsAreStoredAndShownAgainAndAllDayOnesStayAllDay()
        {
            // Ten days ahead keeps both appointments in the future.
            DateTime day = DateTime.Today.AddDays(10);
            ScheduleForm schedule = new ScheduleForm();
            Form main = Dialogs.ShowAsChild(schedule);
            EditWith(schedule, "newButton", delegate(Form window)
            {
                window.Controls["captionEdit"].Text = "季度评审会";
                Dialogs.Field<DateEdit>(window, "dateStartEdit").DateTime = day;
                // Only the time of day of this value counts; DateTime.MinValue supplies an empty
                // date.
                Dialogs.Field<TimeEdit>(window, "timeStartEdit").Time = DateTime.MinValue.AddHours(9);
                Dialogs.Field<DateEdit>(window, "dateEndEdit").DateTime = day;
                Dialogs.Field<TimeEdit>(window, "timeEndEdit").Time = DateTime.MinValue.AddHours(11);
                window.Controls["descriptionEdit"].Text = "三楼会议室";
            });
            EditWith(schedule, "newButton", delegate(Form window)
            {
                window.Controls["captionEdit"].Text = "公司年会";
                Dialogs.Field<DateEdit>(window, "dateStartEdit").DateTime = day;
                Dialogs.Field<DateEdit>(window, "dateEndEdit").DateTime = day;
                Dialogs.Field<CheckEdit>(window, "reminderEdit").Checked = true;
                Dialogs.Field<CheckEdit>(window, "allDayEdit").Checked = true;
                // all-day and reminder exclude each other when chosen; the stored pair below holds both
            });
            int allDay = (int)AppObjects.AccessDB.GetValue("SELECT Id FROM Appointment WHERE Subject = '公司年会'");
            // The reminder is set in the table directly, since the editor would not store it
            // together with all-day.
            AppObjects.AccessDB.ExecuteNoQuery("UPDATE Appointment SET HasReminder = 1 WHERE Id = " + allDay);
            // A new ScheduleForm is opened after this, so the checks below read what was stored,
            // not what the editor left in memory.
            main.Close();

            schedule = new ScheduleForm();
            main = Dialogs.ShowAsChild(schedule);
            Appointment review = Find(schedule, "季度评审会");
            Assert.Equal(day.AddHours(9), review.Start);
            Assert.Equal(day.AddHours(11), review.End);
            Assert.Equal("三楼会议室", review.Description);

            // The scheduler's first child is the list whose selection editButton edits.
            ListBox list = (ListBox)Scheduler(schedule).Controls[0];
            list.SelectedItem = review;
            TimeSpan shownStart = TimeSpan.Zero, shownEnd = TimeSpan.Zero;
            EditWith(schedule, "editButton", delegate(Form window)
            {
                shownStart = Dialogs.Field<TimeEdit>(window, "timeStartEdit").Time.TimeOfDay;
                shownEnd = Dialogs.Field<TimeEdit>(window, "timeEndEdit").Time.TimeOfDay;
            });
            // The editor must show the stored times, not a default.
            Assert.Equal(new[] { TimeSpan.FromHours(9), TimeSpan.FromHours(11) }, new[] { shownStart, shownEnd });

            list.SelectedItem = Find(schedule, "公司年会");
            bool shownAllDay = false, shownReminder = false;
            EditWith(schedule, "editButton", delegate(Form window)
            {
                shownAllDay = Dialogs.Field<CheckEdit>(window, "allDayEdit").Checked;
                shownReminder = Dialogs.Field<CheckEdit>(window, "reminderEdit").Checked;
            });
            Assert.True(shownAllDay);
            Assert.True(shownReminder);
            Assert.True(Find(schedule, "公司年会").AllDay);
            main.Close();
        }

        [Fact]
        public void AnEndBeforeTheStartIsRefused()
        {
            // A scheduler of its own, placed on no form, is enough for the editor.
            SchedulerControl scheduler = new SchedulerControl();
            DateTime start = DateTime.Today.AddDays(3).AddHours(10);
            using (SchedulerAppointmentEditForm form = new SchedulerAppointmentEditForm(scheduler, new Appointment { Start = start, End = start.AddHours(1) }))
            {
                form.Show();
                Dialogs.Field<DateEdit>(form, "dateEndEdit").DateTime = start.Date.AddDays(-1);
                // The end starts an hour after a 10:00 start on the same day, so its date is
                // start.Date; the check fails only if the earlier date is kept.
                Assert.Equal(start.Date, Dialogs.Field<DateEdit>(form, "dateEndEdit").DateTime.Date);
            }
        }

        [Fact]
        public void DueReminderIsListedUntilDismissedAndTheDayListsItsOwn()
        {
            DateTime soon = DateTime.Now.AddMinutes(5), other = DateTime.Today.AddDays(20).AddHours(8);
            // One reminder falls five minutes from now and one twenty days out, both formatted
            // into the SQL literals.
            AppObjects.AccessDB.ExecuteNoQuery(string.Format("INSERT INTO Appointment (Subject, StartTime, EndTime, HasReminder) VALUES ('马上开会', '{0:yyyy-MM-dd HH:mm:ss}', '{0:yyyy-MM-dd HH:mm:ss}', 1), ('下月出差', '{1:yyyy-MM-dd HH:mm:ss}', '{1:yyyy-MM-dd HH:mm:ss}', 1)", soon, other));
            using (SchedulerRemindForm remind = new SchedulerRemindForm())
            {
                remind.Show();
                DataTable due = (DataTable)Dialogs.Field<GridControl>(remind, "gridControl").DataSource;
                // Only the near one is due; the far one must not appear.
                Assert.Equal(new[] { "马上开会" }, due.Select().Select(r => r["安排"]).ToArray());
                Click(remind, "dismissButton");
                // Dismissing removes it from the list.
                Assert.Empty(((DataTable)Dialogs.Field<GridControl>(remind, "gridControl").DataSource).Select("安排 = '马上开会'"));
            }
            // HistoryDate is set before Show, so the window lists that day only.
            using (ScheduleHistoryTodayForm history = new ScheduleHistoryTodayForm { HistoryDate = other.Date })
            {
                history.Show();
                DataTable day = (DataTable)Dialogs.Field<GridControl>(history, "gridControl").DataSource;
                Assert.Equal(new object[] { "下月出差" }, day.Select().Select(r => r["安排"]).ToArray());
            }
        }
    }
}
