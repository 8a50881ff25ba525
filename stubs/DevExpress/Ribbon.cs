// Stand-in for DevExpress.XtraBars.Ribbon: the ribbon shows its pages as tabs, each page's groups, and each group's
// item links as buttons that raise ItemClick; the application button, quick-access toolbar, galleries and status bar
// show their items. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default, All, SmallWithText, SmallWithoutText }
    public enum RibbonPageCategoryAlignment { Default, Right }
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

    public class RibbonForm : XtraForm
    {
    }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(System.ComponentModel.IContainer container) : base(container) { }
    }

    public class RibbonPageGroup
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();

        public event RibbonPageGroupEventHandler CaptionButtonClick;

        public RibbonPageGroup() { }
        public RibbonPageGroup(string text) { Text = text; }

        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public string Text { get; set; }
        public string Name { get; set; }
        public string KeyTip { get; set; }
        public int ImageIndex { get; set; }
        /// <summary>
        /// ShowCaptionButton defaults to false here, so a group shows no caption button unless it
        /// is set, unlike DevExpress, where it defaults to true.
        /// </summary>
        public bool ShowCaptionButton { get; set; }

        internal void OnCaptionButtonClick()
        {
            if (CaptionButtonClick != null)
                CaptionButtonClick(this, EventArgs.Empty);
        }
    }

    public delegate void RibbonPageGroupEventHandler(object sender, EventArgs e);

    public class RibbonPageGroupCollection : NotifyingCollection<RibbonPageGroup>
    {
    }

    public class RibbonPage
    {
        private readonly RibbonPageGroupCollection _groups = new RibbonPageGroupCollection();

        public RibbonPage() { }
        public RibbonPage(string text) { Text = text; }

        public RibbonPageGroupCollection Groups { get { return _groups; } }
        public string Text { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Key tips are held but never shown in this stub, unlike DevExpress, which displays them
        /// when the Alt key is pressed.
        /// </summary>
        public string KeyTip { get; set; }
    }

    public class RibbonPageCollection : NotifyingCollection<RibbonPage>
    {
    }

    public class RibbonQuickAccessToolbar
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();
        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonControl : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        // Tall enough for the tabs and three rows of items in each group, whatever height the designer gives.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, Math.Max(height, 200), specified);
        }

        private readonly RibbonPageCollection _pages = new RibbonPageCollection();
        private readonly BarItemCollection _items = new BarItemCollection();
        private readonly RibbonQuickAccessToolbar _toolbar = new RibbonQuickAccessToolbar();
        private readonly List<BarManagerCategory> _categories = new List<BarManagerCategory>();
        private readonly List<RepositoryItem> _repositoryItems = new List<RepositoryItem>();
        private readonly BarButtonItem _expandCollapseItem = new BarButtonItem();
        private readonly FlowLayoutPanel _top = new FlowLayoutPanel();
        private readonly TabControl _tabs = new TabControl();
        private readonly List<NotifyingCollection<BarItemLink>> _watched = new List<NotifyingCollection<BarItemLink>>();
        private bool _rebuildPending;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 150;
            _top.Dock = DockStyle.Top;
            _top.Height = 30;
            _top.WrapContents = false;
            _tabs.Dock = DockStyle.Fill;
            Controls.Add(_tabs);
            Controls.Add(_top);
            _pages.Changed += delegate { ScheduleRebuild(); };
            _toolbar.ItemLinks.Changed += delegate { ScheduleRebuild(); };
        }

        public RibbonPageCollection Pages { get { return _pages; } }
        public BarItemCollection Items { get { return _items; } }
        public RibbonQuickAccessToolbar Toolbar { get { return _toolbar; } }
        public List<BarManagerCategory> Categories { get { return _categories; } }
        public List<RepositoryItem> RepositoryItems { get { return _repositoryItems; } }
        public BarItem ExpandCollapseItem { get { return _expandCollapseItem; } }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get; set; }
        public string ApplicationCaption { get; set; }
        public int MaxItemId { get; set; }
        public RibbonPageCategoryAlignment PageCategoryAlignment { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public RibbonPage SelectedPage
        {
            get { return _tabs.SelectedTab == null ? null : (RibbonPage)_tabs.SelectedTab.Tag; }
            set
            {
                foreach (TabPage tab in _tabs.TabPages)
                    if (tab.Tag == value)
                        _tabs.SelectedTab = tab;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void ScheduleRebuild()
        {
            if (!IsHandleCreated || _rebuildPending)
                return;
            _rebuildPending = true;
            BeginInvoke((MethodInvoker)Rebuild);
        }

        // Lays out the application button, the quick-access toolbar and a tab of groups per page.
        private void Rebuild()
        {
            _rebuildPending = false;
            foreach (NotifyingCollection<BarItemLink> links in _watched)
                links.Changed -= OnLinksChanged;
            _watched.Clear();
            RibbonPage selected = SelectedPage;

            _top.Controls.Clear();
            Button application = new Button { Text = string.IsNullOrEmpty(ApplicationButtonText) ? "≡" : ApplicationButtonText, AutoSize = true, MinimumSize = new Size(30, 24) };
            application.Click += delegate
            {
                if (ApplicationButtonDropDownControl != null)
                    ApplicationButtonDropDownControl.ShowPopup(application.PointToScreen(new Point(0, application.Height)));
            };
            _top.Controls.Add(application);
            if (ToolbarLocation != RibbonQuickAccessToolbarLocation.Hidden)
                foreach (BarItemLink link in _toolbar.ItemLinks)
                    _top.Controls.Add(BarViews.Control(link, Images));

            _tabs.TabPages.Clear();
            foreach (RibbonPage page in _pages)
            {
                TabPage tab = new TabPage(page.Text) { Tag = page };
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                page.Groups.Changed -= OnGroupsChanged;
                page.Groups.Changed += OnGroupsChanged;
                foreach (RibbonPageGroup group in page.Groups)
                {
                    GroupBox box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size(60, 80) };
                    FlowLayoutPanel items = new FlowLayoutPanel { Location = box.DisplayRectangle.Location, AutoSize = true, WrapContents = true, MaximumSize = new Size(600, 100) };
                    foreach (BarItemLink link in group.ItemLinks)
                        items.Controls.Add(BarViews.Control(link, Images));
                    if (group.ShowCaptionButton)
                    {
                        Button caption = new Button { Text = "↘", Size = new Size(24, 24) };
                        RibbonPageGroup g = group;
                        caption.Click += delegate { g.OnCaptionButtonClick(); };
                        items.Controls.Add(caption);
                    }
                    box.Controls.Add(items);
                    groups.Controls.Add(box);
                    group.ItemLinks.Changed += OnLinksChanged;
                    _watched.Add(group.ItemLinks);
                }
                tab.Controls.Add(groups);
                _tabs.TabPages.Add(tab);
            }
            if (selected != null)
                SelectedPage = selected;
            if (StatusBar != null)
                StatusBar.Rebuild();
        }

        private void OnLinksChanged(object sender, EventArgs e) { ScheduleRebuild(); }
        private void OnGroupsChanged(object sender, EventArgs e) { ScheduleRebuild(); }
    }

    public class RibbonStatusBar : Control
    {
        private readonly BarItemLinkCollection _itemLinks = new BarItemLinkCollection();
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 28;
            _panel.Dock = DockStyle.Fill;
            _panel.WrapContents = false;
            Controls.Add(_panel);
            _itemLinks.Changed += delegate { if (IsHandleCreated) Rebuild(); };
        }

        public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public RibbonControl Ribbon { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        internal void Rebuild()
        {
            _panel.Controls.Clear();
            foreach (BarItemLink link in _itemLinks)
                _panel.Controls.Add(BarViews.Control(link, Ribbon == null ? null : Ribbon.Images));
        }
    }

    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public Image HoverImage { get; set; }
        public object Tag { get; set; }
    }

    public class GalleryItemGroup
    {
        private readonly NotifyingCollection<GalleryItem> _items = new NotifyingCollection<GalleryItem>();
        public NotifyingCollection<GalleryItem> Items { get { return _items; } }
        public string Caption { get; set; }
    }

    public class RibbonGallery
    {
        private readonly List<GalleryItemGroup> _groups = new List<GalleryItemGroup> { new GalleryItemGroup() };
        public List<GalleryItemGroup> Groups { get { return _groups; } }
    }

    // The drop-down form of a gallery, made from the gallery's groups.
    public class InplaceGallery : RibbonGallery
    {
        public bool AllowFilter { get; set; }
        public bool AllowHoverImages { get; set; }
        public int ColumnCount { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowGroupCaption { get; set; }
        public bool ShowItemText { get; set; }

        public void CreateFrom(RibbonGallery gallery)
        {
            Groups.Clear();
            foreach (GalleryItemGroup group in gallery.Groups)
            {
                GalleryItemGroup copy = new GalleryItemGroup { Caption = group.Caption };
                foreach (GalleryItem item in group.Items)
                    copy.Items.Add(item);
                Groups.Add(copy);
            }
        }
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; private set; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(InplaceGallery popupGallery) { PopupGallery = popupGallery; }
        public InplaceGallery PopupGallery { get; private set; }
    }

    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);

    // A row of gallery items, following the items the groups get, and a button that drops down all of them.
    public class RibbonGalleryBarItem : BarItem
    {
        private readonly RibbonGallery _gallery = new RibbonGallery();

        public event GalleryItemClickEventHandler GalleryItemClick;
        public event InplaceGalleryEventHandler GalleryInitDropDownGallery;

        public RibbonGallery Gallery { get { return _gallery; } }

        public void OnGalleryItemClick(GalleryItem item)
        {
            if (GalleryItemClick != null)
                GalleryItemClick(this, new GalleryItemClickEventArgs(item));
        }

        internal Control CreateView()
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            Button more = new Button { Text = "▼", Size = new Size(24, 28) };
            more.Click += delegate
            {
                // The drop-down is a context menu that lists every item in one column.
                // ColumnCount, ImageSize, AllowFilter and ShowGroupCaption of the popup gallery
                // are held but not applied, unlike DevExpress, which lays out its drop-down
                // gallery by them.
                InplaceGallery popup = new InplaceGallery();
                popup.CreateFrom(_gallery);
                if (GalleryInitDropDownGallery != null)
                    GalleryInitDropDownGallery(this, new InplaceGalleryEventArgs(popup));
                ContextMenuStrip menu = new ContextMenuStrip();
                foreach (GalleryItemGroup group in popup.Groups)
                    foreach (GalleryItem item in group.Items)
                    {
                        GalleryItem i = item;
                        menu.Items.Add(popup.ShowItemText ? item.Caption : "", item.Image, delegate { OnGalleryItemClick(i); });
                    }
                menu.Show(more, new Point(0, more.Height));
            };
            EventHandler fill = delegate
            {
                row.Controls.Clear();
                foreach (GalleryItemGroup group in _gallery.Groups)
                    foreach (GalleryItem item in group.Items)
                    {
                        GalleryItem i = item;
                        // Each button shows only the item's image, with the Caption, not the Hint,
                        // as its tooltip, and HoverImage is never shown; DevExpress uses an item's
                        // Hint as its tooltip.
                        Button button = new Button { Image = item.Image, Size = new Size(40, 28) };
                        new ToolTip().SetToolTip(button, item.Caption);
                        button.Click += delegate { OnGalleryItemClick(i); };
                        row.Controls.Add(button);
                    }
                row.Controls.Add(more);
            };
            foreach (GalleryItemGroup group in _gallery.Groups)
                group.Items.Changed += fill;
            // An item's image may be set after it is added: the row is made again when it is shown.
            row.VisibleChanged += fill;
            fill(null, EventArgs.Empty);
            return row;
        }
    }
}
