namespace Norsalia.ManageOne.Office
{
    public partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentEditForm));
            this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.fileItem = new DevExpress.XtraBars.BarButtonItem();
            this.undoItem = new DevExpress.XtraBars.BarButtonItem();
            this.replaceItem = new DevExpress.XtraBars.BarButtonItem();
            this.newItem = new DevExpress.XtraBars.BarButtonItem();
            this.documentItem = new DevExpress.XtraBars.BarButtonItem();
            this.toolsItem = new DevExpress.XtraBars.BarButtonItem();
            this.cutItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.tableItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.findItem = new DevExpress.XtraBars.BarButtonItem();
            this.fontOptionsItem = new DevExpress.XtraBars.BarButtonItem();
            this.bulletItem = new DevExpress.XtraBars.BarButtonItem();
            this.boldItem = new DevExpress.XtraBars.BarButtonItem();
            this.italicItem = new DevExpress.XtraBars.BarButtonItem();
            this.underlineItem = new DevExpress.XtraBars.BarButtonItem();
            this.alignLeftItem = new DevExpress.XtraBars.BarButtonItem();
            this.alignCenterItem = new DevExpress.XtraBars.BarButtonItem();
            this.alignRightItem = new DevExpress.XtraBars.BarButtonItem();
            this.fontStyleGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.alignGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.bulletGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.fileSubItem = new DevExpress.XtraBars.BarSubItem();
            this.pasteSubItem = new DevExpress.XtraBars.BarSubItem();
            this.pasteSpecialItem = new DevExpress.XtraBars.BarButtonItem();
            this.findSubItem = new DevExpress.XtraBars.BarSubItem();
            this.largeUndoItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.spacingEditItem = new DevExpress.XtraBars.BarEditItem();
            this.statusItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusImageItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusLabel = new DevExpress.XtraBars.BarStaticItem();
            this.fontSizeEdit = new DevExpress.XtraBars.BarEditItem();
            this.fontSizeRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.fontNameEdit = new DevExpress.XtraBars.BarEditItem();
            this.fontNameRepository = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.fontColorEdit = new DevExpress.XtraBars.BarEditItem();
            this.fontColorRepository = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.homePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fontGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.editGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.paragraphGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.findGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.startPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.clipboardGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.formatGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.statusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pictureItem = new DevExpress.XtraBars.BarButtonItem();
            this.openItem = new DevExpress.XtraBars.BarButtonItem();
            this.backgroundItem = new DevExpress.XtraBars.BarButtonItem();
            this.popupContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.editPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.drawingGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.gotoItem = new DevExpress.XtraBars.BarButtonItem();
            this.spareButtonGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.optionsItem = new DevExpress.XtraBars.BarButtonItem();
            this.formatItem = new DevExpress.XtraBars.BarButtonItem();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.edName = new DevExpress.XtraBars.BarEditItem();
            this.edId = new DevExpress.XtraBars.BarEditItem();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontNameRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontColorRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // largeImages
            // 
            this.largeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("QE1OjJ3TQ6.ImageStream")));
            this.largeImages.Images.SetKeyName(0, "page_margins_narrow.png");
            this.largeImages.Images.SetKeyName(1, "page_margins_normal.png");
            this.largeImages.Images.SetKeyName(2, "page_margins_wide.png");
            this.largeImages.Images.SetKeyName(3, "img0002.png");
            this.largeImages.Images.SetKeyName(4, "img0027.png");
            this.largeImages.Images.SetKeyName(5, "pages.png");
            this.largeImages.Images.SetKeyName(6, "pages32.png");
            this.largeImages.Images.SetKeyName(7, "zoomincr.png");
            this.largeImages.Images.SetKeyName(8, "zoomdecr.png");
            this.largeImages.Images.SetKeyName(9, "pagenumber.png");
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("UeBOcm8VkX.ImageStream")));
            this.smallImages.Images.SetKeyName(0, "page_orientation.png");
            this.smallImages.Images.SetKeyName(1, "size.png");
            this.smallImages.Images.SetKeyName(2, "columns.png");
            this.smallImages.Images.SetKeyName(3, "watermark.png");
            this.smallImages.Images.SetKeyName(4, "page_color.png");
            this.smallImages.Images.SetKeyName(5, "page_borders.png");
            this.smallImages.Images.SetKeyName(6, "indention_decrease.png");
            this.smallImages.Images.SetKeyName(7, "indention_increase.png");
            this.smallImages.Images.SetKeyName(8, "spacing_before.png");
            this.smallImages.Images.SetKeyName(9, "spacing_after.png");
            this.smallImages.Images.SetKeyName(10, "spacing_line.png");
            this.smallImages.Images.SetKeyName(11, "p_show.png");
            this.smallImages.Images.SetKeyName(12, "enabled.png");
            this.smallImages.Images.SetKeyName(13, "p_margin.png");
            this.smallImages.Images.SetKeyName(14, "picture.png");
            this.smallImages.Images.SetKeyName(15, "table.png");
            this.smallImages.Images.SetKeyName(16, "symbol.png");
            this.smallImages.Images.SetKeyName(17, "header.png");
            this.smallImages.Images.SetKeyName(18, "page.png");
            this.smallImages.Images.SetKeyName(19, "bookmark.png");
            this.smallImages.Images.SetKeyName(20, "link.png");
            this.smallImages.Images.SetKeyName(21, "c_p.png");
            this.smallImages.Images.SetKeyName(22, "option.png");
            this.smallImages.Images.SetKeyName(23, "zoomout.png");
            this.smallImages.Images.SetKeyName(24, "zoomin.png");
            this.smallImages.Images.SetKeyName(25, "zoomstep.png");
            this.smallImages.Images.SetKeyName(26, "orientation.png");
            this.smallImages.Images.SetKeyName(27, "delete.png");
            this.smallImages.Images.SetKeyName(28, "email.png");
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonText = "";
            this.ribbonControl.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("新建", new System.Guid("7c8136cf-432e-46bf-ad75-4f77a87315df")),
            new DevExpress.XtraBars.BarManagerCategory("编辑", new System.Guid("a15a9b15-e885-4c67-b0d4-c32f6b5738c7")),
            new DevExpress.XtraBars.BarManagerCategory("段落", new System.Guid("6e585d7b-00f6-4278-aa98-18dcaf4adb91")),
            new DevExpress.XtraBars.BarManagerCategory("字体", new System.Guid("5fe79a8f-24c0-4ebf-b499-5b0ad9d3a81b")),
            new DevExpress.XtraBars.BarManagerCategory("插入", new System.Guid("e05c1c75-e92a-4ecb-b123-966c071f8c04"))});
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Images = this.smallImages;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.fileItem,
            this.undoItem,
            this.replaceItem,
            this.newItem,
            this.documentItem,
            this.toolsItem,
            this.cutItem,
            this.copyItem,
            this.pasteItem,
            this.tableItem,
            this.selectAllItem,
            this.findItem,
            this.fontOptionsItem,
            this.bulletItem,
            this.boldItem,
            this.italicItem,
            this.underlineItem,
            this.alignLeftItem,
            this.alignCenterItem,
            this.alignRightItem,
            this.fontStyleGroup,
            this.alignGroup,
            this.bulletGroup,
            this.fileSubItem,
            this.pasteSubItem,
            this.findSubItem,
            this.pasteSpecialItem,
            this.largeUndoItem,
            this.spacingEditItem,
            this.statusItem,
            this.statusImageItem,
            this.statusLabel,
            this.fontSizeEdit,
            this.fontNameEdit,
            this.fontColorEdit,
            this.edName,
            this.edId});
            this.ribbonControl.LargeImages = this.largeImages;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 112;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homePage,
            this.startPage});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.fontSizeRepository,
            this.fontNameRepository,
            this.fontColorRepository});
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(741, 120);
            this.ribbonControl.StatusBar = this.statusBar;
            this.ribbonControl.Toolbar.ItemLinks.Add(this.fileItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.undoItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.replaceItem, true);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // fileItem
            // 
            this.fileItem.Caption = "打开";
            this.fileItem.Id = 3;
            this.fileItem.ImageIndex = 10;
            this.fileItem.LargeImageIndex = 7;
            this.fileItem.Name = "fileItem";
            this.fileItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.fileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_Click);
            // 
            // undoItem
            // 
            this.undoItem.Caption = "撤销";
            this.undoItem.CategoryGuid = new System.Guid("b236e04e-7b54-41ee-9dc3-fc6606eb7ac4");
            this.undoItem.Id = 8;
            this.undoItem.ImageIndex = 11;
            this.undoItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.undoItem.Name = "undoItem";
            this.undoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUndo_Click);
            // 
            // replaceItem
            // 
            this.replaceItem.Caption = "替换";
            this.replaceItem.CategoryGuid = new System.Guid("43bb4d5a-8e06-47e1-9619-eaca0e15e9c3");
            this.replaceItem.Id = 15;
            this.replaceItem.ImageIndex = 14;
            this.replaceItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H));
            this.replaceItem.Name = "replaceItem";
            this.replaceItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReplace_Click);
            // 
            // newItem
            // 
            this.newItem.Caption = "保存";
            this.newItem.Id = 4;
            this.newItem.ImageIndex = 21;
            this.newItem.LargeImageIndex = 2;
            this.newItem.Name = "newItem";
            this.newItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAdd_Click);
            // 
            // documentItem
            // 
            this.documentItem.Caption = "打印";
            this.documentItem.Id = 5;
            this.documentItem.LargeImageIndex = 6;
            this.documentItem.Name = "documentItem";
            this.documentItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrint_Click);
            // 
            // toolsItem
            // 
            this.toolsItem.Caption = "关闭";
            this.toolsItem.CategoryGuid = new System.Guid("6116cd09-b51f-402b-a7d3-4a456d70d61e");
            this.toolsItem.Id = 6;
            this.toolsItem.ImageIndex = 22;
            this.toolsItem.LargeImageIndex = 1;
            this.toolsItem.Name = "toolsItem";
            this.toolsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_Click);
            // 
            // cutItem
            // 
            this.cutItem.Caption = "剪切";
            this.cutItem.CategoryGuid = new System.Guid("7bc9c487-5f91-433c-8928-7f064c1be190");
            this.cutItem.Id = 9;
            this.cutItem.ImageIndex = 2;
            this.cutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.cutItem.Name = "cutItem";
            this.cutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCut_Click);
            // 
            // copyItem
            // 
            this.copyItem.Caption = "复制";
            this.copyItem.CategoryGuid = new System.Guid("6c262068-ef16-4ba2-bbe8-237e2055a9fd");
            this.copyItem.Id = 10;
            this.copyItem.ImageIndex = 1;
            this.copyItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.copyItem.Name = "copyItem";
            this.copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopy_Click);
            // 
            // pasteItem
            // 
            this.pasteItem.Caption = "粘贴";
            this.pasteItem.CategoryGuid = new System.Guid("5ff05ab6-55e8-401e-912b-aab32ae58110");
            this.pasteItem.Description = "";
            this.pasteItem.Id = 11;
            this.pasteItem.ImageIndex = 8;
            this.pasteItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.pasteItem.Name = "pasteItem";
            this.pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPaste_Click);
            // 
            // tableItem
            // 
            this.tableItem.Caption = "删除";
            this.tableItem.CategoryGuid = new System.Guid("d213626e-4d67-4d28-8cb1-a0269e43797e");
            this.tableItem.Id = 12;
            this.tableItem.ImageIndex = 13;
            this.tableItem.Name = "tableItem";
            this.tableItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_Click);
            // 
            // selectAllItem
            // 
            this.selectAllItem.Caption = "全选";
            this.selectAllItem.CategoryGuid = new System.Guid("3c6a2cb8-c121-498a-ab7a-2314adc36c7f");
            this.selectAllItem.Id = 13;
            this.selectAllItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.selectAllItem.Name = "selectAllItem";
            this.selectAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectAll_Click);
            // 
            // findItem
            // 
            this.findItem.Caption = "查找";
            this.findItem.CategoryGuid = new System.Guid("8f57f96a-b910-46dd-9e2b-6fa27113e4fc");
            this.findItem.Id = 14;
            this.findItem.ImageIndex = 3;
            this.findItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.findItem.Name = "findItem";
            this.findItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSearch_Click);
            // 
            // fontOptionsItem
            // 
            this.fontOptionsItem.Caption = "恢复";
            this.fontOptionsItem.CategoryGuid = new System.Guid("0f8955b4-f221-43f6-8195-1ef1ffeb1c6f");
            this.fontOptionsItem.Hint = "";
            this.fontOptionsItem.Id = 17;
            this.fontOptionsItem.ImageIndex = 4;
            this.fontOptionsItem.Name = "fontOptionsItem";
            this.fontOptionsItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.fontOptionsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRedo_Click);
            // 
            // bulletItem
            // 
            this.bulletItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bulletItem.Caption = "■";
            this.bulletItem.CategoryGuid = new System.Guid("cda53a5c-53f5-4825-8cf9-723bf34b57ed");
            this.bulletItem.Id = 18;
            this.bulletItem.ImageIndex = 0;
            this.bulletItem.Name = "bulletItem";
            this.bulletItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBullets_Click);
            // 
            // boldItem
            // 
            this.boldItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.boldItem.Caption = "粗体";
            this.boldItem.CategoryGuid = new System.Guid("3423dbf8-3f73-40e9-8ad9-17a4e61a088b");
            this.boldItem.Id = 24;
            this.boldItem.ImageIndex = 15;
            this.boldItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B));
            this.boldItem.Name = "boldItem";
            this.boldItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBold_Click);
            // 
            // italicItem
            // 
            this.italicItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.italicItem.Caption = "斜体";
            this.italicItem.CategoryGuid = new System.Guid("3e70f538-3872-46b9-b70e-482a1e30d569");
            this.italicItem.Id = 25;
            this.italicItem.ImageIndex = 16;
            this.italicItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.italicItem.Name = "italicItem";
            this.italicItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBold_Click);
            // 
            // underlineItem
            // 
            this.underlineItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.underlineItem.Caption = "下划线";
            this.underlineItem.CategoryGuid = new System.Guid("b29ddb72-2858-4b32-bcd8-c8e5f3c8aab3");
            this.underlineItem.Id = 26;
            this.underlineItem.ImageIndex = 17;
            this.underlineItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U));
            this.underlineItem.Name = "underlineItem";
            this.underlineItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBold_Click);
            // 
            // alignLeftItem
            // 
            this.alignLeftItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.alignLeftItem.Caption = "左对齐";
            this.alignLeftItem.CategoryGuid = new System.Guid("1adee94e-3cc3-4fa6-be51-bfbb324eb49d");
            this.alignLeftItem.GroupIndex = 1;
            this.alignLeftItem.Id = 27;
            this.alignLeftItem.ImageIndex = 18;
            this.alignLeftItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
            this.alignLeftItem.Name = "alignLeftItem";
            this.alignLeftItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_Click);
            // 
            // alignCenterItem
            // 
            this.alignCenterItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.alignCenterItem.Caption = "居中";
            this.alignCenterItem.CategoryGuid = new System.Guid("4f1fb3c0-ca5e-451b-a819-26a85cab9b49");
            this.alignCenterItem.GroupIndex = 1;
            this.alignCenterItem.Hint = "";
            this.alignCenterItem.Id = 28;
            this.alignCenterItem.ImageIndex = 19;
            this.alignCenterItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.alignCenterItem.Name = "alignCenterItem";
            this.alignCenterItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_Click);
            // 
            // alignRightItem
            // 
            this.alignRightItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.alignRightItem.Caption = "右对齐";
            this.alignRightItem.GroupIndex = 1;
            this.alignRightItem.Hint = "";
            this.alignRightItem.Id = 29;
            this.alignRightItem.ImageIndex = 20;
            this.alignRightItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.alignRightItem.Name = "alignRightItem";
            this.alignRightItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlign_Click);
            // 
            // fontStyleGroup
            // 
            this.fontStyleGroup.Caption = "";
            this.fontStyleGroup.Id = 0;
            this.fontStyleGroup.ItemLinks.Add(this.boldItem);
            this.fontStyleGroup.ItemLinks.Add(this.italicItem);
            this.fontStyleGroup.ItemLinks.Add(this.underlineItem);
            this.fontStyleGroup.Name = "fontStyleGroup";
            // 
            // alignGroup
            // 
            this.alignGroup.Caption = "";
            this.alignGroup.Id = 0;
            this.alignGroup.ItemLinks.Add(this.alignLeftItem);
            this.alignGroup.ItemLinks.Add(this.alignCenterItem);
            this.alignGroup.ItemLinks.Add(this.alignRightItem);
            this.alignGroup.Name = "alignGroup";
            // 
            // bulletGroup
            // 
            this.bulletGroup.Caption = "";
            this.bulletGroup.Id = 1;
            this.bulletGroup.ItemLinks.Add(this.bulletItem);
            this.bulletGroup.Name = "bulletGroup";
            // 
            // fileSubItem
            // 
            this.fileSubItem.Caption = "";
            this.fileSubItem.Id = 0;
            this.fileSubItem.ImageIndex = 10;
            this.fileSubItem.LargeImageIndex = 2;
            this.fileSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newItem)});
            this.fileSubItem.Name = "fileSubItem";
            // 
            // pasteSubItem
            // 
            this.pasteSubItem.Caption = "";
            this.pasteSubItem.Id = 1;
            this.pasteSubItem.ImageIndex = 8;
            this.pasteSubItem.LargeImageIndex = 3;
            this.pasteSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteSpecialItem)});
            this.pasteSubItem.Name = "pasteSubItem";
            // 
            // pasteSpecialItem
            // 
            this.pasteSpecialItem.Caption = "粘贴";
            this.pasteSpecialItem.CategoryGuid = new System.Guid("681a260f-f220-437f-a188-399f7cb6c966");
            this.pasteSpecialItem.Enabled = false;
            this.pasteSpecialItem.Id = 3;
            this.pasteSpecialItem.ImageIndex = 8;
            this.pasteSpecialItem.Name = "pasteSpecialItem";
            // 
            // findSubItem
            // 
            this.findSubItem.Caption = "";
            this.findSubItem.Id = 2;
            this.findSubItem.ImageIndex = 3;
            this.findSubItem.LargeImageIndex = 4;
            this.findSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.findItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.replaceItem)});
            this.findSubItem.Name = "findSubItem";
            this.findSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            // 
            // largeUndoItem
            // 
            this.largeUndoItem.Caption = "撤销";
            this.largeUndoItem.CategoryGuid = new System.Guid("f8195d37-8ff0-40e2-b728-e100f39f0ee6");
            this.largeUndoItem.Hint = "";
            this.largeUndoItem.Id = 0;
            this.largeUndoItem.ImageIndex = 11;
            this.largeUndoItem.LargeImageIndex = 5;
            this.largeUndoItem.Name = "largeUndoItem";
            this.largeUndoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUndo_Click);
            // 
            // spacingEditItem
            // 
            this.spacingEditItem.Caption = "段间距";
            this.spacingEditItem.Edit = null;
            this.spacingEditItem.Hint = "";
            this.spacingEditItem.Id = 27;
            this.spacingEditItem.Name = "spacingEditItem";
            // 
            // statusItem
            // 
            this.statusItem.Id = 105;
            this.statusItem.Name = "statusItem";
            // 
            // statusImageItem
            // 
            this.statusImageItem.Id = 106;
            this.statusImageItem.ImageIndex = 27;
            this.statusImageItem.Name = "statusImageItem";
            // 
            // statusLabel
            // 
            this.statusLabel.Id = 107;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // fontSizeEdit
            // 
            this.fontSizeEdit.Caption = "";
            this.fontSizeEdit.Edit = this.fontSizeRepository;
            this.fontSizeEdit.Id = 109;
            this.fontSizeEdit.Name = "fontSizeEdit";
            this.fontSizeEdit.Width = 100;
            // 
            // fontSizeRepository
            // 
            this.fontSizeRepository.AutoHeight = false;
            this.fontSizeRepository.Name = "fontSizeRepository";
            // 
            // fontNameEdit
            // 
            this.fontNameEdit.Caption = "";
            this.fontNameEdit.Edit = this.fontNameRepository;
            this.fontNameEdit.Id = 110;
            this.fontNameEdit.Name = "fontNameEdit";
            this.fontNameEdit.Width = 100;
            // 
            // fontNameRepository
            // 
            this.fontNameRepository.AutoHeight = false;
            this.fontNameRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontNameRepository.Name = "fontNameRepository";
            // 
            // fontColorEdit
            // 
            this.fontColorEdit.Caption = "";
            this.fontColorEdit.Edit = this.fontColorRepository;
            this.fontColorEdit.Id = 111;
            this.fontColorEdit.ImageIndex = 26;
            this.fontColorEdit.Name = "fontColorEdit";
            this.fontColorEdit.EditValueChanged += new System.EventHandler(this.btnFontColor_ColorChanged);
            // 
            // fontColorRepository
            // 
            this.fontColorRepository.AutoHeight = false;
            this.fontColorRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fontColorRepository.Name = "fontColorRepository";
            // 
            // homePage
            // 
            this.homePage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.fontGroup,
            this.fileGroup,
            this.editGroup,
            this.paragraphGroup,
            this.findGroup,
            this.toolsGroup});
            this.homePage.Name = "homePage";
            this.homePage.Text = "主页";
            // 
            // fontGroup
            // 
            this.fontGroup.ItemLinks.Add(this.fontSizeEdit);
            this.fontGroup.ItemLinks.Add(this.fontNameEdit);
            this.fontGroup.Name = "fontGroup";
            this.fontGroup.ShowCaptionButton = false;
            this.fontGroup.Text = "字体";
            // 
            // fileGroup
            // 
            this.fileGroup.ImageIndex = 1;
            this.fileGroup.ItemLinks.Add(this.fileSubItem);
            this.fileGroup.ItemLinks.Add(this.documentItem, true);
            this.fileGroup.ItemLinks.Add(this.edName, true);
            this.fileGroup.ItemLinks.Add(this.edId);
            this.fileGroup.Name = "fileGroup";
            this.fileGroup.ShowCaptionButton = false;
            this.fileGroup.Text = "";
            // 
            // editGroup
            // 
            this.editGroup.ImageIndex = 2;
            this.editGroup.ItemLinks.Add(this.pasteSubItem);
            this.editGroup.ItemLinks.Add(this.cutItem);
            this.editGroup.ItemLinks.Add(this.copyItem);
            this.editGroup.ItemLinks.Add(this.tableItem);
            this.editGroup.ItemLinks.Add(this.undoItem, true);
            this.editGroup.ItemLinks.Add(this.selectAllItem);
            this.editGroup.Name = "editGroup";
            this.editGroup.Text = "编辑";
            // 
            // paragraphGroup
            // 
            this.paragraphGroup.ImageIndex = 26;
            this.paragraphGroup.ItemLinks.Add(this.fontStyleGroup);
            this.paragraphGroup.ItemLinks.Add(this.bulletGroup);
            this.paragraphGroup.ItemLinks.Add(this.alignGroup);
            this.paragraphGroup.Name = "paragraphGroup";
            this.paragraphGroup.ShowCaptionButton = false;
            this.paragraphGroup.Text = "段落";
            // 
            // findGroup
            // 
            this.findGroup.ImageIndex = 3;
            this.findGroup.ItemLinks.Add(this.findSubItem);
            this.findGroup.Name = "findGroup";
            this.findGroup.ShowCaptionButton = false;
            this.findGroup.Text = "编辑";
            // 
            // toolsGroup
            // 
            this.toolsGroup.ImageIndex = 22;
            this.toolsGroup.ItemLinks.Add(this.toolsItem);
            this.toolsGroup.Name = "toolsGroup";
            this.toolsGroup.ShowCaptionButton = false;
            this.toolsGroup.Text = "";
            // 
            // startPage
            // 
            this.startPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.clipboardGroup,
            this.formatGroup});
            this.startPage.Name = "startPage";
            this.startPage.Text = "";
            // 
            // clipboardGroup
            // 
            this.clipboardGroup.ImageIndex = 1;
            this.clipboardGroup.ItemLinks.Add(this.cutItem, true);
            this.clipboardGroup.ItemLinks.Add(this.copyItem);
            this.clipboardGroup.ItemLinks.Add(this.pasteItem);
            this.clipboardGroup.ItemLinks.Add(this.largeUndoItem, true);
            this.clipboardGroup.Name = "clipboardGroup";
            this.clipboardGroup.ShowCaptionButton = false;
            this.clipboardGroup.Text = "文档";
            // 
            // formatGroup
            // 
            this.formatGroup.ImageIndex = 26;
            this.formatGroup.ItemLinks.Add(this.boldItem);
            this.formatGroup.ItemLinks.Add(this.italicItem);
            this.formatGroup.ItemLinks.Add(this.underlineItem);
            this.formatGroup.ItemLinks.Add(this.alignLeftItem, true);
            this.formatGroup.ItemLinks.Add(this.alignCenterItem);
            this.formatGroup.ItemLinks.Add(this.alignRightItem);
            this.formatGroup.ItemLinks.Add(this.fontOptionsItem, true);
            this.formatGroup.ItemLinks.Add(this.bulletItem);
            this.formatGroup.ItemLinks.Add(this.fontColorEdit);
            this.formatGroup.Name = "formatGroup";
            this.formatGroup.ShowCaptionButton = false;
            this.formatGroup.Text = "剪贴板";
            // 
            // statusBar
            // 
            this.statusBar.ItemLinks.Add(this.statusItem);
            this.statusBar.ItemLinks.Add(this.statusImageItem, true);
            this.statusBar.ItemLinks.Add(this.statusLabel, true);
            this.statusBar.Location = new System.Drawing.Point(0, 436);
            this.statusBar.Name = "statusBar";
            this.statusBar.Ribbon = this.ribbonControl;
            this.statusBar.Size = new System.Drawing.Size(741, 27);
            // 
            // pictureItem
            // 
            this.pictureItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.pictureItem.Caption = "图片";
            this.pictureItem.CategoryGuid = new System.Guid("6c77e6aa-8d6c-4454-9236-b651232c8b51");
            this.pictureItem.Description = "";
            this.pictureItem.Hint = "";
            this.pictureItem.Id = 0;
            this.pictureItem.ImageIndex = 6;
            this.pictureItem.LargeImageIndex = 0;
            this.pictureItem.Name = "pictureItem";
            // 
            // openItem
            // 
            this.openItem.Caption = "引用";
            this.openItem.CategoryGuid = new System.Guid("2157050f-06b3-484c-a2c2-d86c0f3de410");
            this.openItem.Description = "";
            this.openItem.Hint = "";
            this.openItem.Id = 1;
            this.openItem.ImageIndex = 7;
            this.openItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.openItem.LargeImageIndex = 9;
            this.openItem.Name = "openItem";
            this.openItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // backgroundItem
            // 
            this.backgroundItem.Caption = "背景";
            this.backgroundItem.CategoryGuid = new System.Guid("95171bc0-5532-44ad-9886-67f1b9358bfb");
            this.backgroundItem.Description = "";
            this.backgroundItem.Hint = "";
            this.backgroundItem.Id = 2;
            this.backgroundItem.ImageIndex = 12;
            this.backgroundItem.LargeImageIndex = 8;
            this.backgroundItem.Name = "backgroundItem";
            this.backgroundItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // popupContainer
            // 
            this.popupContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupContainer.Location = new System.Drawing.Point(169, 208);
            this.popupContainer.Name = "popupContainer";
            this.popupContainer.Ribbon = this.ribbonControl;
            this.popupContainer.Size = new System.Drawing.Size(227, 98);
            this.popupContainer.TabIndex = 3;
            this.popupContainer.Visible = false;
            // 
            // editPopupMenu
            // 
            this.editPopupMenu.ItemLinks.Add(this.undoItem);
            this.editPopupMenu.ItemLinks.Add(this.copyItem, true);
            this.editPopupMenu.ItemLinks.Add(this.cutItem);
            this.editPopupMenu.ItemLinks.Add(this.pasteItem);
            this.editPopupMenu.ItemLinks.Add(this.tableItem);
            this.editPopupMenu.ItemLinks.Add(this.selectAllItem);
            this.editPopupMenu.ItemLinks.Add(this.fontOptionsItem, true);
            this.editPopupMenu.ItemLinks.Add(this.bulletItem);
            this.editPopupMenu.MenuCaption = "";
            this.editPopupMenu.Name = "editPopupMenu";
            this.editPopupMenu.Ribbon = this.ribbonControl;
            this.editPopupMenu.ShowCaption = true;
            // 
            // drawingGroup
            // 
            this.drawingGroup.Name = "drawingGroup";
            // 
            // gotoItem
            // 
            this.gotoItem.Id = -1;
            this.gotoItem.Name = "gotoItem";
            // 
            // spareButtonGroup
            // 
            this.spareButtonGroup.Id = -1;
            this.spareButtonGroup.Name = "spareButtonGroup";
            // 
            // optionsItem
            // 
            this.optionsItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.optionsItem.Caption = "选项";
            this.optionsItem.CategoryGuid = new System.Guid("72b6d89a-5348-445b-aeb7-70c62d803926");
            this.optionsItem.Description = "";
            this.optionsItem.Hint = "";
            this.optionsItem.Id = 22;
            this.optionsItem.ImageIndex = 28;
            this.optionsItem.Name = "optionsItem";
            // 
            // formatItem
            // 
            this.formatItem.Caption = "格式";
            this.formatItem.CategoryGuid = new System.Guid("a85766f7-03ab-4103-8415-83e5138dfbb1");
            this.formatItem.Description = "";
            this.formatItem.Hint = "";
            this.formatItem.Id = 0;
            this.formatItem.ImageIndex = 6;
            this.formatItem.LargeImageIndex = 0;
            this.formatItem.Name = "formatItem";
            // 
            // edName
            // 
            this.edName.Caption = "名称";
            this.edName.Name = "edName";
            this.edName.Width = 160;
            // 
            // edId
            // 
            this.edId.Caption = "代码";
            this.edId.Name = "edId";
            this.edId.Width = 60;
            // 
            // richTextBox
            // 
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox.HideSelection = false;
            this.richTextBox.Location = new System.Drawing.Point(0, 120);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(741, 316);
            this.richTextBox.TabIndex = 5;
            this.richTextBox.Text = "";
            this.richTextBox.TextChanged += new System.EventHandler(this.rtbContent_TextChanged);
            // 
            // DocumentEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 463);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.popupContainer);
            this.Controls.Add(this.ribbonControl);
            this.MinimizeBox = false;
            this.Name = "DocumentEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.DocumentEditForm_Load);
            this.Shown += new System.EventHandler(this.DocumentEditForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontNameRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontColorRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPopupMenu)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.ImageCollection largeImages;
        private DevExpress.Utils.ImageCollection smallImages;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem fileItem;
        private DevExpress.XtraBars.BarButtonItem undoItem;
        private DevExpress.XtraBars.BarButtonItem replaceItem;
        private DevExpress.XtraBars.BarButtonItem newItem;
        private DevExpress.XtraBars.BarButtonItem documentItem;
        private DevExpress.XtraBars.BarButtonItem toolsItem;
        private DevExpress.XtraBars.BarButtonItem cutItem;
        private DevExpress.XtraBars.BarButtonItem copyItem;
        private DevExpress.XtraBars.BarButtonItem pasteItem;
        private DevExpress.XtraBars.BarButtonItem tableItem;
        private DevExpress.XtraBars.BarButtonItem selectAllItem;
        private DevExpress.XtraBars.BarButtonItem findItem;
        private DevExpress.XtraBars.BarButtonItem fontOptionsItem;
        private DevExpress.XtraBars.BarButtonItem bulletItem;
        private DevExpress.XtraBars.BarButtonItem boldItem;
        private DevExpress.XtraBars.BarButtonItem italicItem;
        private DevExpress.XtraBars.BarButtonItem underlineItem;
        private DevExpress.XtraBars.BarButtonItem alignLeftItem;
        private DevExpress.XtraBars.BarButtonItem alignCenterItem;
        private DevExpress.XtraBars.BarButtonItem alignRightItem;
        private DevExpress.XtraBars.BarButtonGroup fontStyleGroup;
        private DevExpress.XtraBars.BarButtonGroup alignGroup;
        private DevExpress.XtraBars.BarButtonGroup bulletGroup;
        private DevExpress.XtraBars.BarSubItem fileSubItem;
        private DevExpress.XtraBars.BarSubItem pasteSubItem;
        private DevExpress.XtraBars.BarButtonItem pasteSpecialItem;
        private DevExpress.XtraBars.BarSubItem findSubItem;
        private DevExpress.XtraBars.BarLargeButtonItem largeUndoItem;
        private DevExpress.XtraBars.BarEditItem spacingEditItem;
        private DevExpress.XtraBars.BarButtonItem statusItem;
        private DevExpress.XtraBars.BarButtonItem statusImageItem;
        private DevExpress.XtraBars.BarStaticItem statusLabel;
        private DevExpress.XtraBars.BarEditItem fontSizeEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit fontSizeRepository;
        private DevExpress.XtraBars.BarEditItem fontNameEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox fontNameRepository;
        private DevExpress.XtraBars.BarEditItem fontColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit fontColorRepository;
        private DevExpress.XtraBars.Ribbon.RibbonPage homePage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fontGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup editGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup paragraphGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup findGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage startPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup clipboardGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup formatGroup;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar statusBar;
        private DevExpress.XtraBars.BarButtonItem pictureItem;
        private DevExpress.XtraBars.BarButtonItem openItem;
        private DevExpress.XtraBars.BarButtonItem backgroundItem;
        private DevExpress.XtraBars.PopupControlContainer popupContainer;
        private DevExpress.XtraBars.PopupMenu editPopupMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup drawingGroup;
        private DevExpress.XtraBars.BarButtonItem gotoItem;
        private DevExpress.XtraBars.BarButtonGroup spareButtonGroup;
        private DevExpress.XtraBars.BarButtonItem optionsItem;
        private DevExpress.XtraBars.BarButtonItem formatItem;
        private System.Windows.Forms.RichTextBox richTextBox;
    }
}
