/*
 * Manages the main window's tabbed MDI pages, skin selection, tray-style minimizing and the search
 * box. IsOpenForm and FindForm look up MDI pages by their tab text, and OpenXtraForm attaches a
 * child form to this window maximized. InitSkinGallery fills the ribbon gallery and a sub-menu
 * with one entry per registered skin, and each entry's Tag holds the skin name.
 * SkinGallery_ItemClick reads that Tag back to apply the skin. OnResize and MainForm_SizeChanged
 * share lastWindowState, so a window restored from minimized returns to its last non-minimized
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.Skins;

using DevExpress.XtraTabbedMdi;
using ManageOne.Runtime;



namespace Norsalia.ManageOne
{
    /// <summary>
    /// 程序主窗体
    /// </summary>
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// 皮肤名称与显示名称的对照表
        /// </summary>
        private static Dictionary<string, string> skinCaptions;

        /// <summary>
        /// 检查指定Form是否已经被打开，已打开则激活该页
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        bool IsOpenForm(string key)
        {
            // Linear scan by tab text. With duplicate titles the first matching page is selected,
            // so titles should be unique per form.
            for (int 窗口数量 = 0; 窗口数量 < this.mdiForms.Pages.Count; 窗口数量++)
            {
                if (this.mdiForms.Pages[窗口数量].Text == key)
                {
                    this.mdiForms.SelectedPage = this.mdiForms.Pages[窗口数量];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取指定名称Form实例
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        System.Windows.Forms.Form FindForm(string key)
        {
            // Uses the same text match as IsOpenForm, so both agree on which page a key means.
            // Returns null when no page matches.
            for (int 窗口数量 = 0; 窗口数量 < this.mdiForms.Pages.Count; 窗口数量++)
            {
                if (this.mdiForms.Pages[窗口数量].Text == key)
                {
                    return this.mdiForms.Pages[窗口数量].MdiChild;
                }
            }

            return null;
        }

        /// <summary>
        /// 打开XtraForm界面
        /// </summary>
        /// <param name="childForm"></param>
        private void OpenXtraForm(XtraForm childForm)
        {
            // Making this window the parent turns the child into an MDI child instead of a
            // separate top-level window.
            childForm.MdiParent = this;
            childForm.WindowState = FormWindowState.Maximized;
        }

        private void btnBarCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click creates a new barcode window. It gets no MdiParent, so it opens as its
            // own window rather than as a tab page.
            Utils.BarCodeForm barCode = new Utils.BarCodeForm();
            barCode.Show();
            barCode.Activate();

            InitMenu();
        }

        private void InitMenu()
        {
        }

        private void InitSkinGallery()
        {
            // One scratch button is restyled with each skin in turn so that every preview is drawn
            // in that skin's look. It is disposed once the loop ends.
            SimpleButton button = new SimpleButton();
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                GalleryItem item = new GalleryItem();
                this.ribbonGalleryBarItem1.Gallery.Groups[0].Items.Add(item);
                button.LookAndFeel.SetSkinStyle(skin.SkinName);
                // The small 32x17 image shows in the ribbon. The 70x36 hover image is the size the
                // drop-down popup uses.
                item.Image = CreateImageButtonImage(button, 32, 17, 2);
                item.HoverImage = CreateImageButtonImage(button, 70, 36, 5);
                string caption = GetSkinCaption(skin.SkinName);
                item.Caption = caption;
                item.Hint = TranslateSkinName(skin.SkinName);
                // The raw skin name is stored on both the gallery item and the menu item, because
                // the click handlers read it from Tag.
                item.Tag = skin.SkinName;
                BarCheckItem chkItem = this.ribbonControl.Items.CreateCheckItem(caption, false);
                chkItem.Tag = skin.SkinName;
                chkItem.ItemClick += SkinItem_ItemClick;
                this.barSubItem1.ItemLinks.Add(chkItem);
            }
            button.Dispose();
        }

        /// <summary>
        /// 获取皮肤的显示名称，没有对照时返回原名称
        /// </summary>
        /// <param name="skinName"></param>
        private string TranslateSkinName(string skinName)
        {
            if (skinName == null)
                return skinName;

            // The static table is built on the first call and then shared by every instance. Its
            // capacity of 7 matches the seven pairs.
            if (skinCaptions == null)
            {
                skinCaptions = new Dictionary<string, string>(7)
                {
                    { StringTable.Get(93964), StringTable.Get(94110) },
                    { StringTable.Get(93982), StringTable.Get(94146) },
                    { StringTable.Get(94008), StringTable.Get(94182) },
                    { StringTable.Get(94024), StringTable.Get(94218) },
                    { StringTable.Get(94062), StringTable.Get(94254) },
                    { StringTable.Get(94084), StringTable.Get(94288) },
                    { StringTable.Get(94098), StringTable.Get(94324) }
                };
            }

            string translatedText;
            if (skinCaptions.TryGetValue(skinName, out translatedText))
                return translatedText;

            // Skins with no entry, for example a newly registered skin, fall back to their raw
            // name as the hint.
            return skinName;
        }

        /// <summary>
        /// 还原主窗体并在任务栏显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_SizeChanged(object sender, System.EventArgs e)
        {
            this.ShowInTaskbar = true;
            // Puts the window back in the last state that OnResize recorded, such as Maximized,
            // rather than always Normal.
            WindowState = lastWindowState;
        }

        /// <summary>
        /// 窗体大小发生变化
        /// 最小化时不在任务栏显示，否则记录还原时的状态
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                // Minimized is never recorded, so lastWindowState is always a state that a restore
                // can return to.
                lastWindowState = WindowState;
            }
            else
            {
                ShowInTaskbar = false;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// 在输入框中按回车键时执行查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            // The direct cast requires this handler to be attached only to TextEdit controls.
            TextEdit textEdit = (TextEdit)sender;
            // An empty box is ignored, so pressing Enter with no text runs no search.
            if (textEdit.Text != "")
            {
                SearchFor(textEdit.Text);
            }
        }

        /// <summary>
        /// 初始化皮肤下拉画廊
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinGallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e)
        {
            e.PopupGallery.CreateFrom(this.ribbonGalleryBarItem1.Gallery);
            e.PopupGallery.AllowFilter = false;
            e.PopupGallery.ShowItemText = true;
            e.PopupGallery.ShowGroupCaption = true;
            e.PopupGallery.AllowHoverImages = false;
            foreach (GalleryItemGroup group in e.PopupGallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    // Every popup item shows its large 70x36 image at all times. Hover images are
                    // turned off because they would add nothing.
                    item.Image = item.HoverImage;
                }
            }
            e.PopupGallery.ColumnCount = 2;
            e.PopupGallery.ImageSize = new Size(70, 36);
        }

        /// <summary>
        /// 点击皮肤画廊项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinGallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
            // Tag is the skin name set in InitSkinGallery. An item without a Tag would throw here.
            SetSystemSkin(e.Item.Tag.ToString());
        }
    }
}
