// Stand-in for Aspose.Cells: a workbook's sheets and cells, read from .xls and .xlsx files by NPOI.
// Written from the call sites of ManageOne.
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    public enum FileFormatType { Default, Excel97, Excel2000, Excel2003, Excel2007Xlsx }

    public class Cell
    {
        private readonly ICell _cell;
        internal Cell(ICell cell) { _cell = cell; }

        // The text the cell shows.
        public string StringValue
        {
            get { return _cell == null ? "" : new DataFormatter().FormatCellValue(_cell); }
        }
    }

    public class Cells
    {
        private readonly ISheet _sheet;
        internal Cells(ISheet sheet) { _sheet = sheet; }

        // The zero-based index of the last column that has a cell.
        public int MaxColumn
        {
            get
            {
                int max = -1;
                for (int r = _sheet.FirstRowNum; r <= _sheet.LastRowNum; r++)
                {
                    IRow row = _sheet.GetRow(r);
                    if (row != null && row.LastCellNum - 1 > max)
                        max = row.LastCellNum - 1;
                }
                return max;
            }
        }

        public int MaxRow { get { return _sheet.LastRowNum; } }

        public Cell this[int row, int column]
        {
            get
            {
                IRow r = _sheet.GetRow(row);
                return new Cell(r == null ? null : r.GetCell(column));
            }
        }
    }

    public class Worksheet
    {
        private readonly ISheet _sheet;
        internal Worksheet(ISheet sheet) { _sheet = sheet; }
        public string Name { get { return _sheet.SheetName; } }
        public Cells Cells { get { return new Cells(_sheet); } }
    }

    public class WorksheetCollection
    {
        private readonly List<Worksheet> _sheets = new List<Worksheet>();
        internal WorksheetCollection(IWorkbook book)
        {
            if (book != null)
                for (int i = 0; i < book.NumberOfSheets; i++)
                    _sheets.Add(new Worksheet(book.GetSheetAt(i)));
        }

        public int Count { get { return _sheets.Count; } }
        public Worksheet this[int index] { get { return _sheets[index]; } }

        public Worksheet this[string name]
        {
            get { return _sheets.Find(s => s.Name == name); }
        }
    }

    public class Workbook
    {
        /// <summary>
        /// A new Workbook here has no worksheets until Open runs, unlike Aspose.Cells, whose new
        /// Workbook starts with one empty sheet.
        /// </summary>
        private WorksheetCollection _worksheets = new WorksheetCollection(null);

        public WorksheetCollection Worksheets { get { return _worksheets; } }

        // Opens the file in the format its content has.
        public void Open(string fileName, FileFormatType fileFormatType)
        {
            // The format argument is ignored here and the format is taken from the file's content,
            // unlike Aspose.Cells, which opens the file as the given format.
            using (FileStream stream = File.OpenRead(fileName))
                _worksheets = new WorksheetCollection(WorkbookFactory.Create(stream));
        }

        public void Open(string fileName)
        {
            Open(fileName, FileFormatType.Default);
        }
    }
}
