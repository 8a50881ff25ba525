/*
 * Clicking an item under barSubItem2 checks only that item, records it as the flagged P_ID row in
 * T9_MENU_CTRL, and may copy its caption into barEditItem1. GetCheckedItem finds the checked item,
 * checking the first one if none is, and OpenCheckedItem builds a shell target from that item's
 * Tag and opens it. ShowAlert shows a self-closing pop-up in the working area's bottom-right
 * corner, and RestoreCursor sets the current cursor back to savedCursor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using DevComponents.DotNetBar;
using DevExpress.XtraBars;
using Norsalia.ManageOne.Utils;
using Norsalia.Utils;
using System.Runtime.CompilerServices;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// MainForm 的摘要说明。
    /// </summary>
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuCheckItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unchecks every item so the clicked one ends up the only checked item.
            for (int index = 0; index < barSubItem2.ItemLinks.Count; index++)
            {
                (barSubItem2.ItemLinks[index].Item as BarCheckItem).Checked = false;
            }
            (e.Item as BarCheckItem).Checked = true;

            AppObjects.AccessDB.Update("T9_MENU_CTRL", "P_FLAG", false, "");
            // The first update clears P_FLAG with an empty condition and the second sets it where
            // P_ID equals the caption, so a caption like A'B becomes A''B in the SQL literal.
            AppObjects.AccessDB.Update("T9_MENU_CTRL", "P_FLAG", true, string.Format("P_ID = '{0}'", e.Item.Caption.Replace("'", "''")));

            // An empty edit box always takes the clicked caption.
            if (barEditItem1.EditValue == null || barEditItem1.EditValue.ToString() == "")
            {
                barEditItem1.EditValue = e.Item.Caption;
                return;
            }
            // Otherwise the caption replaces the current value only if that value matches a P_ID
            // row; a count of 0 leaves it unchanged.
            int count = (int)AppObjects.AccessDB.GetValue(string.Format("SELECT COUNT(*) FROM T9_MENU_CTRL WHERE P_ID = '{0}'", barEditItem1.EditValue.ToString().Replace("'", "''")));
            if (count <= 0)
            {
                return;
            }
            barEditItem1.EditValue = e.Item.Caption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenCheckedItem(string path)
        {
            // The Tag's first line is trimmed and joined to path, and its second line is put in
            // front untrimmed: "a.txt\nX" with path C:\d gives "XC:\d\a.txt".
            string[] parts = GetCheckedItem().Tag.ToString().Split(new char[] { '\n' });
            var target = Path.Combine(path, parts[0].Trim());
            target = string.Concat(parts[1], target);
            Api.ShellExecute(Handle, "open", target, null, null, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BarCheckItem GetCheckedItem()
        {
            for (int i = 0; i < barSubItem2.ItemLinks.Count; i++)
            {
                if ((barSubItem2.ItemLinks[i].Item as BarCheckItem).Checked)
                {
                    return barSubItem2.ItemLinks[i].Item as BarCheckItem;
                }
            }
            if (barSubItem2.ItemLinks.Count > 0)
            {
                var item2 = barSubItem2.ItemLinks[0].Item as BarCheckItem;
                item2.Checked = true;
                return item2;
            }
            // Null is returned only when the submenu has no links.
            return null;
        }

        /// <summary>
        /// 显示Alert。
        /// </summary>
        /// <param name="msg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAlert(string msg)
        {
            var newAlert = new AlertCustom();
            Rectangle rect2 = Screen.GetWorkingArea(this);
            newAlert.Location = new Point(rect2.Right - newAlert.Width, rect2.Bottom - newAlert.Height);
            newAlert.AutoClose = true;
            newAlert.AlertAnimation = eAlertAnimation.BottomToTop;//弹出方式，从下到上还是上到下
            newAlert.AlertAnimationDuration = 300;
            newAlert.textLabel.Text = msg;
            newAlert.Show(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreCursor()
        {
            Cursor.Current = savedCursor;
        }
    }
}
