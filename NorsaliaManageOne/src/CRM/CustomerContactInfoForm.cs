/*
 * Shows a dialog that creates or edits one SalesContact row for a customer and can also add an
 * EmailReminder row. The caller sets salesContactId, employeeId and CustomerID before the form
 * loads. The constructor fills the type, method and employee lists, and the Load handler then
 * either reads the stored record into the controls or preselects an employee. Changing the
 * employee rebuilds the contact mode list, so the employee has to be set before a mode is
 * selected. OK merges the date and time into one follow-up moment, writes every field back, adds a
 * reminder when that box is checked and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Norsalia.XmlObjects;

namespace Norsalia.ManageOne.CRM
{
	/// <summary>
	/// A modal dialog; the Cancel button and the Escape key close it with DialogResult.Cancel and
	/// write nothing.
	/// </summary>
	public class CustomerContactInfoForm : XtraForm
	{
        private ButtonEdit emailToEdit;
        private CheckEdit emailReminderCheck;
        private DateEdit nextDateEdit;
        private IContainer components;
        private ImageComboBoxEdit contactModeCombo;
        private ImageComboBoxEdit contactTypeCombo;
        private ImageComboBoxEdit contactMethodCombo;
        /// <summary>
        /// Key of the SalesContact row being edited; 0 is the value the form treats as a new
        /// record, both when loading and in the OK handler's date check.
        /// </summary>
        internal int salesContactId;
        /// <summary>
        /// Employee to preselect for a new record; it is ignored when salesContactId is nonzero,
        /// because the stored EmployeeID is used instead.
        /// </summary>
        internal int employeeId;
        // The customer the contact record belongs to.
        internal int CustomerID;
        private LabelControl emailToLabel;
        private LabelControl employeeLabel;
        private LabelControl nextTimeLabel;
        private LabelControl contactTypeLabel;
        private LabelControl contactMethodLabel;
        private LabelControl urgencyLabel;
        private LabelControl contentLabel;
        private LookUpEdit employeeLookUp;
        private MemoEdit contentMemo;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private TimeEdit nextTimeEdit;
        private TrackBarControl urgencyTrackBar;

		public CustomerContactInfoForm()
		{
            InitializeComponent();
            Tools.FillImageComboBoxList(contactTypeCombo, "ContactType", "ContactType");
            Tools.FillImageComboBoxList(contactMethodCombo, "ContactMethod", "ContactMethod");
            // The employee table feeds the lookup, with EmployeeID as the stored value and
            // EmployeeName as the visible text.
            DataTable employees = AppObjects.AccessDB.GetDataTable("Employee", "EmployeeName");
            employeeLookUp.Properties.DataSource = employees;
            employeeLookUp.Properties.ValueMember = "EmployeeID";
            employeeLookUp.Properties.DisplayMember = "EmployeeName";
            employeeLookUp.Properties.NullText = "";
            employeeLookUp.Properties.Columns[0].Visible = false;
            // Selecting the first row raises EditValueChanged, so the mode list is filled as soon
            // as the form is built.
            employeeLookUp.ItemIndex = 0;
            // Both pickers start at the current moment. A new record with a reminder is rejected
            // unless the time is moved forward: opened at 14:37:20, the time truncates to
            // 14:37:00, which is not later than now.
            nextDateEdit.DateTime = DateTime.Now;
            nextTimeEdit.Time = DateTime.Now;
		}

		/// <summary>
		/// Fills the recipient with the selected employee's display name, prefixed with
		/// "Employee:".
		/// </summary>
		private void emailToEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
            // The display text is empty when no employee is selected, and that case stops at the
            // message below.
            string employeeName = employeeLookUp.Properties.GetDisplayText(employeeLookUp.EditValue);
            if (string.IsNullOrEmpty(employeeName))
            {
                // Shows the info message and leaves the recipient unchanged.
                Tools.ShowInfo("È¨ÏÀÆÉÆÍ·Ð¼âÔ±£¬ÎÞÐèÎ¬»¤ÁªÏµ¼ÇÂ¼£¡");
                return;
            }
            // The recipient text is replaced, not appended, so an earlier recipient is lost.
            emailToEdit.Text = "Employee:" + employeeName;
        }

		/// <summary>
		/// Runs after the constructor, so values the caller set on the internal fields are read
		/// here, not in the constructor.
		/// </summary>
		private void CustomerContactInfoForm_Load(object sender, EventArgs e)
		{
            // A nonzero salesContactId means an existing record is being edited; the reminder
            // option is hidden because reminders are only queued for new records.
            if (salesContactId != 0)
            {
                emailReminderCheck.Visible = false;
                SqlRecord record = new SqlRecord("SalesContact", salesContactId);
                record.FetchValue();
                // For an edit, the stored CustomerID replaces whatever the caller set, and the OK
                // handler writes that value back.
                CustomerID = UiUtils.ObjectToInt(record["CustomerID"]);
                emailToEdit.Text = record["EmailTo"].ToString();
                // Setting the employee here raises EditValueChanged, which refills the mode list
                // before the next line selects the stored mode.
                employeeLookUp.EditValue = (int)record["EmployeeID"];
                Tools.SelectValue(contactModeCombo, record["ContactModeID"].ToString());
                // NextTime goes through its string form and back, so it must parse under the
                // current culture or the load fails.
                DateTime nextTime = DateTime.Parse(record["NextTime"].ToString());
                nextDateEdit.DateTime = nextTime;
                nextTimeEdit.Time = nextTime;
                // These unboxing casts require the stored columns to hold ints; any other stored
                // type makes the load throw.
                contactTypeCombo.EditValue = (int)record["ContactType"];
                contactMethodCombo.EditValue = (int)record["ContactMethod"];
                urgencyTrackBar.Value = (int)record["Urgency"];
                contentMemo.Text = record["ContactContent"].ToString();
                record.Dispose();
            }
			else if (employeeId != 0)
			{
                // For a new record with no employeeId, the first employee chosen in the
                // constructor stays selected.
                employeeLookUp.EditValue = employeeId;
			}
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Keeps the contact mode list in step with the selected employee; it is wired in
		/// InitializeComponent, so it also fires from the constructor and the Load handler.
		/// </summary>
		private void employeeLookUp_EditValueChanged(object sender, EventArgs e)
		{
            // A cleared lookup returns early, and the mode list keeps its previous entries.
            if (employeeLookUp.EditValue == null)
            {
                return;
            }
            // Assumes the lookup value is a boxed int, as supplied by the EmployeeID column; other
            // value types would make this cast throw.
            int selectedEmployeeId = (int)employeeLookUp.EditValue;
            // An ID of 0 also leaves the mode list as it was.
            if (selectedEmployeeId == 0)
            {
                return;
            }
            // The employee's stored ContactModeID is passed as the value to preselect, so the mode
            // list shows only modes enabled for that employee with the current one chosen.
            string selectedMode = AppObjects.AccessDB.GetValue("Select ContactModeID From Employee Where EmployeeID=" + selectedEmployeeId, "").ToString();
            // Switching employee rebuilds the mode list, so the form load handler sets the
            // employee before it selects the saved mode in that list.
            Tools.FillImageComboBoxList(contactModeCombo, "ContactMode", "ContactMode", "ContactModeID", "(Filter='Customer or General' and Enable=1) and EmployeeID=" + selectedEmployeeId, "ContactModeName", selectedMode);
        }

		/// <summary>
		/// Builds and places the controls and wires the four handlers. EditValueChanged is attached
		/// here, before the constructor sets ItemIndex, which is why that assignment fills the mode
		/// list.
		/// </summary>
		private void InitializeComponent()
		{
            emailToLabel = new LabelControl();
            contactModeCombo = new ImageComboBoxEdit();
            employeeLabel = new LabelControl();
            nextDateEdit = new DateEdit();
            nextTimeEdit = new TimeEdit();
            nextTimeLabel = new LabelControl();
            contactTypeCombo = new ImageComboBoxEdit();
            contactMethodCombo = new ImageComboBoxEdit();
            contactTypeLabel = new LabelControl();
            contactMethodLabel = new LabelControl();
            contentLabel = new LabelControl();
            contentMemo = new MemoEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            employeeLookUp = new LookUpEdit();
            emailReminderCheck = new CheckEdit();
            emailToEdit = new ButtonEdit();
            urgencyTrackBar = new TrackBarControl();
            urgencyLabel = new LabelControl();
            contactModeCombo.Properties.BeginInit();
            nextDateEdit.Properties.VistaTimeProperties.BeginInit();
            nextDateEdit.Properties.BeginInit();
            nextTimeEdit.Properties.BeginInit();
            contactTypeCombo.Properties.BeginInit();
            contactMethodCombo.Properties.BeginInit();
            contentMemo.Properties.BeginInit();
            employeeLookUp.Properties.BeginInit();
            emailReminderCheck.Properties.BeginInit();
            emailToEdit.Properties.BeginInit();
            ((ISupportInitialize)urgencyTrackBar).BeginInit();
            urgencyTrackBar.Properties.BeginInit();
            SuspendLayout();
            // emailToLabel
            emailToLabel.Location = new Point(14, 15);
            emailToLabel.Name = "emailToLabel";
            emailToLabel.Size = new Size(24, 13);
            emailToLabel.TabIndex = 0;
            emailToLabel.Text = "To";
            // contactModeCombo
            contactModeCombo.Location = new Point(308, 38);
            contactModeCombo.Name = "contactModeCombo";
            contactModeCombo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            contactModeCombo.Size = new Size(95, 20);
            contactModeCombo.TabIndex = 4;
            // employeeLabel
            employeeLabel.Location = new Point(14, 41);
            employeeLabel.Name = "employeeLabel";
            employeeLabel.Size = new Size(24, 13);
            employeeLabel.TabIndex = 2;
            employeeLabel.Text = "Staff";
            // nextDateEdit
            nextDateEdit.EditValue = null;
            nextDateEdit.Location = new Point(80, 64);
            nextDateEdit.Name = "nextDateEdit";
            nextDateEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            nextDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            nextDateEdit.Size = new Size(154, 20);
            nextDateEdit.TabIndex = 6;
            // nextTimeEdit
            nextTimeEdit.EditValue = new DateTime(2008, 4, 29, 0, 0, 0, 0);
            nextTimeEdit.Location = new Point(240, 63);
            nextTimeEdit.Name = "nextTimeEdit";
            nextTimeEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            nextTimeEdit.Properties.Mask.EditMask = "HH:mm";
            nextTimeEdit.Size = new Size(62, 20);
            nextTimeEdit.TabIndex = 7;
            // nextTimeLabel
            nextTimeLabel.Location = new Point(14, 67);
            nextTimeLabel.Name = "nextTimeLabel";
            nextTimeLabel.Size = new Size(48, 13);
            nextTimeLabel.TabIndex = 5;
            nextTimeLabel.Text = "Next time";
            // contactTypeCombo
            contactTypeCombo.Location = new Point(80, 90);
            contactTypeCombo.Name = "contactTypeCombo";
            contactTypeCombo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            contactTypeCombo.Size = new Size(154, 20);
            contactTypeCombo.TabIndex = 10;
            // contactMethodCombo
            contactMethodCombo.Location = new Point(308, 90);
            contactMethodCombo.Name = "contactMethodCombo";
            contactMethodCombo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            contactMethodCombo.Size = new Size(95, 20);
            contactMethodCombo.TabIndex = 12;
            // contactTypeLabel
            contactTypeLabel.Location = new Point(14, 93);
            contactTypeLabel.Name = "contactTypeLabel";
            contactTypeLabel.Size = new Size(48, 13);
            contactTypeLabel.TabIndex = 9;
            contactTypeLabel.Text = "Type";
            // contactMethodLabel
            contactMethodLabel.Location = new Point(254, 93);
            contactMethodLabel.Name = "contactMethodLabel";
            contactMethodLabel.Size = new Size(48, 13);
            contactMethodLabel.TabIndex = 11;
            contactMethodLabel.Text = "Method";
            // contentLabel
            contentLabel.Location = new Point(14, 145);
            contentLabel.Name = "contentLabel";
            contentLabel.Size = new Size(24, 13);
            contentLabel.TabIndex = 13;
            contentLabel.Text = "Notes";
            // contentMemo
            contentMemo.Location = new Point(81, 143);
            contentMemo.Name = "contentMemo";
            contentMemo.Size = new Size(322, 96);
            contentMemo.TabIndex = 14;
            // okButton
            okButton.Location = new Point(247, 250);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 15;
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);
            // cancelButton
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(328, 250);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 16;
            cancelButton.Text = "Cancel";
            // employeeLookUp
            employeeLookUp.Location = new Point(80, 38);
            employeeLookUp.Name = "employeeLookUp";
            employeeLookUp.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            employeeLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("EmployeeID", "ID", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
                new LookUpColumnInfo("EmployeeName", "Name", 60),
                new LookUpColumnInfo("Department", "Department", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
                new LookUpColumnInfo("Mobile", "Mobile", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
                new LookUpColumnInfo("Email", "Email", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            employeeLookUp.Properties.NullText = "";
            employeeLookUp.Properties.PopupWidth = 400;
            employeeLookUp.Size = new Size(222, 20);
            employeeLookUp.TabIndex = 3;
            employeeLookUp.EditValueChanged += new EventHandler(employeeLookUp_EditValueChanged);
            // emailReminderCheck
            emailReminderCheck.Location = new Point(308, 65);
            emailReminderCheck.Name = "emailReminderCheck";
            emailReminderCheck.Properties.Caption = "Email reminder";
            emailReminderCheck.Size = new Size(95, 19);
            emailReminderCheck.TabIndex = 8;
            // emailToEdit
            emailToEdit.Location = new Point(81, 12);
            emailToEdit.Name = "emailToEdit";
            emailToEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Plus, "Add staff")});
            emailToEdit.Size = new Size(322, 20);
            emailToEdit.TabIndex = 17;
            emailToEdit.ButtonClick += new ButtonPressedEventHandler(emailToEdit_ButtonClick);
            // urgencyTrackBar
            urgencyTrackBar.EditValue = null;
            urgencyTrackBar.Location = new Point(80, 116);
            urgencyTrackBar.Name = "urgencyTrackBar";
            urgencyTrackBar.Properties.AllowFocused = false;
            urgencyTrackBar.Properties.BorderStyle = BorderStyles.NoBorder;
            urgencyTrackBar.Properties.TickStyle = TickStyle.None;
            urgencyTrackBar.Size = new Size(323, 42);
            urgencyTrackBar.TabIndex = 18;
            // urgencyLabel
            urgencyLabel.Location = new Point(14, 120);
            urgencyLabel.Name = "urgencyLabel";
            urgencyLabel.Size = new Size(48, 13);
            urgencyLabel.TabIndex = 13;
            urgencyLabel.Text = "Urgency";
            // CustomerContactInfoForm
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(414, 285);
            Controls.Add(emailToEdit);
            Controls.Add(emailReminderCheck);
            Controls.Add(employeeLookUp);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(contentMemo);
            Controls.Add(nextTimeEdit);
            Controls.Add(nextDateEdit);
            Controls.Add(contactMethodCombo);
            Controls.Add(contactTypeCombo);
            Controls.Add(contactModeCombo);
            Controls.Add(contactMethodLabel);
            Controls.Add(urgencyLabel);
            Controls.Add(contentLabel);
            Controls.Add(contactTypeLabel);
            Controls.Add(nextTimeLabel);
            Controls.Add(employeeLabel);
            Controls.Add(emailToLabel);
            Controls.Add(urgencyTrackBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomerContactInfoForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Customer Contact";
            Load += new EventHandler(CustomerContactInfoForm_Load);
            contactModeCombo.Properties.EndInit();
            nextDateEdit.Properties.VistaTimeProperties.EndInit();
            nextDateEdit.Properties.EndInit();
            nextTimeEdit.Properties.EndInit();
            contactTypeCombo.Properties.EndInit();
            contactMethodCombo.Properties.EndInit();
            contentMemo.Properties.EndInit();
            employeeLookUp.Properties.EndInit();
            emailReminderCheck.Properties.EndInit();
            emailToEdit.Properties.EndInit();
            urgencyTrackBar.Properties.EndInit();
            ((ISupportInitialize)urgencyTrackBar).EndInit();
            ResumeLayout(false);
            PerformLayout();
		}

        /// <summary>
        /// Runs from the OK button and from Enter, since okButton is the AcceptButton.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The follow-up moment is built from the date part of nextDateEdit and the hour and
            // minute of nextTimeEdit, with seconds fixed at zero; a date of 2024-03-05 and a time
            // of 14:37 give 2024-03-05 14:37:00.
            DateTime nextTime = new DateTime(nextDateEdit.DateTime.Year, nextDateEdit.DateTime.Month, nextDateEdit.DateTime.Day, nextTimeEdit.Time.Hour, nextTimeEdit.Time.Minute, 0);
            bool reminder;
            // reminder holds the check state at click time and decides both the date check and
            // whether a reminder row is added.
            emailReminderCheck.Visible = reminder = emailReminderCheck.Checked;
            // A past or current follow-up time is rejected only when a reminder is requested for a
            // new record; edits and records without a reminder save any time.
            if (reminder && salesContactId == 0 && nextTime <= DateTime.Now)
            {
                // Shows the error and returns, so the dialog stays open and nothing is written.
                Tools.ShowError("ÏÂ´Î¸ú½øÊ±¼ä²»ÄÜÔç½øÏÂÁªÏµ¼ÇÂ¼½¨Á¢Ê±ÉÏÍü£¡");
                return;
            }

            // Using the same salesContactId means an edit writes back to the row that was loaded,
            // and 0 goes down the new-record path.
            SqlRecord record = new SqlRecord("SalesContact", salesContactId);
            record["EmailTo"] = emailToEdit.Text;
            // An empty or cleared lookup is saved as EmployeeID 0 and not as null.
            if (employeeLookUp.EditValue == null || employeeLookUp.EditValue.ToString() == "")
            {
                record["EmployeeID"] = 0;
            }
            else
            {
                record["EmployeeID"] = employeeLookUp.EditValue;
            }
            // ContactModeID and ContactMode are written only when a mode is chosen; otherwise
            // those columns keep whatever the record already holds.
            if (contactModeCombo.EditValue != null)
            {
                ImageComboBoxItem modeItem = (ImageComboBoxItem)contactModeCombo.SelectedItem;
                // The item value is parsed through its string form, so mode values must be integer
                // text or the save throws before anything is written.
                record["ContactModeID"] = int.Parse(modeItem.Value.ToString());
                record["ContactMode"] = modeItem.Description;
            }
            record["NextTime"] = nextTime;
            // The type and method combos are written as their raw EditValue, with no check that a
            // choice was made.
            record["ContactType"] = contactTypeCombo.EditValue;
            record["ContactMethod"] = contactMethodCombo.EditValue;
            record["Urgency"] = urgencyTrackBar.Value;
            record["ContactContent"] = contentMemo.Text;
            // For a new record this is the customer set by the caller; for an edit it is the value
            // loaded from the record.
            record["CustomerID"] = CustomerID;
            // The contact row is saved before the reminder row, so if the reminder save fails the
            // contact is still stored.
            record.Save();
            record.Dispose();

            emailReminderCheck.Visible = reminder = emailReminderCheck.Checked;
            if (reminder)
            {
                // Each reminder is added as a new row, using key 0, whether the contact itself was
                // new or edited.
                record = new SqlRecord("EmailReminder", 0);
                record["EmailTo"] = emailToEdit.Text;
                // The reminder starts at the same moment saved as the contact's NextTime.
                record["StartTime"] = nextTime;
                // The reminder covers a one-hour window starting at the follow-up time, for
                // example 14:37 to 15:37.
                record["EndTime"] = nextTime.AddHours(1d);
                record["Enabled"] = true;
                // A new reminder starts unsent, with no retries counted.
                record["Sent"] = 0;
                record["RetryCount"] = 0;
                // The subject adds the selected employee's display name after the fixed prefix, so
                // an empty selection leaves only the prefix.
                string subject = string.Format("Customer follow-up: {0}", employeeLookUp.Properties.GetDisplayText(employeeLookUp.EditValue));
                record["Subject"] = subject;
                record.Save();
                record.Dispose();
            }

            // Setting DialogResult to OK tells the caller the contact was saved; every early
            // return leaves the form open.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
