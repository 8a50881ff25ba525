/*
 * Loads chart data from an .xls workbook or .mdb database and checks it before the wizard's later
 * pages can be used. LoadDataFile fills the combo box with sheet or table names through
 * CheckDataBaseAvailable and selects the first name. DataBaseTypeChange reads the selected entry
 * through Tools.GetDataTable and hands it to SetDataTable, which keeps it or disables the type and
 * preview pages. Other helpers match list box selections to view types and palettes and set pie
 * label number formats.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Aspose.Cells;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Norsalia.Utils;
namespace Norsalia.ManageOne.Utils;
public partial class ChartWizardForm : XtraForm
{
	private const FileFormatType ExcelFileFormat = FileFormatType.Excel2000;

	/// <summary>
	/// Series whose point options are not pie options are skipped; pie series show percent with 0
	/// decimals when checked, else fixed point with 1 decimal.
	/// </summary>
	private void ChartTypeTest(object sender, EventArgs e)
	{
		int index = 0;
		while (index < chartControl.Series.Count)
		{
			PiePointOptions options1 = chartControl.Series[index].PointOptions as PiePointOptions;
			if (options1 != null)
			{
				options1.PercentOptions.ValueAsPercent = asPercentCheck.Checked;
				if (!asPercentCheck.Checked)
				{
					SetValueFormat(chartControl.Series[index], NumericFormat.FixedPoint, 1);
				}
				else
				{
					SetValueFormat(chartControl.Series[index], NumericFormat.Percent, 0);
				}
			}
			index++;
		}
	}

	private void DataBaseTypeChange(object sender, EventArgs e)
	{
		// Index -1 means no sheet or table is selected, so there is nothing to read.
		if (columnComboBox.SelectedIndex == -1)
		{
			return;
		}
		try
		{
			// If this throws, ChartData keeps its earlier table and SetDataTable is not reached.
			ChartData = Tools.GetDataTable(dataFileEdit.Text,
				columnComboBox.EditValue.ToString(),"");
		}
		catch (Exception ex)
		{
			Tools.ShowError("无法取得数据集!\n" + ex.Message);
			return;
		}

		SetDataTable(ChartData);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}

	private void LoadDataFile()
	{
		Cursor cursor1 = Cursor.Current;
		Cursor.Current = Cursors.WaitCursor;
		// A file that cannot be opened or read is reported as unreadable.
		bool available;
		try
		{
			available = CheckDataBaseAvailable(dataFileEdit.Text);
		}
		catch (Exception)
		{
			available = false;
		}
		if (available)
		{
			// Index 0 exists here because the availability check needs at least one name.
			columnComboBox.SelectedIndex = 0;
			btnDataNext.Enabled = true;
		}
		else
		{
			pageType.PageEnabled = false;
			pagePreview.PageEnabled = false;
			btnDataNext.Enabled = false;
			Tools.ShowError("无法读取数据文件!");
		}
		Cursor.Current = cursor1;
	}

	private bool CheckDataBaseAvailable(string fileName)
	{
		// Clearing first means any other extension leaves the list empty and returns false.
		columnComboBox.Properties.Items.Clear();
		if (fileName.ToLower().EndsWith(".xls"))
		{
			Workbook workbook1 = new Workbook();
			workbook1.Open(fileName, ExcelFileFormat);
			int index = 0;
			while (index < workbook1.Worksheets.Count)
			{
				columnComboBox.Properties.Items.Add(workbook1.Worksheets[index].Name);
				index++;
			}
		}
		else if (fileName.ToLower().EndsWith(".mdb"))
		{
			OleDbConnection oleDbConnection1 = new OleDbConnection();
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
			                                    "data source=" + fileName;
			try
			{
				oleDbConnection1.Open();
				// The OLE DB table restrictions are catalog, schema, name and type; setting only
				// the type to TABLE lists user tables and not views.
				object[] restrictions = new object[4];
				restrictions[3] = "TABLE";
				DataTable dataTable1 = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
					restrictions);
				int index = 0;
				while (index < dataTable1.Rows.Count)
				{
					// Column 2 of the tables schema rowset holds the table name.
					columnComboBox.Properties.Items.Add(dataTable1.Rows[index].ItemArray[2].ToString());
					index++;
				}
				dataTable1.Dispose();
			}
			finally
			{
				oleDbConnection1.Close();
			}
		}

		return columnComboBox.Properties.Items.Count > 0;
	}

	private void SetDataTable(DataTable DT)
	{
		if (IsDataClean(DT))
		{
			titleTextEdit.Text = columnComboBox.EditValue.ToString();
			btnDataNext.Enabled = true;
			btnOption.Enabled = true;
			return;
		}

		// A rejected table is disposed so it is not used further.
		if (DT != null)
		{
			DT.Dispose();
			DT = null;
		}

		btnOption.Enabled = false;
		btnDataNext.Enabled = false;
		pageType.PageEnabled = false;
		pagePreview.PageEnabled = false;
		Tools.ShowError(
			"数据集必需是多维数据集, 且行列数都不能小于2, 而且表的第一列,第一行不能有数值!"
		);
	}

	private bool IsDataClean(DataTable dt)
	{
		// Example: rows ("Jan", 5, 7) and ("Feb", 3, 2) pass, since column 0 holds labels and is
		// never tested.
		if (dt == null || dt.Columns.Count < 2)
		{
			return false;
		}
		if (dt.Rows.Count == 0)
		{
			return false;
		}
		int row = 0;
		while (row < dt.Rows.Count)
		{
			int column = 1;
			while (column < dt.Columns.Count)
			{
				// Every cell from column 1 onward must read as a double, so one text cell rejects
				// the whole table.
				if (!TypeHelper.IsDouble(dt.Rows[row][column].ToString()))
				{
					return false;
				}
				column++;
			}
			row++;
		}
		return true;
	}

	private ViewType GetViewType()
	{
		// Needs a selected item; chartViewTypes must be in the same order as the list box entries.
		return chartViewTypes[chartTypeListBox.SelectedIndex];
	}

	private void SelectViewType(ViewType viewType)
	{
		int index = 0;
		while (index < chartViewTypes.Length)
		{
			// With no match the current selection stays unchanged; the same holds for palette
			// names below.
			if (chartViewTypes[index] == viewType)
			{
				chartTypeListBox.SelectedIndex = index;
				return;
			}
			index++;
		}
	}

	private void SelectItemByName(string name)
	{
		int index = 0;
		while (index < paletteNames.Length)
		{
			if (paletteNames[index] == name)
			{
				paletteListBox.SelectedIndex = index;
				return;
			}
			index++;
		}
	}

	private void SetValueFormat(Series series, NumericFormat format, int precision)
	{
		series.PointOptions.ValueNumericOptions.Format = format;
		series.PointOptions.ValueNumericOptions.Precision = precision;
	}
}
