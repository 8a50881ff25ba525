// Stand-in for DevExpress.XtraNavBar: a navigation bar that shows its groups and their item links, and raises the
// link click. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : Component
    {
        public event NavBarLinkEventHandler LinkClicked;

        public string Caption { get; set; }
        public string Hint { get; set; }
        public int SmallImageIndex { get; set; }
        /// <summary>
        /// Tag is an int in this stub, while in DevExpress it is an object.
        /// </summary>
        public int Tag { get; set; }
        public string Name { get; set; }

        internal void OnLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null)
                LinkClicked(this, new NavBarLinkEventArgs(link));
        }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
    }

    public class NavBarItemLinkCollection : NotifyingCollection<NavBarItemLink>
    {
        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item);
            Add(link);
            return link;
        }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroup : Component
    {
        private readonly NavBarItemLinkCollection _itemLinks = new NavBarItemLinkCollection();

        public NavBarItemLinkCollection ItemLinks { get { return _itemLinks; } }
        public NavBarItemLink SelectedLink { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Expanded is stored but never read, so each group's links are listed whatever its value;
        /// DevExpress hides the links of a collapsed group.
        /// </summary>
        public bool Expanded { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
    }

    public class NavBarGroupControlContainer : Panel
    {
    }

    public class NavBarGroupCollection : NotifyingCollection<NavBarGroup>
    {
    }

    public class NavBarItemCollection : NotifyingCollection<NavBarItem>
    {
        public NavBarItem Add()
        {
            NavBarItem item = new NavBarItem();
            Add(item);
            return item;
        }
    }

    // A column of groups, each a header and its links; a click on a link selects it and raises LinkClicked.
    public class NavBarControl : Control, ISupportInitialize
    {
        private readonly NavBarGroupCollection _groups = new NavBarGroupCollection();
        private readonly NavBarItemCollection _items = new NavBarItemCollection();
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private NavBarGroup _activeGroup;

        public event NavBarLinkEventHandler LinkClicked;

        public NavBarControl()
        {
            _panel.Dock = DockStyle.Fill;
            _panel.FlowDirection = FlowDirection.TopDown;
            _panel.WrapContents = false;
            _panel.AutoScroll = true;
            Controls.Add(_panel);
            _groups.Changed += delegate { Rebuild(); };
        }

        public NavBarGroupCollection Groups { get { return _groups; } }
        public NavBarItemCollection Items { get { return _items; } }

        public NavBarGroup ActiveGroup
        {
            get { return _activeGroup ?? (_groups.Count > 0 ? _groups[0] : null); }
            set { _activeGroup = value; }
        }

        internal void Rebuild()
        {
            _panel.Controls.Clear();
            foreach (NavBarGroup group in _groups)
            {
                NavBarGroup g = group;
                group.ItemLinks.Changed -= OnLinksChanged;
                group.ItemLinks.Changed += OnLinksChanged;
                Button header = new Button { Text = group.Caption, Width = Math.Max(100, Width - 8), Height = 26 };
                header.Click += delegate { ActiveGroup = g; };
                _panel.Controls.Add(header);
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    NavBarItemLink l = link;
                    // Only the caption is shown. SmallImageIndex draws no image here, unlike
                    // DevExpress, which shows the image from the control's small image list.
                    LinkLabel label = new LinkLabel { Text = link.Item.Caption, AutoSize = true, Margin = new Padding(12, 2, 2, 2) };
                    new ToolTip().SetToolTip(label, link.Item.Hint);
                    label.LinkClicked += delegate { ClickLink(g, l); };
                    _panel.Controls.Add(label);
                }
                if (group.ControlContainer != null)
                    _panel.Controls.Add(group.ControlContainer);
            }
        }

        private void OnLinksChanged(object sender, EventArgs e) { Rebuild(); }

        // Selects a group's link and raises the link click, as a click on it does.
        public void ClickLink(NavBarGroup group, NavBarItemLink link)
        {
            group.SelectedLink = link;
            ActiveGroup = group;
            link.Item.OnLinkClicked(link);
            if (LinkClicked != null)
                LinkClicked(this, new NavBarLinkEventArgs(link));
        }

        public void BeginInit() { }
        public void EndInit() { Rebuild(); }
    }
}
