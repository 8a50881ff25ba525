/*
 * Imports contacts from a spreadsheet or database file the user picks: it lists the file's sheets
 * or tables, reads the chosen sheet's column names, previews rows through a user-edited row
 * filter, and reports import progress and outcome. Picking a file runs SetStatus, which fills the
 * sheet combo through LoadSheetNames. Changing the sheet clears the cached fileColumns, sheetTable
 * and mapFields, and rebuilds filterSchema from GetFilelinkman. The view and filter buttons read
 * rowFilter and filterSchema. The import's callbacks reach SetProgress and ShowImportResult only
 * through the window's own thread.
 */
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Office
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using Aspose.Cells;
    using DevExpress.XtraEditors;
    using Norsalia.Utils;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class LinkmanImportForm : XtraForm
    {
        /// <summary>
        /// Reloads the sheet list under a wait cursor. View, filter and field mapping are enabled
        /// only when at least one sheet or table was found, and import is disabled in both
        /// branches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStatus()
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (this.LoadSheetNames(this.fileEdit.Text))
            {
                // LoadSheetNames returns true only when the combo holds at least one item, so
                // index 0 exists here.
                this.sheetCombo.SelectedIndex = 0;
                this.viewButton.Enabled = true;
                this.filterButton.Enabled = true;
                this.importButton.Enabled = false;
                this.mapFieldsButton.Enabled = true;
            }
            else
            {
                this.viewButton.Enabled = false;
                this.filterButton.Enabled = false;
                this.importButton.Enabled = false;
                this.mapFieldsButton.Enabled = false;
            }
            Cursor.Current = current;
        }

        /// <summary>
        /// Clears the combo, then fills it according to the file's extension. One extension opens
        /// the file as a workbook in Excel2000 format and adds each worksheet name. Another opens
        /// an OLE DB connection whose string is a string-table prefix plus the path, and adds each
        /// table name. Any other extension leaves the list empty, so the result is false. A
        /// workbook with three sheets gives three items and true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadSheetNames(string fileName)
        {
            this.sheetCombo.Properties.Items.Clear();
            if (Path.GetExtension(fileName) == StringTable.Get(137468))
            {
                Workbook book = new Workbook();
                book.Open(fileName, FileFormatType.Excel2000);
                for (int index = 0; index < book.Worksheets.Count; index++)
                {
                    this.sheetCombo.Properties.Items.Add(book.Worksheets[index].Name);
                }
            }
            else if (Path.GetExtension(fileName) == StringTable.Get(137480))
            {
                OleDbConnection connection = new OleDbConnection();
                connection.ConnectionString = StringTable.Get(137492) + fileName;
                using (connection)
                {
                    connection.Open();
                    // OLE DB table restrictions are catalog, schema, table name and table type, so
                    // only the table type is restricted here.
                    object[] restrictions = new object[4];
                    restrictions[3] = StringTable.Get(137586);
                    DataTable schema = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);
                    for (int index = 0; index < schema.Rows.Count; index++)
                    {
                        // Column 2 of an OLE DB Tables schema row is TABLE_NAME.
                        this.sheetCombo.Properties.Items.Add(schema.Rows[index].ItemArray[2].ToString());
                    }
                    schema.Dispose();
                }
            }
            return this.sheetCombo.Properties.Items.Count > 0;
        }

        /// <summary>
        /// Splits the comma-separated destination names; an empty string yields one empty element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetColumnName()
        {
            return this.CurrentDestColumnName.Split(new char[] { ',' });
        }

        /// <summary>
        /// Returns the cached fileColumns whenever they are set, whatever the arguments, until a
        /// sheet change clears them. For a workbook, it takes the trimmed texts of row 0 and skips
        /// blanks: headers "Name", "" and " Phone " give Name and Phone. An unknown extension
        /// returns null and caches nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetFilelinkman(string fileName, string sheetName)
        {
            if (this.fileColumns != null)
            {
                return this.fileColumns;
            }
            if (Path.GetExtension(fileName) == StringTable.Get(137600))
            {
                Workbook book = new Workbook();
                book.Open(fileName, FileFormatType.Excel2000);
                Worksheet worksheet = book.Worksheets[sheetName];
                ArrayList list = new ArrayList();
                // MaxColumn is a zero-based index of the last used column, so the bound includes it.
                for (int index = 0; index <= worksheet.Cells.MaxColumn; index++)
                {
                    string name = worksheet.Cells[0, index].StringValue.Trim();
                    if (name != "")
                    {
                        list.Add(name);
                    }
                }
                this.fileColumns = (string[]) list.ToArray(typeof(string));
                return this.fileColumns;
            }
            if (Path.GetExtension(fileName) != StringTable.Get(137612))
            {
                return null;
            }
            OleDbConnection connection = new OleDbConnection();
            connection.ConnectionString = StringTable.Get(137624) + fileName;
            using (connection)
            {
                connection.Open();
                object[] restrictions = new object[4];
                // Restriction index 2 is the table name, so only the chosen sheet's columns come
                // back.
                restrictions[2] = sheetName;
                DataTable schema = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                this.fileColumns = new string[schema.Rows.Count];
                for (int index = 0; index < schema.Rows.Count; index++)
                {
                    // Column 3 of an OLE DB Columns schema row is COLUMN_NAME.
                    this.fileColumns[index] = schema.Rows[index].ItemArray[3].ToString();
                }
                schema.Dispose();
                return this.fileColumns;
            }
        }

        /// <summary>
        /// One exact status string counts as success, and one prefix marks an error. Both outcomes
        /// enable close, disable import and relabel the import button. Any other message changes
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowImportResult(string message)
        {
            if (string.Equals(message, StringTable.Get(137718)))
            {
                this.closeButton.Enabled = true;
                this.importButton.Enabled = false;
                this.importButton.Text = StringTable.Get(137726);
                Tools.ShowInfo(StringTable.Get(137746));
            }
            else if (message.StartsWith(StringTable.Get(137762)))
            {
                this.closeButton.Enabled = true;
                this.importButton.Enabled = false;
                this.importButton.Text = StringTable.Get(137778);
                // The first eleven characters are ImportTableClass's status prefix; only the
                // remainder is shown to the user.
                Tools.ShowError(message.Substring(11));
            }
        }

        /// <summary>
        /// Maximum is assigned only when it differs, and percent view is turned off at the same
        /// time. SetProgress(200, 37) sets the maximum to 200 once and shows 37 as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetProgress(int maximum, int position)
        {
            if (this.progressBar.Properties.Maximum != maximum)
            {
                this.progressBar.Properties.Maximum = maximum;
                this.progressBar.Properties.PercentView = false;
            }
            this.progressBar.Text = position.ToString();
        }

        /// <summary>
        /// Reads the sheet through Tools.GetDataTable on first use and caches it in sheetTable
        /// until the sheet changes. A null result shows an error, and any exception shows its
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sbtnView_Click(object sender, EventArgs e)
        {
            LinkmanImportViewForm form = new LinkmanImportViewForm();
            try
            {
                if (this.sheetTable == null)
                {
                    this.sheetTable = Tools.GetDataTable(this.fileEdit.Text, this.sheetCombo.EditValue.ToString(), "");
                }
                if (this.sheetTable != null)
                {
                    // ToTable copies only the rows that pass the current filter, so the preview
                    // dialog gets a separate table, which is disposed after the dialog closes.
                    this.sheetTable.DefaultView.RowFilter = this.rowFilter;
                    DataTable table = this.sheetTable.DefaultView.ToTable();
                    form.TableSource = table;
                    form.ShowDialog();
                    form.Dispose();
                    table.Dispose();
                }
                else
                {
                    Tools.ShowError(StringTable.Get(137798));
                }
            }
            catch (Exception exception)
            {
                Tools.ShowError(exception.Message);
            }
        }

        /// <summary>
        /// Edits the row filter against the sheet's column schema. Only OK replaces rowFilter, so a
        /// cancel keeps the previous filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sbtnFilter_Click(object sender, EventArgs e)
        {
            LinkmanImportFilterForm form = new LinkmanImportFilterForm();
            form.Filter = this.rowFilter;
            form.TableSchema = this.filterSchema;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.rowFilter = form.Filter;
            }
            form.Dispose();
        }

        /// <summary>
        /// A cancelled dialog leaves the file and sheets as they were. The dialog is disposed in
        /// both cases.
        /// </summary>
        private void FileEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            SetDialogFilter(dialog, "Excel 文件(*.xls;*.xlsx)|*.xls;*.xlsx|Access 文件(*.mdb)|*.mdb");
            if (ShowCommonDialog(dialog) == DialogResult.OK)
            {
                SetControlText(this.fileEdit, GetDialogFileName(dialog));
                this.SetStatus();
            }
            DisposeComponent(dialog);
        }

        // Another sheet has other columns and rows: what was read and mapped from the last one is dropped, and the
        // filter offers the new sheet's columns.
        private void SheetCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fileColumns = null;
            this.sheetTable = null;
            this.mapFields = null;
            // A fresh empty table means the filter never offers the old sheet's columns, even when
            // GetFilelinkman returns null.
            this.filterSchema = new DataTable();
            string[] columns = this.GetFilelinkman(this.fileEdit.Text, this.sheetCombo.SelectedItem.ToString());
            if (columns != null)
                foreach (string column in columns)
                    this.filterSchema.Columns.Add(column);
        }

        // The destination's column captions, as the import type's settings list them.
        private string[] GetColumnCaption()
        {
            return this.CurrentDestColumnCaption.Split(new char[] { ',' });
        }

        // The import's events come on its thread; the window is updated on its own.
        private void OnImportRow(int totalRow, int currentRow, bool succeed)
        {
            InvokeOnControl(this, new Action<int, int>(this.SetProgress), new object[] { totalRow, currentRow });
        }

        /// <summary>
        /// Passes the import's final message to ShowImportResult on the window's thread, where it
        /// decides between success, error or no change.
        /// </summary>
        private void OnImport(string message)
        {
            InvokeOnControl(this, new Action<string>(this.ShowImportResult), new object[] { message });
        }
    }
}
