// Stand-in for DevExpress.XtraBars: bars, menus and their items. Written from the call sites of ManageOne.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    // A context menu of bar items.
    public class PopupMenu : Component
    {
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container.Add(this); }

        internal ContextMenuStrip Menu { get { return _menu; } }

        public void ShowPopup(Point screenPoint)
        {
            _menu.Show(screenPoint);
        }
    }
}
