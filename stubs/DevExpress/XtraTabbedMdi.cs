// Stand-in for DevExpress.XtraTabbedMdi: shows the MDI children of its MdiParent as tabs above them; a tab activates
// its child. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form mdiChild) { MdiChild = mdiChild; }
        public Form MdiChild { get; private set; }
        public string Text { get { return MdiChild.Text; } }
    }

    public class XtraTabbedMdiManager : Component
    {
        private readonly List<XtraMdiTabPage> _pages = new List<XtraMdiTabPage>();
        private readonly TabControl _tabs = new TabControl();
        private Form _mdiParent;
        private bool _showing;

        public XtraTabbedMdiManager()
        {
            // The strip only sits above the children, which keep their own window frames;
            // DevExpress shows each child as a page that fills the parent's client area.
            _tabs.Dock = DockStyle.Top;
            _tabs.Height = 24;
            _tabs.Visible = false;
            _tabs.SelectedIndexChanged += delegate
            {
                if (!_showing && SelectedPage != null)
                    SelectedPage.MdiChild.Activate();
            };
        }

        public XtraTabbedMdiManager(IContainer container) : this() { container.Add(this); }

        public List<XtraMdiTabPage> Pages { get { return _pages; } }

        public Form MdiParent
        {
            get { return _mdiParent; }
            set
            {
                _mdiParent = value;
                _mdiParent.Controls.Add(_tabs);
                _mdiParent.MdiChildActivate += delegate { ShowTabs(); };
            }
        }

        public XtraMdiTabPage SelectedPage
        {
            get { return _tabs.SelectedIndex < 0 || _tabs.SelectedIndex >= _pages.Count ? null : _pages[_tabs.SelectedIndex]; }
            set { if (value != null) value.MdiChild.Activate(); }
        }

        // A tab for each open child, in the order they opened, the active one selected.
        private void ShowTabs()
        {
            _pages.RemoveAll(p => p.MdiChild.IsDisposed || !p.MdiChild.Visible || Array.IndexOf(_mdiParent.MdiChildren, p.MdiChild) < 0);
            foreach (Form child in _mdiParent.MdiChildren)
                if (child.Visible && _pages.FindIndex(p => p.MdiChild == child) < 0)
                    _pages.Add(new XtraMdiTabPage(child));
            _showing = true;
            _tabs.TabPages.Clear();
            foreach (XtraMdiTabPage page in _pages)
                _tabs.TabPages.Add(page.Text);
            _tabs.SelectedIndex = _pages.FindIndex(p => p.MdiChild == _mdiParent.ActiveMdiChild);
            _tabs.Visible = _pages.Count > 0;
            _showing = false;
        }
    }
}
