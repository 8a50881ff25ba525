// Stand-in for DevExpress.XtraEditors.Repository: the settings of each editor kind. The settings an editor acts on
// (read-only, length, password character, buttons, items, data source, range) take effect in the editor; the rest
// are held. Written from the call sites of ManageOne.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private bool _readOnly;

        internal event EventHandler Changed;
        // Keys pressed in an editor of this item.
        public event KeyEventHandler KeyDown;

        internal void OnKeyDown(object editor, KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(editor, e);
        }

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get { return _appearance; } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }

        /// <summary>
        /// BeginInit does nothing in this stub, so every setter that calls OnChanged still raises
        /// Changed while the designer is setting properties, unlike DevExpress, where change
        /// notifications wait until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnChanged(); }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        // The text the editor shows for a value.
        public virtual string GetDisplayText(object value)
        {
            // Null and DBNull show as an empty string and any other value shows as its ToString();
            // this stub applies no display format, unlike DevExpress, whose items format the value
            // through their DisplayFormat settings.
            return value == null || value is DBNull ? "" : value.ToString();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties _mask = new MaskProperties();
        private int _maxLength;
        private char _passwordChar;

        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnChanged(); } }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnChanged(); } }
        public MaskProperties Mask { get { return _mask; } }
        public string NullText { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection _buttons = new EditorButtonCollection();
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            _buttons.Changed += delegate { OnChanged(); };
        }

        public EditorButtonCollection Buttons { get { return _buttons; } }
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnChanged(); } }
        public System.Drawing.Size PopupFormMinSize { get { return _popupFormMinSize; } set { _popupFormMinSize = value; OnChanged(); } }
        private System.Drawing.Size _popupFormMinSize;
    }

    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemButtonEdit
    {
        public bool PopupSizeable { get; set; }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private readonly RepositoryItemTimeEdit _vistaTimeProperties = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit VistaTimeProperties { get { return _vistaTimeProperties; } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly NotifyingCollection<object> _items = new NotifyingCollection<object>();

        public RepositoryItemComboBox()
        {
            _items.Changed += delegate { OnChanged(); };
        }

        public NotifyingCollection<object> Items { get { return _items; } }
        /// <summary>
        /// Sorted is held, but the items keep the order they were added in this stub, unlike
        /// DevExpress, which lists them sorted when Sorted is true.
        /// </summary>
        public bool Sorted { get; set; }
    }

    // Image combo box items; a value of another kind is listed by its text.
    public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
    {
        public void Add(object value)
        {
            base.Add(value as ImageComboBoxItem ?? new ImageComboBoxItem(Convert.ToString(value), value, -1));
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        private readonly ImageComboBoxItemCollection _items = new ImageComboBoxItemCollection();

        public RepositoryItemImageComboBox()
        {
            _items.Changed += delegate { OnChanged(); };
        }

        public ImageComboBoxItemCollection Items { get { return _items; } }
        public ImageCollection SmallImages { get; set; }

        public override string GetDisplayText(object value)
        {
            foreach (ImageComboBoxItem item in _items)
                if (Equals(item.Value, value) || (value != null && Convert.ToString(item.Value) == value.ToString()))
                    return item.Description;
            return base.GetDisplayText(value);
        }
    }

    // The rows of DataSource, shown by DisplayMember, valued by ValueMember.
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBaseAutoSearchEdit
    {
        private readonly NotifyingCollection<LookUpColumnInfo> _columns = new NotifyingCollection<LookUpColumnInfo>();
        private object _dataSource;
        private string _displayMember = "";
        private string _valueMember = "";

        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value; OnChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value; OnChanged(); } }
        public NotifyingCollection<LookUpColumnInfo> Columns { get { return _columns; } }
        public int DropDownRows { get; set; }
        public int PopupWidth { get; set; }

        // The list of rows the data source holds.
        internal IList Rows
        {
            get
            {
                if (_dataSource is DataTable)
                    return ((DataTable)_dataSource).DefaultView;
                return _dataSource as IList;
            }
        }

        internal object Field(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
                return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }

        public override string GetDisplayText(object value)
        {
            if (Rows != null)
                foreach (object row in Rows)
                {
                    object v = Field(row, _valueMember);
                    if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString()))
                        return Convert.ToString(Field(row, _displayMember));
                }
            return value == null || value is DBNull ? (NullText ?? "") : "";
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode _sizeMode;
        public PictureSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; OnChanged(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _minimum;
        private int _maximum = 100;
        public int Minimum { get { return _minimum; } set { _minimum = value; OnChanged(); } }
        public int Maximum { get { return _maximum; } set { _maximum = value; OnChanged(); } }
        public bool PercentView { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar
    {
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private TickStyle _tickStyle = TickStyle.BottomRight;
        public TickStyle TickStyle { get { return _tickStyle; } set { _tickStyle = value; OnChanged(); } }
    }
}
