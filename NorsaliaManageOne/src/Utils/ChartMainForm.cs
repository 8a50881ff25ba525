/*
 * Shows a chart that the wizard dialog fills in. The last accepted wizard stays alive so that its
 * settings seed the next run. A cancelled run is disposed at once and neither changes the chart
 * nor replaces that wizard.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.Utils
{
	/// <summary>
	/// 图表窗口：显示图表向导做出的图表，ShowWizardForm 在它上面再运行向导
	/// </summary>
	public class ChartMainForm : XtraForm
	{
		private ChartControl chartControl;
		private SimpleButton wizardButton;
		// The last run of the wizard, whose choices the next run starts from.
		private ChartWizardForm lastWizard;

		public ChartMainForm()
		{
			this.chartControl = new ChartControl();
			this.chartControl.Dock = DockStyle.Fill;
			this.chartControl.Name = "chartControl";
			this.wizardButton = new SimpleButton();
			this.wizardButton.Dock = DockStyle.Top;
			this.wizardButton.Text = "图表向导";
			this.wizardButton.Click += delegate { this.ShowWizardForm(); };
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.chartControl);
			this.Controls.Add(this.wizardButton);
			this.Text = "图表";
		}

		public void ShowWizardForm()
		{
			ChartWizardForm wizard = new ChartWizardForm();
			// Copied one property at a time; on the first run nothing is copied, so the wizard
			// starts from its own defaults.
			if (this.lastWizard != null)
			{
				wizard.ChartDataFile = this.lastWizard.ChartDataFile;
				wizard.ChartTitleText = this.lastWizard.ChartTitleText;
				wizard.ChartViewType = this.lastWizard.ChartViewType;
				wizard.ChartPaletteName = this.lastWizard.ChartPaletteName;
				wizard.ShowLegend = this.lastWizard.ShowLegend;
				wizard.ShowLabel = this.lastWizard.ShowLabel;
				wizard.ShowTitle = this.lastWizard.ShowTitle;
				wizard.AsPercent = this.lastWizard.AsPercent;
			}
			if (wizard.ShowDialog() != DialogResult.OK)
			{
				wizard.Dispose();
				return;
			}
			wizard.ApplyTo(this.chartControl);
			this.chartControl.Invalidate();
			// The previous wizard is disposed only after the new one has been applied, and the new
			// one then replaces it.
			if (this.lastWizard != null)
				this.lastWizard.Dispose();
			this.lastWizard = wizard;
		}
	}
}
