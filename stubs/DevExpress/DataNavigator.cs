// Stand-in for DevExpress.XtraEditors.DataNavigator and FilterControl: a navigator over its data source's rows, and
// an editor of a filter string over a table's columns. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, EndEdit, CancelEdit, Custom }

    public class NavigatorButtonBase
    {
        private bool _visible = true;
        internal DataNavigator Owner;

        public NavigatorButtonType ButtonType { get; internal set; }
        public string Hint { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (Owner != null)
                    Owner.Relayout();
            }
        }
    }

    public class NavigatorButton : NavigatorButtonBase
    {
    }

    public class NavigatorCustomButton : NavigatorButtonBase
    {
        /// <summary>
        /// The image index and enabled arguments are ignored here and every custom button shows the
        /// same sign, while DevExpress draws the given image and honours enabled.
        /// </summary>
        public NavigatorCustomButton(int index, int imageIndex, bool enabled, bool visible, string hint, string tag)
        {
            ButtonType = NavigatorButtonType.Custom;
            Visible = visible;
            Hint = hint;
            Tag = tag;
        }

        public object Tag { get; set; }
    }

    public class NavigatorCustomButtons : List<NavigatorCustomButton>
    {
        private readonly DataNavigator _owner;
        internal NavigatorCustomButtons(DataNavigator owner) { _owner = owner; }

        public new void AddRange(IEnumerable<NavigatorCustomButton> buttons)
        {
            foreach (NavigatorCustomButton button in buttons)
                button.Owner = _owner;
            base.AddRange(buttons);
            _owner.Relayout();
        }
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons(DataNavigator owner)
        {
            All = new NavigatorButton[11];
            for (int i = 0; i < 10; i++)
                All[i] = new NavigatorButton { ButtonType = (NavigatorButtonType)i, Owner = owner };
            CustomButtons = new NavigatorCustomButtons(owner);
        }

        internal NavigatorButton[] All { get; private set; }
        public NavigatorButton First { get { return All[0]; } }
        public NavigatorButton PrevPage { get { return All[1]; } }
        public NavigatorButton Prev { get { return All[2]; } }
        public NavigatorButton Next { get { return All[3]; } }
        public NavigatorButton NextPage { get { return All[4]; } }
        public NavigatorButton Last { get { return All[5]; } }
        public NavigatorButton Append { get { return All[6]; } }
        public NavigatorButton Remove { get { return All[7]; } }
        public NavigatorButton EndEdit { get { return All[8]; } }
        public NavigatorButton CancelEdit { get { return All[9]; } }
        public NavigatorCustomButtons CustomButtons { get; private set; }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButtonBase button) { Button = button; }
        public NavigatorButtonBase Button { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    // Buttons that move through, add, remove, end and cancel the edit of the rows of DataSource, and the position text.
    public class DataNavigator : Control
    {
        private static readonly string[] Signs = { "|◀", "◀◀", "◀", "▶", "▶▶", "▶|", "+", "−", "✔", "✘" };
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private readonly Label _position = new Label();
        private readonly ToolTip _hints = new ToolTip();
        private DataTable _dataSource;

        public event NavigatorButtonClickEventHandler ButtonClick;

        public DataNavigator()
        {
            Buttons = new NavigatorButtons(this);
            _panel.Dock = DockStyle.Fill;
            _panel.WrapContents = false;
            _position.AutoSize = true;
            _position.Margin = new Padding(4, 6, 4, 0);
            Controls.Add(_panel);
            // DevExpress starts with the format "Record {0} of {1}", but this stub uses a shorter
            // one.
            TextStringFormat = "{0} / {1}";
            Relayout();
        }

        public NavigatorButtons Buttons { get; private set; }
        public NavigatorCustomButtons CustomButtons { get { return Buttons.CustomButtons; } }
        public string TextStringFormat { get; set; }

        /// <summary>
        /// Only a DataTable can be bound here, while the DevExpress DataSource is typed object and
        /// accepts other data sources too.
        /// </summary>
        public DataTable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (value != null)
                    Manager.PositionChanged += delegate { ShowPosition(); };
                ShowPosition();
            }
        }

        private CurrencyManager Manager
        {
            get { return (CurrencyManager)BindingContext[_dataSource]; }
        }

        internal void Relayout()
        {
            _panel.Controls.Clear();
            List<NavigatorButtonBase> buttons = new List<NavigatorButtonBase>(Buttons.All);
            buttons.RemoveAt(10);
            buttons.AddRange(Buttons.CustomButtons.ToArray());
            foreach (NavigatorButtonBase button in buttons)
            {
                if (button == null || !button.Visible)
                    continue;
                NavigatorButtonBase pressed = button;
                Button b = new Button();
                b.Text = button.ButtonType == NavigatorButtonType.Custom ? "✎" : Signs[(int)button.ButtonType];
                b.Size = new Size(30, 22);
                b.Margin = new Padding(1);
                b.Click += delegate { OnButtonClick(pressed); };
                _hints.SetToolTip(b, button.Hint);
                _panel.Controls.Add(b);
            }
            _panel.Controls.Add(_position);
        }

        private void ShowPosition()
        {
            _position.Text = _dataSource == null ? "" : string.Format(TextStringFormat, Manager.Position + 1, Manager.Count);
        }

        // Raises ButtonClick, then does the button's work unless the handler took it over.
        public void OnButtonClick(NavigatorButtonBase button)
        {
            NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
            if (ButtonClick != null)
                ButtonClick(this, e);
            if (e.Handled || _dataSource == null)
                return;
            CurrencyManager manager = Manager;
            // PrevPage and NextPage do nothing here, while DevExpress moves by a page of records.
            switch (button.ButtonType)
            {
                case NavigatorButtonType.First: manager.Position = 0; break;
                case NavigatorButtonType.Prev: manager.Position--; break;
                case NavigatorButtonType.Next: manager.Position++; break;
                case NavigatorButtonType.Last: manager.Position = manager.Count - 1; break;
                case NavigatorButtonType.Append: manager.AddNew(); break;
                case NavigatorButtonType.Remove: if (manager.Count > 0) manager.RemoveAt(manager.Position); break;
                case NavigatorButtonType.EndEdit: manager.EndCurrentEdit(); break;
                case NavigatorButtonType.CancelEdit: manager.CancelCurrentEdit(); break;
            }
            ShowPosition();
        }
    }

    // Conditions on the columns of SourceControl, joined with AND into FilterString.
    public class FilterControl : Control
    {
        private static readonly string[] Operators = { "=", "<>", ">", ">=", "<", "<=", "LIKE" };
        private readonly ComboBox _column = new ComboBox();
        private readonly ComboBox _operator = new ComboBox();
        private readonly TextBox _value = new TextBox();
        private readonly Button _add = new Button();
        private readonly TextBox _filter = new TextBox();
        private DataTable _source;

        public FilterControl()
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Top;
            row.Height = 30;
            _column.DropDownStyle = ComboBoxStyle.DropDownList;
            _operator.DropDownStyle = ComboBoxStyle.DropDownList;
            _operator.Items.AddRange(Operators);
            _operator.SelectedIndex = 0;
            _operator.Width = 60;
            _add.Text = "+";
            _add.Width = 30;
            _add.Click += delegate { AddCondition(); };
            row.Controls.AddRange(new Control[] { _column, _operator, _value, _add });
            _filter.Multiline = true;
            _filter.Dock = DockStyle.Fill;
            Controls.Add(_filter);
            Controls.Add(row);
            Size = new Size(400, 200);
        }

        /// <summary>
        /// SourceControl takes only a DataTable here, while the DevExpress property is typed
        /// object.
        /// </summary>
        public DataTable SourceControl
        {
            get { return _source; }
            set
            {
                _source = value;
                _column.Items.Clear();
                if (value != null)
                    foreach (DataColumn column in value.Columns)
                        _column.Items.Add(column.ColumnName);
                if (_column.Items.Count > 0)
                    _column.SelectedIndex = 0;
            }
        }

        public string FilterString
        {
            get { return _filter.Text; }
            set { _filter.Text = value; }
        }

        // Adds the condition the column, operator and value boxes hold; text values are quoted.
        public void AddCondition()
        {
            if (_column.SelectedItem == null)
                return;
            string column = (string)_column.SelectedItem;
            string value = _value.Text;
            double number;
            if (_source.Columns[column].DataType == typeof(string) || !double.TryParse(value, out number))
                value = "'" + value.Replace("'", "''") + "'";
            string condition = string.Format("[{0}] {1} {2}", column, _operator.SelectedItem, value);
            FilterString = FilterString.Trim() == "" ? condition : FilterString + " AND " + condition;
        }
    }
}
