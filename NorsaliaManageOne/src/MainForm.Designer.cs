namespace Norsalia.ManageOne
{
	public partial class MainForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem31 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem33 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem34 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem35 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem36 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem37 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem38 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem39 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem40 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem41 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem42 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem43 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem44 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem45 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem46 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem47 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem48 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem49 = new DevExpress.XtraBars.BarButtonItem();
			this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.ribbonGalleryBarItem1 = new DevExpress.XtraBars.Ribbon.RibbonGalleryBarItem();
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPage4 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPage5 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.mdiForms = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.shutdownTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// ribbonControl
			// 
			this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.ribbonPage1, this.ribbonPage2, this.ribbonPage3, this.ribbonPage4, this.ribbonPage5});
			this.ribbonControl.Toolbar.ItemLinks.Add(this.barButtonItem49);
			this.ribbonControl.Toolbar.ItemLinks.Add(this.barEditItem1);
			this.ribbonControl.Toolbar.ItemLinks.Add(this.barSubItem2);
			this.ribbonControl.Toolbar.ItemLinks.Add(this.barButtonItem1);
			this.barButtonItem1.Caption = "搜索";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
			this.barButtonItem2.Caption = "欢迎页";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.welcomeItem_ItemClick);
			this.barButtonItem3.Caption = "记事本";
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.documentEditItem_ItemClick);
			this.barButtonItem4.Caption = "退出";
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exitItem_ItemClick);
			this.barButtonItem5.Caption = "文档";
			this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.documentItem_ItemClick);
			this.barButtonItem6.Caption = "打开";
			this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openTargetItem_ItemClick);
			this.barButtonItem7.Caption = "联系人";
			this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.linkmanButton_ItemClick);
			this.barButtonItem8.Caption = "新建联系人";
			this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newLinkmanItem_ItemClick);
			this.barButtonItem9.Caption = "vCard";
			this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.linkmanVcardItem_ItemClick);
			this.barButtonItem10.Caption = "MSN";
			this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.linkmanMsnItem_ItemClick);
			this.barButtonItem11.Caption = "导入联系人";
			this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.linkmanImportItem_ItemClick);
			this.barButtonItem12.Caption = "新邮件";
			this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mailSendItem_ItemClick);
			this.barButtonItem13.Caption = "发给联系人";
			this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newLinkmanMailItem_ItemClick);
			this.barButtonItem14.Caption = "发给邮件名单";
			this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newListMailItem_ItemClick);
			this.barButtonItem15.Caption = "反馈";
			this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.feedbackMailItem_ItemClick);
			this.barButtonItem16.Caption = "日程";
			this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.scheduleButton_ItemClick);
			this.barButtonItem17.Caption = "提醒";
			this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.schedulerRemindButton_ItemClick);
			this.barButtonItem18.Caption = "客户列表";
			this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.customerListButton_ItemClick);
			this.barButtonItem19.Caption = "新建客户";
			this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.customerInfoButton_ItemClick);
			this.barButtonItem20.Caption = "联系记录";
			this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.customerContactButton_ItemClick);
			this.barButtonItem21.Caption = "导入客户";
			this.barButtonItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.linkmanImportButton_ItemClick);
			this.barButtonItem22.Caption = "订单";
			this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.orderListButton_ItemClick);
			this.barButtonItem23.Caption = "产品";
			this.barButtonItem23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.productListButton_ItemClick);
			this.barButtonItem24.Caption = "客户统计";
			this.barButtonItem24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.customerReportButton_ItemClick);
			this.barButtonItem25.Caption = "销售统计";
			this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.salesReportButton_ItemClick);
			this.barButtonItem26.Caption = "收支列表";
			this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyListItem_ItemClick);
			this.barButtonItem27.Caption = "收入";
			this.barButtonItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyInButton_ItemClick);
			this.barButtonItem28.Caption = "支出";
			this.barButtonItem28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyOutButton_ItemClick);
			this.barButtonItem29.Caption = "收支类别";
			this.barButtonItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyTypeButton_ItemClick);
			this.barButtonItem30.Caption = "便捷统计";
			this.barButtonItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyReportItem_ItemClick);
			this.barButtonItem31.Caption = "理财工具";
			this.barButtonItem31.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moneyToolItem_ItemClick);
			this.barButtonItem32.Caption = "电子表格";
			this.barButtonItem32.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.spreadSheetItem_ItemClick);
			this.barButtonItem33.Caption = "简繁转换";
			this.barButtonItem33.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.gb2Big5Item_ItemClick);
			this.barButtonItem34.Caption = "文字加密";
			this.barButtonItem34.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.urlEncodeItem_ItemClick);
			this.barButtonItem35.Caption = "常用文字";
			this.barButtonItem35.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tipItem_ItemClick);
			this.barButtonItem36.Caption = "图表";
			this.barButtonItem36.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chartItem_ItemClick);
			this.barButtonItem37.Caption = "条形码";
			this.barButtonItem37.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBarCode_ItemClick);
			this.barButtonItem38.Caption = "地区";
			this.barButtonItem38.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.areaInfoItem_ItemClick);
			this.barButtonItem39.Caption = "选项";
			this.barButtonItem39.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.optionItem_ItemClick);
			this.barButtonItem40.Caption = "邮件设置";
			this.barButtonItem40.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.optionTabItem_ItemClick);
			this.barButtonItem41.Caption = "恢复默认设置";
			this.barButtonItem41.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetSettingsItem_ItemClick);
			this.barButtonItem42.Caption = "锁定";
			this.barButtonItem42.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lockItem_ItemClick);
			this.barButtonItem43.Caption = "定时关机";
			this.barButtonItem43.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.timerShutdownItem_ItemClick);
			this.barButtonItem44.Caption = "回收站";
			this.barButtonItem44.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.recycleItem_ItemClick);
			this.barButtonItem45.Caption = "网站";
			this.barButtonItem45.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.webLinkButton_ItemClick);
			this.barButtonItem46.Caption = "链接一";
			this.barButtonItem46.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.launchItem1_ItemClick);
			this.barButtonItem47.Caption = "链接二";
			this.barButtonItem47.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.launchItem2_ItemClick);
			this.barButtonItem48.Caption = "链接三";
			this.barButtonItem48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.launchItem3_ItemClick);
			this.barButtonItem49.Caption = "快速记事";
			this.barButtonItem49.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.shortcutItem_ItemClick);
			// 
			// barEditItem1 (the search box)
			// 
			this.barEditItem1.Edit = this.repositoryItemTextEdit1;
			this.barEditItem1.Width = 160;
			this.barEditItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchEditItem_ItemClick);
			this.barEditItem1.ShownEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchHint_ItemClick);
			this.barEditItem1.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.restoreSearchHint_ItemClick);
			this.repositoryItemTextEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEdit_KeyDown);
			this.barSubItem1.Caption = "皮肤";
			this.barSubItem1.Popup += new System.EventHandler(this.SkinMenu_Popup);
			this.barSubItem2.Caption = "搜索范围";
			this.ribbonGalleryBarItem1.Caption = "皮肤";
			this.ribbonGalleryBarItem1.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.SkinGallery_ItemClick);
			this.ribbonGalleryBarItem1.GalleryInitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.SkinGallery_InitDropDownGallery);
			// 
			// ribbonPage1
			// 
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.ribbonPageGroup1, this.ribbonPageGroup2, this.ribbonPageGroup3, this.ribbonPageGroup4 });
			this.ribbonPage1.Text = "办公";
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem5);
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
			this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem6);
			this.ribbonPageGroup1.Text = "文档";
			this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem7);
			this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem8);
			this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem9);
			this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem10);
			this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem11);
			this.ribbonPageGroup2.Text = "联系人";
			this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem12);
			this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem13);
			this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem14);
			this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem15);
			this.ribbonPageGroup3.Text = "邮件";
			this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem16);
			this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem17);
			this.ribbonPageGroup4.Text = "日程";
			// 
			// ribbonPage2
			// 
			this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.ribbonPageGroup5, this.ribbonPageGroup6, this.ribbonPageGroup7 });
			this.ribbonPage2.Text = "客户";
			this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem18);
			this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem19);
			this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem20);
			this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem21);
			this.ribbonPageGroup5.Text = "客户";
			this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem22);
			this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem23);
			this.ribbonPageGroup6.Text = "订单";
			this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem24);
			this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem25);
			this.ribbonPageGroup7.Text = "报表";
			// 
			// ribbonPage3
			// 
			this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.ribbonPageGroup8, this.ribbonPageGroup9 });
			this.ribbonPage3.Text = "财务";
			this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem26);
			this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem27);
			this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem28);
			this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem29);
			this.ribbonPageGroup8.Text = "收支";
			this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItem30);
			this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItem31);
			this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItem32);
			this.ribbonPageGroup9.Text = "统计";
			// 
			// ribbonPage4
			// 
			this.ribbonPage4.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.ribbonPageGroup10, this.ribbonPageGroup11 });
			this.ribbonPage4.Text = "工具";
			this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItem33);
			this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItem34);
			this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItem35);
			this.ribbonPageGroup10.Text = "文字";
			this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem36);
			this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem37);
			this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem38);
			this.ribbonPageGroup11.Text = "工具";
			// 
			// ribbonPage5
			// 
			this.ribbonPage5.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.ribbonPageGroup12, this.ribbonPageGroup13, this.ribbonPageGroup14, this.ribbonPageGroup15 });
			this.ribbonPage5.Text = "系统";
			this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem39);
			this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem40);
			this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem41);
			this.ribbonPageGroup12.Text = "设置";
			this.ribbonPageGroup13.ItemLinks.Add(this.ribbonGalleryBarItem1);
			this.ribbonPageGroup13.ItemLinks.Add(this.barSubItem1);
			this.ribbonPageGroup13.Text = "皮肤";
			this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItem42);
			this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItem43);
			this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItem44);
			this.ribbonPageGroup14.Text = "安全";
			this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItem2);
			this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItem45);
			this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItem46);
			this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItem47);
			this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItem48);
			this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItem4);
			this.ribbonPageGroup15.Text = "帮助";
			// 
			// mdiForms
			// 
			this.mdiForms.MdiParent = this;
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = this.Icon;
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.MainForm_SizeChanged);
			// 
			// timer (reminders)
			// 
			this.timer.Interval = 60000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// shutdownTimer
			// 
			this.shutdownTimer.Interval = 1000;
			this.shutdownTimer.Tick += new System.EventHandler(this.shutdownTimer_Tick);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.ribbonControl);
			this.IsMdiContainer = true;
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
