// Stand-in for DevExpress.XtraTab: a tab control whose pages can be hidden. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;
        internal XtraTabControl Owner;

        // A disabled page shows its controls disabled.
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }

        // A hidden page leaves its tab control until it is shown again, in its place.
        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                _pageVisible = value;
                if (Owner != null)
                    Owner.ShowPages();
            }
        }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl _owner;
        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }

        public new void Add(XtraTabPage page) { AddRange(new[] { page }); }

        public new void AddRange(IEnumerable<XtraTabPage> pages)
        {
            foreach (XtraTabPage page in pages)
                page.Owner = _owner;
            base.AddRange(pages);
            _owner.ShowPages();
        }
    }

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly XtraTabPageCollection _pages;
        private XtraTabPage _selected;

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabControl()
        {
            _pages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get { return _pages; } }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return _pages.IndexOf(SelectedTabPage); }
            set { SelectedTab = _pages[value]; }
        }

        // Only the pages whose visibility changed are added or removed: clearing all would take away the page
        // that holds the focus, and Mono then paints the empty tab control and throws.
        internal void ShowPages()
        {
            int index = 0;
            foreach (XtraTabPage page in _pages)
            {
                bool shown = base.TabPages.Contains(page);
                if (!page.PageVisible && shown)
                    base.TabPages.Remove(page);
                else if (page.PageVisible && !shown)
                    base.TabPages.Insert(index, page);
                if (page.PageVisible)
                    index++;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage previous = _selected;
            _selected = SelectedTabPage;
            if (SelectedPageChanged != null && previous != _selected)
                SelectedPageChanged(this, new TabPageChangedEventArgs(previous, _selected));
        }
    }
}
