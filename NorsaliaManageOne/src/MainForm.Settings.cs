/*
 * Sets up and saves the main ribbon window's state, skins and connection menu. On load it shows a
 * wait cursor, restores the window's size, position and state from SystemSettings, starts the
 * timer, builds the skin gallery and the connection submenu from the ConnString table, and may
 * click the welcome button. On closing it stops the timer and writes the window's bounds and state
 * back to SystemSettings. Skin changes go through SetSystemSkin, which applies the skin to every
 * control and stores its name, and the skin menu ticks the item whose caption matches the current
 * skin.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Norsalia.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Norsalia.ManageOne
{
    public partial class MainForm : RibbonForm
    {
        //---------------------------------------------------------------
        //根据当前皮肤勾选对应的菜单项
        private void SkinMenu_Popup(object sender, EventArgs e)
        {
            // GetSkinCaption returns unknown skin names unchanged, so an item whose caption equals
            // the skin name still matches.
            string skinCaption = GetSkinCaption(UserLookAndFeel.Default.SkinName);
            foreach (BarItemLink item in this.barSubItem1.ItemLinks)
            {
                // The cast assumes every link in the skin submenu is a check item; any other kind
                // throws InvalidCastException.
                BarCheckItem check = ((BarCheckItem)item.Item);
                // Every item is set, not just the match, so the tick left from a previous skin is
                // cleared.
                check.Checked = (check.Caption == skinCaption);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //********************************************************************
        //Form 事件处理
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer first means no further ticks run while the form is closing.
            this.timer.Stop();
            // Size and position are saved only in the Normal state, so a maximized window keeps
            // its last normal bounds stored.
            if (WindowState == FormWindowState.Normal)
            {
                SystemSettings.WindowWidth = Width;
                SystemSettings.WindowHeight = Height;
                // A negative edge keeps the previously stored value; for example, a window dragged
                // to Left = -8 reopens at the old left position.
                if (Top >= 0)
                    SystemSettings.WindowTop = Top;
                if (Left >= 0)
                    SystemSettings.WindowLeft = Left;
            }
            // Minimized is never stored, so the next start reopens Normal or Maximized.
            if (WindowState != FormWindowState.Minimized)
                SystemSettings.WindowState = (int)WindowState;
        }

        //------------------------------------------------------------------------
        private void MainForm_Load(object sender, EventArgs e)
        {
            // formStatus reads Loading while LoadSystemSettings runs and Succeed after it returns;
            // if loading throws, it stays Loading.
            this.formStatus = FormStatus.Loading;
            LoadSystemSettings();
            this.formStatus = FormStatus.Succeed;
        }

        //---------------------------------------------------------------
        private void LoadSystemSettings()
        {
            setCurrentCursor();
            Text = "MPS生活管理系统";

            // Bounds are set before WindowState, so a window restored as Maximized un-maximizes to
            // these bounds.
            Width = SystemSettings.WindowWidth;
            Height = SystemSettings.WindowHeight;
            Top = SystemSettings.WindowTop;
            Left = SystemSettings.WindowLeft;
            WindowState = (FormWindowState)SystemSettings.WindowState;

            //---------------------------------------------------------------
            notifyIcon.Text = Text;
            // Started once the window is placed; MainForm_FormClosing stops it.
            timer.Enabled = true;
            InitSkinGallery();
            // Fills the connection submenu and the connection edit value from the ConnString
            // table.
            LoadConnectionItems();

            //---------------------------------------------------------------
            ribbonControl.ApplicationCaption = Text;
            ribbonControl.SelectedPage = ribbonPage1;

            //---------------------------------------------------------------
            if (SystemSettings.ShowWelcomeForm)
            {
                // PerformClick runs that button's ItemClick handler as if the user clicked it.
                barButtonItem2.PerformClick();
            }
            // Pairs with setCurrentCursor at the top of this method.
            RestoreCursor();
        }

        //------------------------------------------------------------------------
        private void setCurrentCursor()
        {
            // The previous cursor is kept in savedCursor for RestoreCursor to put back.
            savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor; //鼠标置于沙漏
        }

        //------------------------------------------------------------------------
        private string GetSkinCaption(string skinName)
        {
            switch (skinName)
            {
                case "SKIN_1":
                    return "SKIN_CAPTION_1";
                case "SKIN_2":
                    return "SKIN_CAPTION_2";
                case "SKIN_3":
                    return "SKIN_CAPTION_3";
                case "SKIN_4":
                    return "SKIN_CAPTION_4";
                case "SKIN_5":
                    return "SKIN_CAPTION_5";
                case "SKIN_6":
                    return "SKIN_CAPTION_6";
                case "SKIN_7":
                    return "SKIN_CAPTION_7";
                default:
                    return skinName;
            }
        }

        //---------------------------------------------------------------
        private void SkinItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The item's Tag holds the skin name to apply; a null Tag throws
            // NullReferenceException.
            SetSystemSkin(e.Item.Tag.ToString());
        }

        //------------------------------------------------------------------------
        //创建ImageButton对应的图像
        private Bitmap CreateImageButtonImage(SimpleButton sec, int width, int height, int padding)
        {
            // The caller owns the returned Bitmap and must dispose it.
            Bitmap image = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(image))
            {
                DevExpress.Utils.Drawing.StyleObjectInfoArgs e = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(new DevExpress.Utils.Drawing.GraphicsCache(g));

                e.Bounds = new Rectangle(0, 0, width, height);
                // Panel background and border fill the whole image, then the button is drawn
                // inset; width 100, height 40, padding 4 gives button bounds (4, 4, 92, 32).
                sec.LookAndFeel.Painter.GroupPanel.DrawObject(e);
                sec.LookAndFeel.Painter.Border.DrawObject(e);

                e.Bounds = new Rectangle(padding, padding, width - padding * 2, height - padding * 2);
                sec.LookAndFeel.Painter.Button.DrawObject(e);
            }

            return image;
        }

        //------------------------------------------------------------------------
        private void SetSystemSkin(string val)
        {
            setCurrentCursor();
            // The skin is applied to every control using the default look and feel, then its name
            // is stored in SystemSettings.AppSkin.
            UserLookAndFeel.Default.SetSkinStyle(val);
            SystemSettings.AppSkin = val;
            RestoreCursor();
        }

        //------------------------------------------------------------------------
        private bool TimeInterval(DateTime dt1, DateTime dt2, int seconds)
        {
            int sl;
            // The difference is truncated toward zero before Abs, so 5.9 seconds counts as 5 and
            // passes for seconds = 5, whichever date comes first.
            sl = (int)(dt1.Subtract(dt2).TotalSeconds);
            return Math.Abs(sl) <= seconds;
        }

        //------------------------------------------------------------------------
        private void LoadConnectionItems()
        {
            // The using block disposes the reader even if a row throws.
            using (IDataReader reader = AppObjects.AccessDB.GetDataReader("Select * From ConnString"))
            {
                while (reader.Read())
                {
                    BarCheckItem barCheckItem = new BarCheckItem();
                    barCheckItem.Caption = reader["ConnName"].ToString();
                    // The cast needs a non-null boolean; a DBNull value throws
                    // InvalidCastException.
                    barCheckItem.Checked = (bool)reader["FLAG_COLUMN"];
                    // If several rows are flagged, the last one read sets barEditItem1.
                    if (barCheckItem.Checked)
                        barEditItem1.EditValue = barCheckItem.Caption;
                    barCheckItem.Hint = string.Concat(reader["HINT_COLUMN_1"].ToString(), "HINT_SEPARATOR", reader["HINT_COLUMN_2"].ToString());
                    // Tag holds both columns, one per line, as OpenCheckedItem and SearchFor read them.
                    barCheckItem.Tag = reader["HINT_COLUMN_1"].ToString() + "\n" + reader["HINT_COLUMN_2"].ToString();

                    // Every connection item shares the MenuCheckItem_ItemClick handler.
                    barCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MenuCheckItem_ItemClick);
                    barSubItem2.AddItem(barCheckItem);
                }
            }
        }
    }
}
