// Stand-in for DevExpress.XtraGrid: a grid control that shows the rows of its data source through its main view, a
// table view over a DataGridView and a card view of one row at a time. Written from the call sites of ManageOne.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Imitates the DevExpress WinForms grid. Setting a grid control's data source or main view
    /// rebuilds its content: the view's own control, a DataGridView table or a panel showing one
    /// row as a card, is placed inside it and bound to the rows. A row handle here is a plain
    /// position in the data source, unlike DevExpress, where a handle follows the view's sorting
    /// and grouping.
    /// </summary>
    public class GridControlNavigator
    {
        public string Name { get; set; }
    }

    public class GridControl : Control, ISupportInitialize
    {
        private readonly List<BaseView> _viewCollection = new List<BaseView>();
        private readonly GridControlNavigator _navigator = new GridControlNavigator();
        private readonly List<Control> _forwarding = new List<Control>();
        private object _dataSource;
        private BaseView _mainView;

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; ShowView(); }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set { _mainView = value; ShowView(); }
        }

        public List<BaseView> ViewCollection { get { return _viewCollection; } }
        public GridControlNavigator EmbeddedNavigator { get { return _navigator; } }
        /// <summary>
        /// This is always true in this stub, whereas DevExpress reports whether its printing
        /// library is available.
        /// </summary>
        public bool IsPrintingAvailable { get { return true; } }

        private void ShowView()
        {
            Controls.Clear();
            if (_mainView == null)
                return;
            _mainView.GridControl = this;
            Control view = _mainView.ViewControl;
            view.Dock = DockStyle.Fill;
            if (!_forwarding.Contains(view))
            {
                // The grid's own mouse and key events are those of its view.
                view.MouseDoubleClick += (sender, e) => OnMouseDoubleClick(e);
                view.KeyDown += (sender, e) => OnKeyDown(e);
                _forwarding.Add(view);
            }
            Controls.Add(view);
            _mainView.Bind(_dataSource);
        }

        // The rows of the data source, as a list.
        internal IList Rows
        {
            get
            {
                if (_dataSource is DataTable)
                    return ((DataTable)_dataSource).DefaultView;
                if (_dataSource is DataView)
                    return (DataView)_dataSource;
                return _dataSource as IList;
            }
        }

        // A print preview of the rows, a line each with the columns' values.
        public void ShowPrintPreview()
        {
            // DevExpress builds the preview from the view's layout through its printing library.
            // This stub instead draws tab-separated text of every property of each row and ignores
            // the view's columns.
            PrintDocument document = new PrintDocument();
            int next = 0;
            document.BeginPrint += delegate { next = 0; };
            document.PrintPage += (sender, e) =>
            {
                IList rows = Rows;
                float y = e.MarginBounds.Top;
                using (Font font = new Font(FontFamily.GenericSansSerif, 9))
                {
                    if (next == 0 && rows != null && rows.Count > 0)
                    {
                        e.Graphics.DrawString(string.Join("\t", Fields(rows[0]).ConvertAll(f => f.Name).ToArray()), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics) * 1.5f;
                    }
                    while (rows != null && next < rows.Count && y < e.MarginBounds.Bottom)
                    {
                        object row = rows[next++];
                        e.Graphics.DrawString(string.Join("\t", Fields(row).ConvertAll(f => Convert.ToString(f.GetValue(row))).ToArray()), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                }
                e.HasMorePages = rows != null && next < rows.Count;
            };
            using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document })
                preview.ShowDialog(FindForm());
        }

        internal static List<PropertyDescriptor> Fields(object row)
        {
            List<PropertyDescriptor> fields = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor field in TypeDescriptor.GetProperties(row))
                fields.Add(field);
            return fields;
        }

        /// <summary>
        /// These do nothing here, while DevExpress uses them to hold back layout work until
        /// initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// In this stub it is independent of VisibleIndex. In DevExpress, hiding a column sets its
        /// VisibleIndex to -1, and giving it a non-negative VisibleIndex shows it.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
    }

    public class LayoutViewColumn : GridColumn
    {
    }

    public class GridColumnCollection : NotifyingCollection<GridColumn>
    {
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in this)
                    if (column.FieldName == fieldName)
                        return column;
                return null;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    // A view of a grid control's rows; a row handle is the row's position in the data source.
    public abstract class BaseView : Component, ISupportInitialize
    {
        private readonly GridColumnCollection _columns = new GridColumnCollection();
        private GridControl _gridControl;

        protected BaseView()
        {
            _columns.Changed += delegate { RefreshData(); };
        }

        public GridColumnCollection Columns { get { return _columns; } }
        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set { _gridControl = value; }
        }

        internal abstract Control ViewControl { get; }
        internal abstract void Bind(object dataSource);
        public abstract int FocusedRowHandle { get; set; }

        public int RowCount { get { return Rows == null ? 0 : Rows.Count; } }

        internal IList Rows { get { return _gridControl == null ? null : _gridControl.Rows; } }

        public object GetRow(int rowHandle)
        {
            return Rows != null && rowHandle >= 0 && rowHandle < Rows.Count ? Rows[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null)
                return null;
            PropertyDescriptor field = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return field == null ? null : field.GetValue(row);
        }

        public object GetFocusedRowCellValue(object column)
        {
            return GetRowCellValue(FocusedRowHandle, column is GridColumn ? ((GridColumn)column).FieldName : Convert.ToString(column));
        }

        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row is DataRowView)
                ((DataRowView)row).Delete();
            else if (Rows != null && row != null)
                Rows.Remove(row);
            RefreshData();
        }

        public virtual void RefreshData()
        {
            if (_gridControl != null)
                Bind(_gridControl.DataSource);
        }

        /// <summary>
        /// This is always false here, since this stub has no grouping. DevExpress returns true for
        /// the negative handles of group rows.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }

        // Updates are shown at once, so a batch of them needs nothing more; no row stays selected but the focused one.
        public void BeginUpdate() { }
        public void EndUpdate() { RefreshData(); }
        public void ClearSelection() { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior { public bool Editable { get; set; } }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } public bool AllowGroup { get; set; } }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } public bool MultiSelect { get; set; } }
    public class GridOptionsView { public bool ShowGroupPanel { get; set; } public bool ShowIndicator { get; set; } }

    // The rows as a table of the columns (all fields when no column is given).
    public class GridView : BaseView
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly GridOptionsBehavior _optionsBehavior = new GridOptionsBehavior();

        public event EventHandler FocusedRowChanged;
        public event EventHandler DoubleClick;

        public GridView()
        {
            _grid.AllowUserToAddRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.RowHeadersVisible = false;
            _grid.CurrentCellChanged += delegate { if (FocusedRowChanged != null) FocusedRowChanged(this, EventArgs.Empty); };
            _grid.DoubleClick += delegate { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); };
        }

        public GridView(System.ComponentModel.IContainer container) : this() { container.Add(this); }

        public GridOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        internal override Control ViewControl { get { return _grid; } }

        internal override void Bind(object dataSource)
        {
            _grid.ReadOnly = !_optionsBehavior.Editable;
            _grid.MultiSelect = OptionsSelection.MultiSelect;
            _grid.AutoGenerateColumns = Columns.Count == 0;
            _grid.Columns.Clear();
            List<GridColumn> columns = new List<GridColumn>(Columns);
            columns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            foreach (GridColumn column in columns)
                if (column.Visible || column.VisibleIndex >= 0)
                    _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column.FieldName, HeaderText = column.Caption, Name = column.FieldName });
            _grid.DataSource = null;
            _grid.DataSource = dataSource;
        }

        public override int FocusedRowHandle
        {
            get { return _grid.CurrentRow == null ? -1 : _grid.CurrentRow.Index; }
            set
            {
                if (value >= 0 && value < _grid.Rows.Count && _grid.Columns.Count > 0)
                    _grid.CurrentCell = _grid.Rows[value].Cells[FirstVisibleColumn];
            }
        }

        private int FirstVisibleColumn
        {
            get
            {
                foreach (DataGridViewColumn column in _grid.Columns)
                    if (column.Visible)
                        return column.Index;
                return 0;
            }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in _grid.SelectedRows)
                rows.Add(row.Index);
            if (rows.Count == 0 && _grid.CurrentRow != null)
                rows.Add(_grid.CurrentRow.Index);
            rows.Sort();
            return rows.ToArray();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public class LayoutViewOptionsView { public LayoutViewMode ViewMode { get; set; } }

    public class LayoutViewCard
    {
    }

    public class LayoutViewField
    {
    }

    // One row at a time as a card of its fields, with moves between rows.
    public class LayoutView : BaseView
    {
        private readonly TableLayoutPanel _card = new TableLayoutPanel();
        private readonly LayoutViewOptionsView _optionsView = new LayoutViewOptionsView();
        private int _focused = -1;

        public event EventHandler FocusedRowChanged;
        // A double click on the card asks to expand it.
        public event RowAllowEventHandler CardExpanding;

        public LayoutView()
        {
            _card.ColumnCount = 2;
            _card.AutoScroll = true;
            _card.BorderStyle = BorderStyle.FixedSingle;
            _card.DoubleClick += delegate { if (CardExpanding != null) CardExpanding(this, new RowAllowEventArgs(_focused, true)); };
        }

        public LayoutView(System.ComponentModel.IContainer container) : this() { container.Add(this); }

        public LayoutViewOptionsView OptionsView { get { return _optionsView; } }
        internal override Control ViewControl { get { return _card; } }

        internal override void Bind(object dataSource)
        {
            _focused = RowCount == 0 ? -1 : Math.Min(Math.Max(_focused, 0), RowCount - 1);
            ShowCard();
        }

        public override int FocusedRowHandle
        {
            get { return _focused; }
            set
            {
                _focused = RowCount == 0 ? -1 : Math.Max(0, Math.Min(value, RowCount - 1));
                ShowCard();
                if (FocusedRowChanged != null)
                    FocusedRowChanged(this, EventArgs.Empty);
            }
        }

        public bool IsLastRow { get { return _focused == RowCount - 1; } }
        public int SelectedRowsCount { get { return _focused < 0 ? 0 : 1; } }
        public int[] GetSelectedRows() { return _focused < 0 ? new int[0] : new[] { _focused }; }
        public void MoveBy(int delta) { FocusedRowHandle = _focused + delta; }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }

        private void ShowCard()
        {
            _card.Controls.Clear();
            object row = GetRow(_focused);
            if (row == null)
                return;
            List<GridColumn> fields = new List<GridColumn>();
            foreach (GridColumn column in Columns)
                if (column.Visible)
                    fields.Add(column);
            if (fields.Count == 0)
                foreach (PropertyDescriptor field in GridControl.Fields(row))
                    fields.Add(new GridColumn { FieldName = field.Name });
            foreach (GridColumn field in fields)
            {
                _card.Controls.Add(new Label { Text = (field.Caption ?? field.FieldName) + ":", AutoSize = true });
                _card.Controls.Add(new Label { Text = Convert.ToString(GetRowCellValue(_focused, field.FieldName)), AutoSize = true });
            }
        }
    }
}
