/*
 * Runs a tabbed wizard dialog that collects chart settings: a data file, a view type, a palette, a
 * title and display options. The caller may preset the public fields before showing the form, and
 * on Load they seed the controls; if ChartDataFile names an existing file, that file is loaded.
 * Page buttons move between the welcome, data, type and preview pages. Entering the preview copies
 * control state into the public fields through TakeChoices and redraws the embedded chart with
 * ApplyTo. OK copies the choices once more, so the caller reads the final values from those same
 * fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Utils
{
	public partial class ChartWizardForm : XtraForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartWizardForm()
		{
			// Fourteen display names, one for each of the fourteen slots of chartViewTypes below;
			// list item i shows name i.
			this.chartTypeNames = new string[]
			{
				StringTable.Get(28718),
				StringTable.Get(28730),
				StringTable.Get(28742),
				StringTable.Get(28754),
				StringTable.Get(28768),
				StringTable.Get(28780),
				StringTable.Get(28792),
				StringTable.Get(28804),
				StringTable.Get(28818),
				StringTable.Get(28834),
				StringTable.Get(28846),
				StringTable.Get(28858),
				StringTable.Get(28870),
				StringTable.Get(28882)
			};
			// Thirty palette names. TakeChoices looks up a palette by the list box's selected
			// index, so the order here must follow the order of the images in paletteImages.
			this.paletteNames = new string[]
			{
				StringTable.Get(28896),
				StringTable.Get(28908),
				StringTable.Get(28924),
				StringTable.Get(28958),
				StringTable.Get(28980),
				StringTable.Get(28994),
				StringTable.Get(29016),
				StringTable.Get(29032),
				StringTable.Get(29044),
				StringTable.Get(29062),
				StringTable.Get(29084),
				StringTable.Get(29104),
				StringTable.Get(29120),
				StringTable.Get(29134),
				StringTable.Get(29148),
				StringTable.Get(29164),
				StringTable.Get(29194),
				StringTable.Get(29228),
				StringTable.Get(29244),
				StringTable.Get(29262),
				StringTable.Get(29276),
				StringTable.Get(29292),
				StringTable.Get(29306),
				StringTable.Get(29330),
				StringTable.Get(29350),
				StringTable.Get(29368),
				StringTable.Get(29400),
				StringTable.Get(29422),
				StringTable.Get(29434),
				StringTable.Get(29448)
			};
			// These defaults are set before the caller can assign the public fields, which it does
			// after construction and before Load. ShowTitle defaults to true, while the other
			// flags stay false.
			this.ChartTitleText = "";
			this.ChartPaletteName = StringTable.Get(29462);
			this.ChartDataFile = "";
			// The slots are filled out of order, but each of the 14 indices gets exactly one view
			// type; for example, index 0 is Bar and index 4 is Pie.
			ViewType[] array = new ViewType[14];
			array[5] = ViewType.Doughnut;
			array[8] = ViewType.Bar3D;
			array[12] = ViewType.FullStackedArea3D;
			array[6] = ViewType.StepArea;
			array[3] = ViewType.Spline;
			array[9] = ViewType.FullStackedBar3D;
			array[4] = ViewType.Pie;
			array[11] = ViewType.Doughnut3D;
			array[0] = ViewType.Bar;
			array[10] = ViewType.Funnel3D;
			array[7] = ViewType.RadarLine;
			array[1] = ViewType.Bubble;
			array[2] = ViewType.Funnel;
			array[13] = ViewType.StackedArea3D;
			this.chartViewTypes = array;
			this.ShowTitle = true;
			this.InitializeComponent();
			// The lists are emptied so that they are rebuilt from the arrays in code.
			this.chartTypeListBox.Items.Clear();
			this.paletteListBox.Items.Clear();
			int typeIndex = 0;
			// The image count, not the name count, bounds the loop, and each item's image index
			// equals its position.
			while (typeIndex < this.chartTypeImages.Images.Count)
			{
				this.chartTypeListBox.Items.Add(this.chartTypeNames[typeIndex], typeIndex);
				typeIndex++;
			}
			int paletteIndex = 0;
			while (paletteIndex < this.paletteImages.Images.Count)
			{
				// Palette items carry no text, so only their image tells them apart.
				this.paletteListBox.Items.Add("", paletteIndex);
				paletteIndex++;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dataFileEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = StringTable.Get(29474);
				// The dialog opens in a subfolder of the process directory.
				openFileDialog.InitialDirectory = Path.Combine(Norsalia.Utils.FileHelper.CurrentProcessDirectory, StringTable.Get(29580));
				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				this.dataFileEdit.Text = openFileDialog.FileName;
				// If the chosen path does not exist, the text stays set but nothing is loaded.
				if (!File.Exists(this.dataFileEdit.Text))
				{
					return;
				}
				// Pending window messages are processed after the dialog closes and before the
				// load starts.
				Application.DoEvents();
				this.columnComboBox.SelectedIndex = -1;
				this.LoadDataFile();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChartWizardForm_Load(object sender, EventArgs e)
		{
			// A null or empty ChartDataFile skips loading. A path that does not exist still shows
			// in the edit but loads nothing.
			if (!string.IsNullOrEmpty(this.ChartDataFile))
			{
				this.dataFileEdit.Text = this.ChartDataFile;
				if (File.Exists(this.dataFileEdit.Text))
				{
					this.columnComboBox.SelectedIndex = -1;
					this.LoadDataFile();
				}
			}
			// View type and palette are applied after any data load, so they act on the series
			// that LoadDataFile built.
			this.SelectViewType(this.ChartViewType);
			// The palette is selected by its name, not by its index.
			this.SelectItemByName(this.ChartPaletteName);
			this.tabControl.SelectedTabPageIndex = 0;
			// Where a value differs from the checkbox's current state, the CheckedChanged handlers
			// below push it onto the preview chart.
			this.showLegendCheck.Checked = this.ShowLegend;
			this.showLabelCheck.Checked = this.ShowLabel;
			this.showTitleCheck.Checked = this.ShowTitle;
			this.asPercentCheck.Checked = this.AsPercent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void showLabelCheck_CheckedChanged(object sender, EventArgs e)
		{
			// With no series this does nothing; ApplyTo later reads ShowLabel for the series it
			// creates.
			for (int i = 0; i < this.chartControl.Series.Count; i++)
			{
				this.chartControl.Series[i].Label.Visible = this.showLabelCheck.Checked;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void showLegendCheck_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < this.chartControl.Series.Count; i++)
			{
				this.chartControl.Series[i].ShowInLegend = this.showLegendCheck.Checked;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void showTitleCheck_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < this.chartControl.Titles.Count; i++)
			{
				this.chartControl.Titles[i].Visible = this.showTitleCheck.Checked;
			}
		}

		// The choices made in the controls, into the public fields.
		private void TakeChoices()
		{
			this.ChartTitleText = this.titleTextEdit.Text;
			// A list with no selection (-1) keeps the earlier ChartViewType instead of overwriting
			// it.
			if (this.chartTypeListBox.SelectedIndex >= 0)
				this.ChartViewType = this.GetViewType();
			if (this.paletteListBox.SelectedIndex >= 0)
				this.ChartPaletteName = this.paletteNames[this.paletteListBox.SelectedIndex];
			// The path text is copied whether or not the file exists.
			this.ChartDataFile = this.dataFileEdit.Text;
			this.ShowLegend = this.showLegendCheck.Checked;
			this.ShowLabel = this.showLabelCheck.Checked;
			this.ShowTitle = this.showTitleCheck.Checked;
			this.AsPercent = this.asPercentCheck.Checked;
		}

		/// <summary>
		/// Draws the wizard's chart on a chart control: a series of the chosen view type per value column of ChartData,
		/// its points the rows with column 0 as their arguments, and the title, palette and options chosen.
		/// </summary>
		public void ApplyTo(ChartControl chart)
		{
			// Clearing first keeps repeated calls from stacking series and titles.
			chart.Series.Clear();
			chart.Titles.Clear();
			// Column 0 holds the arguments, so a one-column table gives no series, and a null
			// ChartData gives only the title. For example, columns Month, Sales and Cost give two
			// series, Sales and Cost, each with one point per row.
			for (int c = 1; this.ChartData != null && c < this.ChartData.Columns.Count; c++)
			{
				Series series = new Series(this.ChartData.Columns[c].ColumnName, this.ChartViewType);
				foreach (DataRow row in this.ChartData.Rows)
					series.Points.Add(new SeriesPoint(row[0], Convert.ToDouble(row[c])));
				series.Label.Visible = this.ShowLabel;
				series.ShowInLegend = this.ShowLegend;
				chart.Series.Add(series);
			}
			// A title is always added, even with empty text; ShowTitle only controls whether it is
			// visible.
			ChartTitle title = new ChartTitle();
			title.Text = this.ChartTitleText;
			title.Visible = this.ShowTitle;
			chart.Titles.Add(title);
			chart.PaletteName = this.ChartPaletteName;
		}

		// The preview page shows the chart of the choices so far.
		private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Only the preview page triggers a redraw.
			if (e.Page != this.pagePreview)
				return;
			// The choices are taken first so that ApplyTo reads the current control values;
			// ChartTypeTest then runs with the same arguments.
			this.TakeChoices();
			this.ApplyTo(this.chartControl);
			this.ChartTypeTest(sender, e);
		}

		private void ShowPage(XtraTabPage page)
		{
			// A hidden or disabled page is made usable before it is selected. Selecting
			// pagePreview raises SelectedPageChanged, which redraws the chart.
			page.PageVisible = true;
			page.PageEnabled = true;
			this.tabControl.SelectedTabPage = page;
		}

		private void btnWelcomeNext_Click(object sender, EventArgs e) { this.ShowPage(this.pageData); }
		private void btnDataNext_Click(object sender, EventArgs e) { this.ShowPage(this.pageType); }
		private void btnDataPrevious_Click(object sender, EventArgs e) { this.ShowPage(this.pageWelcome); }
		private void btnOption_Click(object sender, EventArgs e) { this.ShowPage(this.pageType); }
		private void btnTypeNext_Click(object sender, EventArgs e) { this.ShowPage(this.pagePreview); }
		private void btnTypePrevious_Click(object sender, EventArgs e) { this.ShowPage(this.pageData); }
		private void btnPreviewPrevious_Click(object sender, EventArgs e) { this.ShowPage(this.pageType); }
		/// <summary>
		/// Next on the last page acts as OK.
		/// </summary>
		private void btnPreviewNext_Click(object sender, EventArgs e) { this.btnOk_Click(sender, e); }

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Cancel leaves the public fields as they are, but visits to the preview may already
			// have overwritten them through TakeChoices.
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The choices are stored before DialogResult is set, so they are in place when the
			// modal form closes.
			this.TakeChoices();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Carried between asPercentCheck and the caller; ApplyTo does not read it.
		/// </summary>
		public bool AsPercent;

		private DevExpress.XtraEditors.ButtonEdit dataFileEdit;

		private ChartControl chartControl;

		/// <summary>
		/// Read by ApplyTo: column 0 gives the point arguments, and every later column must hold
		/// numbers.
		/// </summary>
		public DataTable ChartData;

		public string ChartDataFile;

		public string ChartPaletteName;

		public string ChartTitleText;

		public ViewType ChartViewType;

		private CheckEdit showLabelCheck;

		private CheckEdit showLegendCheck;

		private CheckEdit showTitleCheck;

		private CheckEdit asPercentCheck;

		private ComboBoxEdit columnComboBox;

		private IContainer components;

		private ImageCollection chartTypeImages;

		private ImageCollection paletteImages;

		private ImageListBoxControl chartTypeListBox;

		private ImageListBoxControl paletteListBox;

		public bool ShowLabel;

		public bool ShowLegend;

		public bool ShowTitle;

		private string[] chartTypeNames;

		private string[] paletteNames;

		private TextEdit titleTextEdit;

		/// <summary>
		/// Fourteen view types indexed by position in the chart type list.
		/// </summary>
		private ViewType[] chartViewTypes;

		private XtraTabControl tabControl;

	}
}
