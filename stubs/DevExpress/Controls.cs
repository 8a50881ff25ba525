// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, list items and lookup columns.
// Written from the call sites of ManageOne.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Plus, Redo }
    public enum PictureSizeMode { Clip, Zoom }
    public enum TextEditStyles { Standard, DisableTextEditor }

    // A button beside an editor's text; a glyph button shows its caption, the others a sign of their kind.
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) : this(kind, "") { }
        public EditorButton(ButtonPredefines kind, string caption)
        {
            Kind = kind;
            Caption = caption;
            Width = -1;
            Enabled = true;
            Visible = true;
        }

        /// <summary>
        /// The alignment argument is not kept here, unlike DevExpress, which stores it on the
        /// button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment alignment, Image image) : this(kind, caption)
        {
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
        }

        /// <summary>
        /// Only the kind, caption, width, enabled, visible, isLeft, image, shortcut, tool tip and
        /// tag are kept here, while DevExpress also keeps the image location, appearance and super
        /// tip.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, object image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind, caption, width, enabled, visible, isLeft, HorzAlignment.Default, image as Image)
        {
            Shortcut = shortcut;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }

        internal string Text
        {
            get
            {
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "▼";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Redo: return "↻";
                    case ButtonPredefines.Ellipsis: return "…";
                }
                return Caption;
            }
        }
    }

    // A collection that tells its editor when it changes.
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Items.Add(item);
            OnChanged();
        }

        protected virtual void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
        protected override void OnChanged()
        {
            for (int i = 0; i < Count; i++)
                this[i].Index = i;
            base.OnChanged();
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    // An item of an image combo box: text, value and image index.
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this("", 0, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }

    // A column of a lookup editor's drop-down list.
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 0) { }
        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = true;
        }

        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }

        /// <summary>
        /// The format type and alignment arguments are dropped here, while DevExpress stores them
        /// in the column's FormatType and Alignment.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible,
            HorzAlignment alignment) : this(fieldName, caption, width)
        {
            FormatString = formatString;
            Visible = visible;
        }

        /// <summary>
        /// The sort order is ignored here, while DevExpress keeps it in the column's SortOrder.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible,
            HorzAlignment alignment, ColumnSortOrder sortOrder) : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; }
    }
}
