/*
 * Holds three forms over the Appointment table. ScheduleForm loads every row into the scheduler's
 * storage on Load and writes each new, edited or deleted appointment straight back through
 * SqlRecord. SchedulerRemindForm lists reminders due within fifteen minutes and clears the flag of
 * the focused one. ScheduleHistoryTodayForm lists the appointments that start on HistoryDate's
 * day. Each storage appointment carries its row's Id, and that Id links what is on screen to the
 * database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 日程：Appointment 表中的安排，新建、编辑和删除
    /// </summary>
    public class ScheduleForm : XtraForm
    {
        private SchedulerControl schedulerControl;
        private SimpleButton newButton;
        private SimpleButton editButton;
        private SimpleButton deleteButton;

        public ScheduleForm()
        {
            InitializeComponent();
        }

        private void LoadAppointments()
        {
            // Clearing first stops a reload from adding every appointment twice.
            schedulerControl.Storage.Appointments.Items.Clear();
            // Each cast needs a non-null value of that type; for example, a NULL StartTime or
            // AllDay throws here.
            foreach (DataRow row in AppObjects.AccessDB.GetDataTable("Appointment", "Id").Rows)
                schedulerControl.Storage.Appointments.Items.Add(new Appointment
                {
                    Id = row["Id"], Subject = row["Subject"].ToString(), Description = row["Description"].ToString(),
                    Start = (DateTime)row["StartTime"], End = (DateTime)row["EndTime"], AllDay = (bool)row["AllDay"],
                    HasReminder = (bool)row["HasReminder"], StatusId = (int)row["StatusId"], LabelId = (int)row["LabelId"]
                });
            schedulerControl.RefreshData();
        }

        // The edit form writes what OK accepts to the appointment, which is then stored.
        private void Edit(Appointment apt)
        {
            // If the user cancels, the method returns before anything is written to the database.
            using (SchedulerAppointmentEditForm form = new SchedulerAppointmentEditForm(schedulerControl, apt))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
            }
            // A null Id marks an appointment that has never been saved, and it is passed to
            // SqlRecord as 0.
            SqlRecord rec = new SqlRecord("Appointment", apt.Id == null ? 0 : (int)apt.Id);
            rec["Subject"] = apt.Subject;
            rec["Description"] = apt.Description;
            rec["StartTime"] = apt.Start;
            rec["EndTime"] = apt.End;
            rec["AllDay"] = apt.AllDay;
            rec["HasReminder"] = apt.HasReminder;
            rec["StatusId"] = apt.StatusId;
            rec["LabelId"] = apt.LabelId;
            rec.Save();
            // A new appointment takes the table's largest Id as its own. This relies on the insert
            // just made having received the highest Id.
            if (apt.Id == null)
                apt.Id = AppObjects.AccessDB.GetMaxValue("Appointment", "Id");
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            // At 14:20, Today plus 15 hours gives 15:00, and the new appointment ends at 15:30.
            // After 23:00 the start rolls over to the next midnight.
            DateTime start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            Edit(new Appointment { Start = start, End = start.AddMinutes(30) });
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // Only the first selected appointment is edited. Double-clicking the scheduler also
            // runs this handler.
            if (schedulerControl.SelectedAppointments.Count > 0)
                Edit(schedulerControl.SelectedAppointments[0]);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (schedulerControl.SelectedAppointments.Count == 0)
                return;
            Appointment apt = schedulerControl.SelectedAppointments[0];
            if (!Tools.ShowConfirm("您要删除这个安排吗?" + apt.Subject))
                return;
            // The cast requires a saved appointment with an int Id. The row is deleted before the
            // item is removed from storage.
            new SqlRecord("Appointment", (int)apt.Id).Delete();
            schedulerControl.Storage.Appointments.Items.Remove(apt);
            schedulerControl.RefreshData();
        }

        private void InitializeComponent()
        {
            this.schedulerControl = new SchedulerControl();
            this.newButton = new SimpleButton();
            this.editButton = new SimpleButton();
            this.deleteButton = new SimpleButton();
            this.SuspendLayout();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            buttons.Controls.AddRange(new Control[] { this.newButton, this.editButton, this.deleteButton });
            this.newButton.Name = "newButton";
            this.newButton.Text = "新建";
            this.newButton.Click += new EventHandler(this.newButton_Click);
            this.editButton.Name = "editButton";
            this.editButton.Text = "编辑";
            this.editButton.Click += new EventHandler(this.editButton_Click);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Text = "删除";
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            this.schedulerControl.Dock = DockStyle.Fill;
            this.schedulerControl.Name = "schedulerControl";
            this.schedulerControl.DoubleClick += new EventHandler(this.editButton_Click);
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.schedulerControl);
            this.Controls.Add(buttons);
            this.Name = "ScheduleForm";
            this.Text = "日程安排";
            this.Load += delegate { LoadAppointments(); };
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// 到期的提醒：有提醒且在十五分钟内开始（或已开始）的安排；关闭提醒即清除它
    /// </summary>
    public class SchedulerRemindForm : XtraForm
    {
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private SimpleButton dismissButton;

        public SchedulerRemindForm()
        {
            gridControl = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill, Name = "gridControl" };
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridControl.MainView = gridView;
            dismissButton = new SimpleButton { Name = "dismissButton", Text = "关闭提醒", Dock = DockStyle.Bottom };
            dismissButton.Click += new EventHandler(dismissButton_Click);
            ClientSize = new System.Drawing.Size(480, 260);
            Controls.Add(gridControl);
            Controls.Add(dismissButton);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "提醒";
            Load += delegate { LoadReminders(); };
        }

        private void LoadReminders()
        {
            // The cutoff is taken once per load. At 9:00, every flagged appointment starting at or
            // before 9:15 is listed, including ones that have already started or passed.
            gridControl.DataSource = AppObjects.AccessDB.GetDataTable("SELECT Id, Subject AS 安排, StartTime AS 开始 FROM Appointment WHERE HasReminder = 1 AND StartTime <= ? ORDER BY StartTime",
                "Appointment", DateTime.Now.AddMinutes(15));
        }

        private void dismissButton_Click(object sender, EventArgs e)
        {
            object id = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (id == null)
                return;
            // With the flag cleared, the appointment drops out of the list when it reloads on the
            // next line.
            AppObjects.AccessDB.ExecuteNoQuery("UPDATE Appointment SET HasReminder = ? WHERE Id = ?", false, id);
            LoadReminders();
        }
    }
}

namespace Norsalia.ManageOne.Office
{
    /// <summary>
    /// 一天的安排（HistoryDate 那天）
    /// </summary>
    public class ScheduleHistoryTodayForm : XtraForm
    {
        private DevExpress.XtraGrid.GridControl gridControl;
        public DateTime HistoryDate;

        public ScheduleHistoryTodayForm()
        {
            gridControl = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill, Name = "gridControl" };
            gridControl.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ClientSize = new System.Drawing.Size(480, 260);
            Controls.Add(gridControl);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "当天的安排";
            Load += delegate
            {
                // The half-open range from midnight to the next midnight takes every start time on
                // that day, whatever the time part of HistoryDate is. HistoryDate must be set
                // before Load; left at its default, it queries the DateTime.MinValue day.
                gridControl.DataSource = AppObjects.AccessDB.GetDataTable("SELECT Subject AS 安排, StartTime AS 开始, EndTime AS 结束 FROM Appointment WHERE StartTime >= ? AND StartTime < ? ORDER BY StartTime",
                    "Appointment", HistoryDate.Date, HistoryDate.Date.AddDays(1));
            };
        }
    }
}
