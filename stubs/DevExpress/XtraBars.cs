// Stand-in for DevExpress.XtraBars: bar items, their links, menus and the bar manager. Every item raises ItemClick
// with itself, and PerformClick does the same; containers show items as buttons or menu entries that follow the
// item's caption, state and value. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown }
    public enum BarItemLinkAlignment { Default, Right }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public string Name { get; private set; }
        public Guid Guid { get; private set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private string _caption = "";
        private bool _enabled = true;

        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;

        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public string Hint { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; }
        public int LargeImageIndex { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// GroupIndex is kept but never read, so a check-style button here toggles on its own. In
        /// DevExpress, check items that share a nonzero GroupIndex act as a group, and pressing one
        /// releases the others.
        /// </summary>
        public int GroupIndex { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Alignment is only stored, and every bar lays its links out left to right here.
        /// DevExpress places Right-aligned links at the far end of the bar.
        /// </summary>
        public BarItemLinkAlignment Alignment { get; set; }
        public Guid CategoryGuid { get; set; }
        /// <summary>
        /// Pressing the keys of ItemShortcut does nothing in this stub. In DevExpress, the shortcut
        /// raises ItemClick just as a click does.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }

        public void PerformClick()
        {
            Click(null);
        }

        internal virtual void Click(BarItemLink link)
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this, link));
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool _down;

        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get { return _down; } set { _down = value; OnChanged(); } }

        // A check-style button goes down and up as it is clicked.
        internal override void Click(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check)
                Down = !Down;
            base.Click(link);
        }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
    }

    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public bool Checked { get { return _checked; } set { _checked = value; OnChanged(); } }

        internal override void Click(BarItemLink link)
        {
            Checked = !Checked;
            base.Click(link);
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
    }

    // An item that opens the menu of its links, raising Popup first.
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();

        public event EventHandler Popup;

        internal void OnPopup()
        {
            if (Popup != null)
                Popup(this, EventArgs.Empty);
        }

        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public LinkPersistInfoCollection LinksPersistInfo { get { return new LinkPersistInfoCollection(_itemLinks); } }
        public BarItemLink AddItem(BarItem item) { return _itemLinks.Add(item); }
    }

    public class BarButtonGroup : BarItem
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();
        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
    }

    // An item shown as the editor of its repository item.
    public class BarEditItem : BarItem
    {
        private object _editValue;

        public event EventHandler EditValueChanged;
        // The editor gets and loses the focus.
        public event ItemClickEventHandler ShownEditor;
        public event ItemClickEventHandler HiddenEditor;

        internal void OnEditor(bool shown)
        {
            ItemClickEventHandler handler = shown ? ShownEditor : HiddenEditor;
            if (handler != null)
                handler(this, new ItemClickEventArgs(this, null));
        }

        public RepositoryItem Edit { get; set; }
        public bool CanOpenEdit { get; set; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                OnChanged();
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }

    public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    // Adds the links its infos describe to the item links it belongs to.
    public class LinkPersistInfoCollection
    {
        private readonly BarItemLinkCollection _links;
        internal LinkPersistInfoCollection(BarItemLinkCollection links) { _links = links; }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
                _links.Add(info.Item, info.BeginGroup);
        }
    }

    public class BarItemCollection : List<BarItem>
    {
        public void AddRange(BarItem[] items) { base.AddRange(items); }

        public BarCheckItem CreateCheckItem(string caption, bool check)
        {
            BarCheckItem item = new BarCheckItem();
            item.Caption = caption;
            item.Checked = check;
            Add(item);
            return item;
        }
    }

    // A toolbar of item links.
    public class Bar
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();

        public string BarName { get; set; }
        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public LinkPersistInfoCollection LinksPersistInfo { get { return new LinkPersistInfoCollection(_itemLinks); } }
    }

    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            Size = Size.Empty;
        }
    }

    // Holds the items of a form's bars, and shows the bars, a row of buttons each, on its first (top) dock control.
    public class BarManager : Component, ISupportInitialize
    {
        private readonly List<BarDockControl> _dockControls = new List<BarDockControl>();
        private readonly BarItemCollection _items = new BarItemCollection();
        private readonly List<Bar> _bars = new List<Bar>();

        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }

        public List<BarDockControl> DockControls { get { return _dockControls; } }
        public BarItemCollection Items { get { return _items; } }
        public List<Bar> Bars { get { return _bars; } }
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Bars become controls only here, once, as 32-pixel rows on the first dock control, and
        /// their buttons get no images. Bars, links or items added later never appear. DevExpress
        /// keeps its docked bars in step with such changes and draws item images.
        /// </summary>
        public void EndInit()
        {
            if (_dockControls.Count == 0 || _bars.Count == 0)
                return;
            BarDockControl top = _dockControls[0];
            top.Dock = DockStyle.Top;
            top.Height = 32 * _bars.Count;
            foreach (Bar bar in _bars)
            {
                FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, WrapContents = false };
                foreach (BarItemLink link in bar.ItemLinks)
                    row.Controls.Add(BarViews.Control(link, null));
                top.Controls.Add(row);
            }
        }
    }

    // A context menu of item links.
    public class PopupMenu : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container.Add(this); }

        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public LinkPersistInfoCollection LinksPersistInfo { get { return new LinkPersistInfoCollection(_itemLinks); } }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public string MenuCaption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// MenuCaption and ShowCaption are only stored, so no caption heads the menu here.
        /// DevExpress shows MenuCaption above the links when ShowCaption is true.
        /// </summary>
        public bool ShowCaption { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            BarViews.Menu(_itemLinks).Show(screenPoint);
        }
    }

    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public PopupControlContainer() { }
        public PopupControlContainer(IContainer container) { container.Add(this); }
        public new BorderStyles BorderStyle { get; set; }
        public RibbonControl Ribbon { get; set; }
    }

    // How bar items are shown: as menu entries and as buttons, labels and editors.
    internal static class BarViews
    {
        public static ContextMenuStrip Menu(IEnumerable<BarItemLink> links)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            AddEntries(menu.Items, links);
            return menu;
        }

        private static void AddEntries(ToolStripItemCollection entries, IEnumerable<BarItemLink> links)
        {
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && entries.Count > 0)
                    entries.Add(new ToolStripSeparator());
                BarItemLink l = link;
                ToolStripMenuItem entry = new ToolStripMenuItem(link.Item.Caption);
                entry.Enabled = link.Item.Enabled;
                entry.ToolTipText = link.Item.Hint;
                if (link.Item is BarCheckItem)
                    entry.Checked = ((BarCheckItem)link.Item).Checked;
                if (link.Item is BarSubItem)
                {
                    BarSubItem sub = (BarSubItem)link.Item;
                    entry.DropDownOpening += delegate
                    {
                        sub.OnPopup();
                        entry.DropDownItems.Clear();
                        AddEntries(entry.DropDownItems, sub.ItemLinks);
                    };
                    AddEntries(entry.DropDownItems, sub.ItemLinks);
                }
                else
                    entry.Click += delegate { l.Item.Click(l); };
                entries.Add(entry);
            }
        }

        // A control for the link, kept in step with its item.
        public static Control Control(BarItemLink link, ImageCollection images)
        {
            BarItem item = link.Item;
            Control control;
            if (item is RibbonGalleryBarItem)
                return ((RibbonGalleryBarItem)item).CreateView();
            if (item is BarEditItem)
            {
                BarEditItem edit = (BarEditItem)item;
                BaseEdit editor = BaseEdit.Create(edit.Edit);
                editor.EditValue = edit.EditValue;
                editor.EditValueChanged += delegate { edit.EditValue = editor.EditValue; };
                editor.Enter += delegate { edit.OnEditor(true); };
                editor.Leave += delegate { edit.OnEditor(false); };
                editor.Width = item.Width > 0 ? item.Width : 120;
                item.Changed += delegate { editor.EditValue = edit.EditValue; };
                control = editor;
                if (item.Caption != "")
                {
                    FlowLayoutPanel captioned = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                    captioned.Controls.Add(new Label { AutoSize = true, Text = item.Caption, Padding = new Padding(2, 5, 2, 0) });
                    captioned.Controls.Add(editor);
                    control = captioned;
                }
            }
            else if (item is BarStaticItem)
            {
                Label label = new Label { AutoSize = true, Text = item.Caption, Padding = new Padding(2, 5, 2, 0) };
                item.Changed += delegate { label.Text = item.Caption; };
                control = label;
            }
            else if (item is BarCheckItem || (item is BarButtonItem && ((BarButtonItem)item).ButtonStyle == BarButtonStyle.Check))
            {
                CheckBox box = new CheckBox { Appearance = Appearance.Button, AutoSize = true, Text = item.Caption };
                box.Checked = item is BarCheckItem ? ((BarCheckItem)item).Checked : ((BarButtonItem)item).Down;
                box.Click += delegate { item.Click(link); };
                item.Changed += delegate { box.Text = item.Caption; box.Checked = item is BarCheckItem ? ((BarCheckItem)item).Checked : ((BarButtonItem)item).Down; };
                control = box;
            }
            else
            {
                Button button = new Button { AutoSize = true, Text = item.Caption, MinimumSize = new Size(24, 24) };
                if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
                {
                    button.Image = images.Images[item.ImageIndex];
                    button.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
                if (item is BarSubItem)
                    button.Click += delegate { ((BarSubItem)item).OnPopup(); Menu(((BarSubItem)item).ItemLinks).Show(button, new Point(0, button.Height)); };
                else
                    button.Click += delegate { item.Click(link); };
                item.Changed += delegate { button.Text = item.Caption; };
                control = button;
            }
            control.Enabled = item.Enabled;
            item.Changed += delegate { control.Enabled = item.Enabled; };
            if (!string.IsNullOrEmpty(item.Hint))
                new ToolTip().SetToolTip(control, item.Hint);
            return control;
        }
    }
}
