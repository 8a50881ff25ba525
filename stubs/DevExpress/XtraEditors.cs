// Stand-in for DevExpress.XtraEditors: each editor is a Windows Forms control that edits its value, shows its
// settings (Properties) and raises its events. Written from the call sites of ManageOne.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }
    public enum LabelAutoSizeMode { None, Horizontal, Vertical }

    public class XtraForm : Form
    {
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This stub shows the standard Windows Forms message box. DevExpress's XtraMessageBox
        /// draws its own box in the application's skin.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class BaseButton : Button
    {
    }

    public class SimpleButton : BaseButton
    {
        private readonly DevExpress.LookAndFeel.UserLookAndFeel _lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();
        /// <summary>
        /// LookAndFeel is kept but has no effect on how the button is drawn here. In DevExpress, it
        /// sets the button's skin and style.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
    }

    // A button that shows its drop-down menu when pressed.
    public class DropDownButton : SimpleButton
    {
        public DevExpress.XtraBars.PopupMenu DropDownControl { get; set; }

        /// <summary>
        /// Any click on the button opens the menu here, after Click is raised. A DevExpress
        /// DropDownButton opens it from a separate arrow part unless it is set to act as a
        /// drop-down as a whole.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl != null)
                DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
        }
    }

    // Sized to its text unless AutoSizeMode is None or Vertical (then its width stays and the text wraps).
    public class LabelControl : Label
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Horizontal;
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get { return _appearance; } }
        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            // Vertical only turns AutoSize off here, so the height stays fixed as well. In
            // DevExpress, Vertical mode keeps the width and grows the height to fit the wrapped
            // text.
            set { _autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Horizontal; }
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitterControl : Splitter
    {
    }

    // An editor of a value (EditValue) with its settings (Properties).
    public class BaseEdit : Control, ISupportInitialize
    {
        private readonly RepositoryItem _properties;
        private object _editValue;
        private bool _showing;

        public event EventHandler EditValueChanged;

        public BaseEdit() : this(new RepositoryItem()) { }

        protected BaseEdit(RepositoryItem properties)
        {
            _properties = properties;
            _properties.Changed += delegate { ApplyProperties(); };
            Size = new Size(100, 21);
        }

        public RepositoryItem Properties { get { return _properties; } }

        // The editor of a repository item's kind, working on that item.
        internal static BaseEdit Create(RepositoryItem item)
        {
            if (item is RepositoryItemImageComboBox)
                return new ImageComboBoxEdit((RepositoryItemImageComboBox)item);
            if (item is RepositoryItemComboBox)
                return new ComboBoxEdit(item);
            if (item is RepositoryItemButtonEdit)
                return new ButtonEdit((RepositoryItemButtonEdit)item);
            if (item is RepositoryItemTextEdit)
                return new TextEdit((RepositoryItemTextEdit)item);
            if (item is RepositoryItemProgressBar)
                return new ProgressBarControl((RepositoryItemProgressBar)item);
            if (item is RepositoryItemPictureEdit)
                return new PictureEdit((RepositoryItemPictureEdit)item);
            return new TextEdit();
        }

        // The settings, whatever type a derived editor shows them as.
        internal RepositoryItem Item { get { return _properties; } }

        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                _showing = true;
                try { ShowValue(); }
                finally { _showing = false; }
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null)
                EditValueChanged(this, EventArgs.Empty);
        }

        // Takes a value the user entered in the inner control.
        protected void TakeValue(object value)
        {
            if (!_showing)
                EditValue = value;
        }

        protected virtual void ShowValue() { }
        protected virtual void ApplyProperties() { }

        protected Control Host(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            return inner;
        }

        public void BeginInit() { }
        public void EndInit() { ApplyProperties(); }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly TextBox Box = new TextBox();

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            Host(Box);
            Box.TextChanged += delegate { TakeValue(Box.Text); OnTextChanged(EventArgs.Empty); };
            Box.KeyDown += (sender, e) => { OnKeyDown(e); Properties.OnKeyDown(this, e); };
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public override string Text
        {
            get { return Box.Text; }
            set { EditValue = value; }
        }

        protected override void ShowValue()
        {
            Box.Text = Properties.GetDisplayText(EditValue);
        }

        protected override void ApplyProperties()
        {
            Box.ReadOnly = Properties.ReadOnly;
            Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Box.PasswordChar = Properties.PasswordChar;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Box.Multiline = true;
            Box.ScrollBars = ScrollBars.Vertical;
            Box.AcceptsReturn = true;
        }

        // Mono's docking keeps the box at a single line's height.
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Box.Height = ClientSize.Height;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    // A text editor with buttons beside the text that raise ButtonClick and ButtonPressed with the button pressed.
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        protected internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            _buttons.Dock = DockStyle.Right;
            _buttons.AutoSize = true;
            _buttons.WrapContents = false;
            _buttons.Padding = Padding.Empty;
            Controls.Add(_buttons);
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Box.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle == TextEditStyles.DisableTextEditor;
            _buttons.Controls.Clear();
            foreach (EditorButton button in Properties.Buttons)
            {
                if (!button.Visible)
                    continue;
                EditorButton pressed = button;
                Button b = new Button();
                b.Text = button.Text;
                b.Image = button.Image;
                b.Enabled = button.Enabled;
                b.Margin = Padding.Empty;
                // Mono's buttons show no caption below 24 pixels; the editor clips the rest.
                b.Size = new Size(button.Width > 0 ? button.Width : Math.Max(22, TextRenderer.MeasureText(b.Text, Font).Width + 8), Math.Max(24, Height));
                b.MouseDown += delegate { OnButtonPressed(pressed); };
                b.Click += delegate { OnButtonClick(pressed); };
                _buttons.Controls.Add(b);
            }
        }

        protected virtual void OnButtonPressed(EditorButton button)
        {
            if (ButtonPressed != null)
                ButtonPressed(this, new ButtonPressedEventArgs(button));
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            if (ButtonClick != null)
                ButtonClick(this, new ButtonPressedEventArgs(button));
        }

        // Presses a button as a click on it does.
        public void PerformClick(EditorButton button)
        {
            OnButtonPressed(button);
            OnButtonClick(button);
        }
    }

    // A number editor; its value is a decimal.
    public class CalcEdit : ButtonEdit
    {
        public CalcEdit() : base(new RepositoryItemCalcEdit()) { }

        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }

        public decimal Value
        {
            get
            {
                decimal d;
                return EditValue != null && decimal.TryParse(EditValue.ToString(), out d) ? d : 0m;
            }
            set { EditValue = value; }
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _box = new CheckBox();

        public event EventHandler CheckedChanged;

        public CheckEdit() : base(new RepositoryItemCheckEdit())
        {
            Host(_box);
            _box.CheckedChanged += delegate { TakeValue(_box.Checked); };
            base.EditValue = false;
        }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public bool Checked
        {
            get { return _box.Checked; }
            set { EditValue = value; }
        }

        /// <summary>
        /// This bool EditValue hides the object one, so code that reads EditValue through BaseEdit
        /// sees the stored object instead. In DevExpress, CheckEdit has only the inherited object
        /// EditValue, which can also hold null for the grayed state.
        /// </summary>
        public new bool EditValue
        {
            get { return Checked; }
            set { base.EditValue = value; }
        }

        protected override void ShowValue()
        {
            _box.Checked = true.Equals(base.EditValue);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            _box.Text = Properties.Caption;
            _box.Enabled = !Properties.ReadOnly;
        }
    }

    // A drop-down list of Properties.Items; the value is the selected item, or the text typed.
    public class ComboBoxEdit : BaseEdit
    {
        protected readonly ComboBox List = new ComboBox();

        public event EventHandler SelectedIndexChanged;
        public event EventHandler BeforePopup;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        protected internal ComboBoxEdit(RepositoryItem properties) : base(properties)
        {
            Host(List);
            List.SelectedIndexChanged += delegate
            {
                TakeValue(ItemValue(List.SelectedItem));
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            };
            List.TextChanged += delegate { if (List.SelectedIndex < 0 && List.DropDownStyle == ComboBoxStyle.DropDown) TakeValue(List.Text); };
            List.DropDown += delegate { if (BeforePopup != null) BeforePopup(this, EventArgs.Empty); };
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        // An index past the list selects nothing.
        public int SelectedIndex { get { return List.SelectedIndex; } set { List.SelectedIndex = value < List.Items.Count ? value : -1; } }
        public object SelectedItem { get { return List.SelectedItem; } set { List.SelectedItem = value; } }
        public override string Text { get { return List.Text; } set { EditValue = value; } }

        protected virtual object ItemValue(object item) { return item; }

        protected virtual System.Collections.IEnumerable Items { get { return Properties.Items; } }

        protected override void ShowValue()
        {
            for (int i = 0; i < List.Items.Count; i++)
                if (Equals(ItemValue(List.Items[i]), EditValue))
                {
                    List.SelectedIndex = i;
                    return;
                }
            List.SelectedIndex = -1;
            List.Text = Convert.ToString(EditValue);
        }

        protected override void ApplyProperties()
        {
            List.BeginUpdate();
            List.Items.Clear();
            foreach (object item in Items)
                List.Items.Add(item);
            List.EndUpdate();
            RepositoryItemComboBox combo = Item as RepositoryItemComboBox;
            List.Sorted = combo != null && combo.Sorted;
            List.DropDownWidth = Math.Max(Width, ((RepositoryItemButtonEdit)Item).PopupFormMinSize.Width);
            List.DropDownStyle = ((RepositoryItemButtonEdit)Item).TextEditStyle == TextEditStyles.DisableTextEditor || combo == null
                ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            List.Enabled = !Item.ReadOnly;
            ShowValue();
        }
    }

    // A drop-down list of ImageComboBoxItems; the value is the selected item's Value.
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : this(new RepositoryItemImageComboBox()) { }

        internal ImageComboBoxEdit(RepositoryItemImageComboBox properties) : base(properties)
        {
            List.DrawMode = DrawMode.OwnerDrawFixed;
            List.DrawItem += DrawItem;
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)Item; } }

        protected override object ItemValue(object item)
        {
            return item is ImageComboBoxItem ? ((ImageComboBoxItem)item).Value : null;
        }

        protected override System.Collections.IEnumerable Items { get { return Properties.Items; } }

        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            ImageComboBoxItem item = (ImageComboBoxItem)List.Items[e.Index];
            int x = e.Bounds.X;
            if (Properties.SmallImages != null && item.ImageIndex >= 0 && item.ImageIndex < Properties.SmallImages.Images.Count)
            {
                e.Graphics.DrawImage(Properties.SmallImages.Images[item.ImageIndex], x, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
                x += e.Bounds.Height + 2;
            }
            TextRenderer.DrawText(e.Graphics, item.Description, e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
        }
    }

    // The rows of Properties.DataSource by DisplayMember; the value is the row's ValueMember.
    public class LookUpEdit : ComboBoxEdit
    {
        public LookUpEdit() : base(new RepositoryItemLookUpEdit())
        {
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)Item; } }

        public int ItemIndex { get { return List.SelectedIndex; } set { List.SelectedIndex = value < List.Items.Count ? value : -1; } }

        protected override object ItemValue(object item)
        {
            return item is LookUpRow ? Properties.Field(((LookUpRow)item).Row, Properties.ValueMember) : null;
        }

        /// <summary>
        /// The rows appear as a plain list of their DisplayMember texts. A DevExpress LookUpEdit
        /// drops down a table of columns with a header row.
        /// </summary>
        protected override System.Collections.IEnumerable Items
        {
            get
            {
                System.Collections.ArrayList rows = new System.Collections.ArrayList();
                if (Properties.Rows != null)
                    foreach (object row in Properties.Rows)
                        rows.Add(new LookUpRow(this, row));
                return rows;
            }
        }

        private class LookUpRow
        {
            private readonly LookUpEdit _owner;
            public readonly object Row;
            public LookUpRow(LookUpEdit owner, object row) { _owner = owner; Row = row; }
            public override string ToString() { return Convert.ToString(_owner.Properties.Field(Row, _owner.Properties.DisplayMember)); }
        }
    }

    public class DateEdit : ButtonEdit
    {
        private readonly DateTimePicker _picker = new DateTimePicker();

        public DateEdit() : this(new RepositoryItemDateEdit(), DateTimePickerFormat.Short) { }

        protected DateEdit(RepositoryItemButtonEdit properties, DateTimePickerFormat format) : base(properties)
        {
            Box.Visible = false;
            _picker.Format = format;
            _picker.ShowCheckBox = true;
            _picker.Checked = false;
            Host(_picker);
            _picker.BringToFront();
            _picker.ValueChanged += delegate { TakeValue(_picker.Checked ? (object)_picker.Value : null); };
        }

        public new RepositoryItemDateEdit Properties { get { return Item as RepositoryItemDateEdit; } }

        protected DateTimePicker Picker { get { return _picker; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void ShowValue()
        {
            DateTime d;
            bool has = EditValue is DateTime || (EditValue != null && DateTime.TryParse(EditValue.ToString(), out d));
            _picker.Checked = has;
            if (has && Convert.ToDateTime(EditValue) >= _picker.MinDate)
                _picker.Value = Convert.ToDateTime(EditValue);
        }
    }

    // A time editor; Properties.Mask.EditMask is its display format.
    public class TimeEdit : DateEdit
    {
        public TimeEdit() : base(new RepositoryItemTimeEdit(), DateTimePickerFormat.Time)
        {
            Picker.ShowUpDown = true;
            Picker.ShowCheckBox = false;
            Picker.Checked = true;
        }

        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)Item; } }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : Picker.Value; }
            set { EditValue = value; }
        }

        // The time of day is shown, whatever the date.
        protected override void ShowValue()
        {
            if (EditValue is DateTime)
                Picker.Value = DateTime.Today + ((DateTime)EditValue).TimeOfDay;
            else
                base.ShowValue();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask))
            {
                Picker.Format = DateTimePickerFormat.Custom;
                Picker.CustomFormat = Properties.Mask.EditMask;
            }
        }
    }

    // Shows an image; the value is the image or its bytes.
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox _box = new PictureBox();

        public PictureEdit() : this(new RepositoryItemPictureEdit()) { }

        internal PictureEdit(RepositoryItemPictureEdit properties) : base(properties)
        {
            Host(_box);
        }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        /// <summary>
        /// SuperTip is only stored and never shown here. DevExpress shows it as a rich tooltip when
        /// the pointer rests on the editor.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }

        public Image Image
        {
            get { return _box.Image; }
            set { EditValue = value; }
        }

        public void StopAnimation()
        {
            if (_box.Image != null)
                ImageAnimator.StopAnimate(_box.Image, delegate { });
        }

        protected override void ShowValue()
        {
            byte[] bytes = EditValue as byte[];
            _box.Image = bytes != null && bytes.Length > 0 ? Image.FromStream(new MemoryStream(bytes)) : EditValue as Image;
        }

        protected override void ApplyProperties()
        {
            _box.SizeMode = Properties.SizeMode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
            _box.BackColor = Properties.Appearance.Options.UseBackColor ? Properties.Appearance.BackColor : BackColor;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar _bar = new ProgressBar();

        public ProgressBarControl() : this(new RepositoryItemProgressBar()) { }

        internal ProgressBarControl(RepositoryItemProgressBar properties) : base(properties)
        {
            Host(_bar);
            base.EditValue = 0;
        }

        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

        public new int EditValue
        {
            get { return _bar.Value; }
            set { base.EditValue = value; }
        }

        // The text is the position.
        public override string Text
        {
            get { return _bar.Value.ToString(); }
            set { int position; base.EditValue = int.TryParse(value, out position) ? position : 0; }
        }

        protected override void ShowValue()
        {
            _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, Convert.ToInt32(base.EditValue)));
        }

        protected override void ApplyProperties()
        {
            _bar.Minimum = Properties.Minimum;
            _bar.Maximum = Properties.Maximum;
        }
    }

    public class TrackBarControl : BaseEdit
    {
        private readonly TrackBar _bar = new TrackBar();

        public TrackBarControl() : base(new RepositoryItemTrackBar())
        {
            Host(_bar);
            _bar.ValueChanged += delegate { TakeValue(_bar.Value); };
            base.EditValue = 0;
        }

        public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }

        public int Value
        {
            get { return _bar.Value; }
            set { EditValue = value; }
        }

        protected override void ShowValue()
        {
            _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, Convert.ToInt32(EditValue)));
        }

        protected override void ApplyProperties()
        {
            _bar.TickStyle = Properties.TickStyle;
        }
    }

    // A list of texts, each with an image of ImageList.
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 20;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public ImageCollection ImageList { get; set; }
        public new ImageListBoxItemCollection Items { get { return new ImageListBoxItemCollection(this); } }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            ImageListBoxItem item = (ImageListBoxItem)base.Items[e.Index];
            int x = e.Bounds.X;
            if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
            {
                e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], x, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
                x += e.Bounds.Height + 2;
            }
            TextRenderer.DrawText(e.Graphics, item.Value, e.Font, new Point(x, e.Bounds.Y + 2), e.ForeColor);
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal ObjectCollection BaseItems { get { return base.Items; } }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem(string value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
        public string Value { get; private set; }
        public int ImageIndex { get; private set; }
        public override string ToString() { return Value; }
    }

    public class ImageListBoxItemCollection
    {
        private readonly ImageListBoxControl _owner;
        internal ImageListBoxItemCollection(ImageListBoxControl owner) { _owner = owner; }
        public int Count { get { return _owner.BaseItems.Count; } }
        public void Add(string value, int imageIndex) { _owner.BaseItems.Add(new ImageListBoxItem(value, imageIndex)); }
        public void Clear() { _owner.BaseItems.Clear(); }
    }
}
