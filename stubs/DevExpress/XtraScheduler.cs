// Stand-in for DevExpress.XtraScheduler: the scheduler control holds its storage of appointments, statuses and
// labels (drawing a calendar is a renderer's work; it lists the appointments, one selectable line each), and the appointment form controller
// copies an appointment's values to and from the form. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraScheduler
{
    public class Appointment
    {
        public object Id { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDay { get; set; }
        public bool HasReminder { get; set; }
        public int StatusId { get; set; }
        public int LabelId { get; set; }
    }

    public class AppointmentStatus
    {
        public AppointmentStatus(string displayName, Color color) { DisplayName = displayName; Color = color; }
        public string DisplayName { get; set; }
        public Color Color { get; set; }
        public override string ToString() { return DisplayName; }
    }

    public class AppointmentLabel
    {
        public AppointmentLabel(string displayName, Color color) { DisplayName = displayName; Color = color; }
        public string DisplayName { get; set; }
        public Color Color { get; set; }
        public override string ToString() { return DisplayName; }
    }

    public class AppointmentStorage
    {
        private readonly List<AppointmentStatus> _statuses = new List<AppointmentStatus>
        {
            new AppointmentStatus("Free", Color.White), new AppointmentStatus("Tentative", Color.LightBlue),
            new AppointmentStatus("Busy", Color.Blue), new AppointmentStatus("Out of office", Color.Purple)
        };
        /// <summary>
        /// This stub starts with four labels, while DevExpress starts with a longer default list.
        /// </summary>
        private readonly List<AppointmentLabel> _labels = new List<AppointmentLabel>
        {
            new AppointmentLabel("None", Color.White), new AppointmentLabel("Important", Color.Tomato),
            new AppointmentLabel("Business", Color.SkyBlue), new AppointmentLabel("Personal", Color.LightGreen)
        };
        private readonly List<Appointment> _items = new List<Appointment>();

        public List<AppointmentStatus> Statuses { get { return _statuses; } }
        public List<AppointmentLabel> Labels { get { return _labels; } }
        public List<Appointment> Items { get { return _items; } }
    }

    public class SchedulerStorage
    {
        private readonly AppointmentStorage _appointments = new AppointmentStorage();
        public AppointmentStorage Appointments { get { return _appointments; } }
    }

    // A line per appointment, in order of start: its start and subject.
    public class SchedulerControl : Control
    {
        private readonly SchedulerStorage _storage = new SchedulerStorage();
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, FormattingEnabled = true };

        public SchedulerControl()
        {
            _list.Format += (sender, e) => { Appointment a = (Appointment)e.ListItem; e.Value = a.Start.ToString("g") + "  " + a.Subject; };
            _list.DoubleClick += (sender, e) => OnDoubleClick(e);
            Controls.Add(_list);
        }

        public SchedulerStorage Storage { get { return _storage; } }

        public List<Appointment> SelectedAppointments
        {
            // At most one appointment is returned, because the stub's list selects a single line;
            // DevExpress lets several appointments be selected at once.
            get { return _list.SelectedItem == null ? new List<Appointment>() : new List<Appointment> { (Appointment)_list.SelectedItem }; }
        }

        public void RefreshData()
        {
            List<Appointment> items = new List<Appointment>(_storage.Appointments.Items);
            items.Sort((a, b) => a.Start.CompareTo(b.Start));
            _list.Items.Clear();
            _list.Items.AddRange(items.ToArray());
        }
    }
}

namespace DevExpress.XtraScheduler.UI
{
    public class AppointmentFormControllerBase
    {
        protected readonly SchedulerControl Control;
        protected readonly Appointment SourceAppointment;

        public AppointmentFormControllerBase(SchedulerControl control, Appointment appointment)
        {
            Control = control;
            SourceAppointment = appointment;
        }

        public virtual bool IsAppointmentChanged()
        {
            // This always returns false in this stub; in DevExpress the base controller reports
            // whether the form's values differ from the source appointment.
            return false;
        }
    }

