/*
 * Shows a fixed-size dialog for setting a shutdown time, which defaults to one hour from now. The
 * OK button stores the chosen date plus the chosen time of day in SystemSettings.ShutdownTime and
 * closes the dialog with OK. The abort and close buttons only close it, with Abort or Cancel, and
 * leave ShutdownTime untouched. The caller tells the three outcomes apart by the returned
 * DialogResult.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.Utils
{
	/// <summary>
	/// 定时关机：确定设置关机时间，取消定时（Abort）停止等待
	/// </summary>
	public class TimerShutdownForm : XtraForm
	{
		private DateEdit dateEdit;
		private TimeEdit timeEdit;

		public TimerShutdownForm()
		{
			// Both editors are seeded from this one instant so their defaults agree; at 23:30 the
			// default becomes the next day's date with 00:30.
			DateTime at = DateTime.Now.AddHours(1);
			dateEdit = new DateEdit { Name = "dateEdit", Location = new System.Drawing.Point(80, 12), Width = 120, DateTime = at.Date };
			timeEdit = new TimeEdit { Name = "timeEdit", Location = new System.Drawing.Point(206, 12), Width = 90, Time = at };
			SimpleButton okButton = new SimpleButton { Name = "okButton", Text = "确定", Location = new System.Drawing.Point(40, 50) };
			okButton.Click += delegate
			{
				// The date editor's midnight plus the time editor's time of day gives the full
				// moment; any date part held by timeEdit is discarded.
				SystemSettings.ShutdownTime = dateEdit.DateTime.Date + timeEdit.Time.TimeOfDay;
				// Setting DialogResult on a modal form closes it, so no explicit Close call is
				// needed.
				DialogResult = DialogResult.OK;
			};
			SimpleButton abortButton = new SimpleButton { Name = "abortButton", Text = "取消定时", DialogResult = DialogResult.Abort, Location = new System.Drawing.Point(121, 50) };
			SimpleButton cancelButton = new SimpleButton { Text = "关闭", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(202, 50) };
			Controls.AddRange(new Control[] { new LabelControl { Text = "关机时间", Location = new System.Drawing.Point(12, 15) }, dateEdit, timeEdit, okButton, abortButton, cancelButton });
			// Pressing Esc acts like the close button and returns Cancel.
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new System.Drawing.Size(310, 86);
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "定时关机";
		}
	}
}
