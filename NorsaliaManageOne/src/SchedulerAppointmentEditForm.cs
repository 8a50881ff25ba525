/*
 * Edits one scheduler appointment through a MyAppointmentFormController, which holds the working
 * values until okButton_Click writes every editor into it and calls ApplyChanges. LoadFormData
 * copies the controller's values into the editors, and the change handlers push start, end and
 * all-day edits back to the controller, then refresh the interval editors from it. The
 * suspendUpdate counter is shared state: while it is above zero, the handlers skip their
 * write-back and UpdateIntervalControls returns at once. Without it, setting editors from code
 * would feed back into the controller. InitializeComponent must run before LoadFormData, because
 * it creates the editors that LoadFormData fills.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace Norsalia.ManageOne
{
    public partial class SchedulerAppointmentEditForm : DevExpress.XtraEditors.XtraForm
    {
        private MyAppointmentFormController controller;

        public SchedulerAppointmentEditForm(SchedulerControl control, Appointment apt)
        {
            this.controller = new MyAppointmentFormController(control, apt);
            this.apt = apt;
            this.control = control;
            InitializeComponent();
            // Starting from zero, this pair leaves the counter at zero, so LoadFormData begins
            // with updates not suspended.
            BeginUpdate();
            EndUpdate();
            LoadFormData();
        }

        #region main handlers

        void allDayEdit_CheckedChanged(object sender, EventArgs e)
        {
            controller.AllDay = allDayEdit.Checked;
            if (!IsUpdateSuspended)
                UpdateAppointmentStatus();
            UpdateIntervalControls();
            // Setting this raises reminderEdit_CheckedChanged. When all-day is off, the reminder
            // becomes checked and that handler sets allDayEdit to false, which it already is, so
            // the calls do not loop.
            reminderEdit.Checked = !allDayEdit.Checked;
        }

        void reminderEdit_CheckedChanged(object sender, EventArgs e)
        {
            // While the form data loads, a stored all-day appointment with a reminder keeps both.
            if (!reminderEdit.Checked || IsUpdateSuspended)
                return;
            allDayEdit.Checked = false;
        }

        void dateStartEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!IsUpdateSuspended)
                controller.StartDate = dateStartEdit.DateTime;
            UpdateIntervalControls();
        }

        /// <summary>
        /// An end earlier than the start is rejected by putting the controller's end back into the
        /// editor. That assignment raises this handler again, and the second pass checks the
        /// restored value.
        /// </summary>
        void dateEndEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (IsUpdateSuspended)
                return;
            if (IsIntervalValid())
                controller.EndDate = dateEndEdit.DateTime;
            else
                dateEndEdit.EditValue = controller.EndDate;
        }

        void timeStartEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!IsUpdateSuspended)
                controller.StartTime = timeStartEdit.Time.TimeOfDay;
            UpdateIntervalControls();
        }

        void timeEndEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (IsUpdateSuspended)
                return;
            if (IsIntervalValid())
                controller.EndTime = timeEndEdit.Time.TimeOfDay;
            else
                timeEndEdit.Time = DateTime.MinValue.AddTicks(controller.EndTime.Ticks);
        }

        void noticeTitleLabel_Click(object sender, EventArgs e)
        {
        }

        void SchedulerAppointmentEditForm_Load(object sender, EventArgs e)
        {
        }

        void okButton_Click(object sender, EventArgs e)
        {
            // If the conflict is not resolved, the method returns and the dialog stays open with
            // nothing written.
            if (!controller.IsConflictResolved())
                return;
            controller.Subject = captionEdit.Text;
            controller.SetStatus(statusEdit.Status);
            controller.SetLabel(labelEdit.Label);
            controller.AllDay = allDayEdit.Checked;
            controller.StartDate = dateStartEdit.DateTime.Date;
            controller.StartTime = timeStartEdit.Time.TimeOfDay;
            controller.EndDate = dateEndEdit.DateTime.Date;
            controller.EndTime = timeEndEdit.Time.TimeOfDay;
            controller.HasReminder = reminderEdit.Checked;
            controller.Description = descriptionEdit.Text;
            controller.ApplyChanges();
            // Setting DialogResult closes the modal form, and the caller sees OK.
            DialogResult = DialogResult.OK;
        }

        void openButton_Click(object sender, EventArgs e)
        {
            Norsalia.ManageOne.Office.ScheduleHistoryTodayForm sh = new Norsalia.ManageOne.Office.ScheduleHistoryTodayForm();
            sh.HistoryDate = controller.StartDate;
            sh.ShowDialog();
            // ShowDialog does not dispose the form it shows, so it is released here.
            sh.Dispose();
        }

        #endregion

        #region helper routines

        /// <summary>
        /// Compares full timestamps built from each date plus its time of day, so an equal start
        /// and end count as valid. A start of 14:00 and an end of 13:00 on the same day gives
        /// false.
        /// </summary>
        bool IsIntervalValid()
        {
            DateTime start = dateStartEdit.DateTime + timeStartEdit.Time.TimeOfDay;
            DateTime end = dateEndEdit.DateTime + timeEndEdit.Time.TimeOfDay;
            return end >= start;
        }

        void UpdateAppointmentStatus()
        {
            AppointmentStatus currentStatus = statusEdit.Status;
            AppointmentStatus newStatus = controller.UpdateAppointmentStatus(currentStatus);
            // Assigns only on a real change, so the editor is not set to the value it already
            // holds.
            if (newStatus != currentStatus)
                statusEdit.Status = newStatus;
        }

        void LoadFormData()
        {
            BeginUpdate();
            try
            {
                captionEdit.Text = controller.Subject;
                statusEdit.Status = Appointments.Statuses[controller.StatusId];
                labelEdit.Label = Appointments.Labels[controller.LabelId];
                chineseDayLabel.Text = Tools.GetChineseDay(controller.StartDate);
                dateStartEdit.DateTime = controller.StartDate;
                dateEndEdit.DateTime = controller.EndDate;
                timeStartEdit.Time = DateTime.MinValue.AddTicks(controller.StartTime.Ticks);
                timeEndEdit.Time = DateTime.MinValue.AddTicks(controller.EndTime.Ticks);
                allDayEdit.Checked = controller.AllDay;
                reminderEdit.Checked = controller.HasReminder;
                statusEdit.Storage = control.Storage;
                labelEdit.Storage = control.Storage;
                descriptionEdit.Text = controller.Description;
            }
            finally
            {
                EndUpdate();
            }
            // Called after EndUpdate because it does nothing while updates are suspended. It also
            // enables or disables the four date and time editors from AllDay.
            UpdateIntervalControls();
        }

        protected virtual void UpdateIntervalControls()
        {
            if (IsUpdateSuspended)
                return;
            // The editors are reset from the controller under suspension, so their change events
            // do not write the same values back or re-validate them.
            BeginUpdate();
            try
            {
                dateStartEdit.EditValue = controller.StartDate;
                dateEndEdit.EditValue = controller.EndDate;
                timeStartEdit.Time = DateTime.MinValue.AddTicks(controller.StartTime.Ticks);
                timeEndEdit.Time = DateTime.MinValue.AddTicks(controller.EndTime.Ticks);
                dateStartEdit.Enabled = !controller.AllDay;
                dateEndEdit.Enabled = !controller.AllDay;
                timeStartEdit.Enabled = !controller.AllDay;
                timeEndEdit.Enabled = !controller.AllDay;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected AppointmentStorage Appointments
        {
            get { return control.Storage.Appointments; }
        }

        #endregion

        #region suspendUpdate
        /// <summary>
        /// Increments the suspendUpdate counter by one.
        /// </summary>
        protected void BeginUpdate()
        {
            this.suspendUpdate++;
        }
        /// <summary>
        /// Decrements the suspendUpdate counter by one while it is greater than zero.
        /// </summary>
        protected void EndUpdate()
        {
            // An unmatched EndUpdate cannot push the counter below zero. For example, 0 becomes -1
            // and is reset to 0, so IsUpdateSuspended stays false.
            if (--this.suspendUpdate <= 0)
            {
                this.suspendUpdate = 0;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the update was suspended by the BeginUpdate method.
        /// </summary>
        protected bool IsUpdateSuspended
        {
            get
            {
                return this.suspendUpdate > 0;
            }
        }
        #endregion
    }
}