    // Holds a copy of the appointment's values for the form; ApplyChanges writes them back.
    public class AppointmentFormController : AppointmentFormControllerBase
    {
        public AppointmentFormController(SchedulerControl control, Appointment appointment) : base(control, appointment)
        {
            Subject = appointment.Subject;
            Description = appointment.Description;
            _startDate = appointment.Start.Date;
            _startTime = appointment.Start.TimeOfDay;
            EndDate = appointment.End.Date;
            EndTime = appointment.End.TimeOfDay;
            AllDay = appointment.AllDay;
            HasReminder = appointment.HasReminder;
            StatusId = appointment.StatusId;
            LabelId = appointment.LabelId;
        }

        private DateTime _startDate;
        private TimeSpan _startTime;

        public string Subject { get; set; }
        public string Description { get; set; }
        // A new start moves the end with it, keeping the appointment's length.
        public DateTime StartDate { get { return _startDate; } set { MoveEnd(value + _startTime - (_startDate + _startTime)); _startDate = value; } }
        public TimeSpan StartTime { get { return _startTime; } set { MoveEnd(value - _startTime); _startTime = value; } }
        public DateTime EndDate { get; set; }
        public TimeSpan EndTime { get; set; }

        private void MoveEnd(TimeSpan by)
        {
            DateTime end = EndDate + EndTime + by;
            EndDate = end.Date;
            EndTime = end.TimeOfDay;
        }
        public bool AllDay { get; set; }
        public bool HasReminder { get; set; }
        public int StatusId { get; private set; }
        public int LabelId { get; private set; }

        public void SetStatus(AppointmentStatus status)
        {
            StatusId = Math.Max(0, Control.Storage.Appointments.Statuses.IndexOf(status));
        }

        public void SetLabel(AppointmentLabel label)
        {
            LabelId = Math.Max(0, Control.Storage.Appointments.Labels.IndexOf(label));
        }

        // The status the form should show: the one chosen, or the stored one when none is.
        public AppointmentStatus UpdateAppointmentStatus(AppointmentStatus status)
        {
            return status ?? Control.Storage.Appointments.Statuses[StatusId];
        }

        public bool IsConflictResolved()
        {
            // This always returns true in this stub, so no overlap is ever reported; in DevExpress
            // it checks the edited appointment against the others when conflicts are not allowed.
            return true;
        }

        public override bool IsAppointmentChanged()
        {
            Appointment a = SourceAppointment;
            return a.Subject != Subject || a.Description != Description || a.Start != StartDate.Date + StartTime
                || a.End != EndDate.Date + EndTime || a.AllDay != AllDay || a.HasReminder != HasReminder
                || a.StatusId != StatusId || a.LabelId != LabelId;
        }

        public void ApplyChanges()
        {
            Appointment a = SourceAppointment;
            a.Subject = Subject;
            a.Description = Description;
            a.Start = StartDate.Date + StartTime;
            a.End = EndDate.Date + EndTime;
            a.AllDay = AllDay;
            a.HasReminder = HasReminder;
            a.StatusId = StatusId;
            a.LabelId = LabelId;
            ApplyCustomFieldsValues();
            if (!Control.Storage.Appointments.Items.Contains(a))
                Control.Storage.Appointments.Items.Add(a);
            Control.RefreshData();
        }

        protected virtual void ApplyCustomFieldsValues()
        {
        }
    }

    // A list of the storage's labels.
    public class AppointmentLabelEdit : ComboBoxEdit
    {
        private SchedulerStorage _storage;

        public AppointmentLabelEdit() : base(new RepositoryItemComboBox()) { }

        public SchedulerStorage Storage
        {
            get { return _storage; }
            set
            {
                _storage = value;
                Properties.Items.Clear();
                Properties.Items.AddRange(value.Appointments.Labels.ToArray());
            }
        }

        public AppointmentLabel Label
        {
            get { return SelectedItem as AppointmentLabel; }
            set { EditValue = value; }
        }
    }

    // A list of the storage's statuses.
    public class AppointmentStatusEdit : ComboBoxEdit
    {
        private SchedulerStorage _storage;

        public AppointmentStatusEdit() : base(new RepositoryItemComboBox()) { }

        public SchedulerStorage Storage
        {
            get { return _storage; }
            set
            {
                _storage = value;
                Properties.Items.Clear();
                Properties.Items.AddRange(value.Appointments.Statuses.ToArray());
            }
        }

        public AppointmentStatus Status
        {
            get { return SelectedItem as AppointmentStatus; }
            set { EditValue = value; }
        }
    }
}
