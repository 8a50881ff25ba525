namespace Norsalia.ManageOne.Office
{
	public partial class DocumentMainForm
	{
		private DevExpress.XtraBars.BarButtonItem DocNewButton;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.TypeAddButton = new DevExpress.XtraBars.BarButtonItem();
			this.TypeDelButton = new DevExpress.XtraBars.BarButtonItem();
			this.DocMenu = new DevExpress.XtraBars.BarSubItem();
			this.DocNewButton = new DevExpress.XtraBars.BarButtonItem();
			this.DocAddButton = new DevExpress.XtraBars.BarButtonItem();
			this.DocOpenButton = new DevExpress.XtraBars.BarButtonItem();
			this.DocDelButton = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.imageList2 = new DevExpress.Utils.ImageCollection(this.components);
			this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
			this.LeftMngGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.QueryTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.QueryButton = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			System.Windows.Forms.Panel queryPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.TypeAddButton,
			this.TypeDelButton,
			this.DocMenu,
			this.DocNewButton,
			this.DocAddButton,
			this.DocOpenButton,
			this.DocDelButton});
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.TypeAddButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.TypeDelButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.DocMenu, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.DocOpenButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.DocDelButton)});
			// 
			// TypeAddButton
			// 
			this.TypeAddButton.Caption = "新建类别";
			this.TypeAddButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TypeAddButton_ItemClick);
			// 
			// TypeDelButton
			// 
			this.TypeDelButton.Caption = "删除类别";
			this.TypeDelButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LeftNavMenu_ItemClick);
			// 
			// DocMenu
			// 
			this.DocMenu.Caption = "新建文档";
			this.DocMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.DocNewButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.DocAddButton)});
			// 
			// DocNewButton
			// 
			this.DocNewButton.Caption = "编辑文档";
			this.DocNewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DocNewButton_ItemClick);
			// 
			// DocAddButton
			// 
			this.DocAddButton.Caption = "添加链接文件";
			this.DocAddButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DocAddButton_ItemClick);
			// 
			// DocOpenButton
			// 
			this.DocOpenButton.Caption = "打开文档";
			this.DocOpenButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DocOpenButton_ItemClick);
			// 
			// DocDelButton
			// 
			this.DocDelButton.Caption = "删除文档";
			this.DocDelButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DocDelButton_ItemClick);
			// 
			// navBarControl1
			// 
			this.navBarControl1.ActiveGroup = this.LeftMngGroup;
			this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
			this.LeftMngGroup});
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.Width = 160;
			// 
			// LeftMngGroup
			// 
			this.LeftMngGroup.Caption = "文档类别";
			this.LeftMngGroup.Expanded = true;
			this.LeftMngGroup.Name = "LeftMngGroup";
			// 
			// splitterControl1
			// 
			this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.splitterControl1.Name = "splitterControl1";
			// 
			// queryPanel
			// 
			queryPanel.Controls.Add(this.labelControl1);
			queryPanel.Controls.Add(this.QueryTextEdit);
			queryPanel.Controls.Add(this.QueryButton);
			queryPanel.Controls.Add(this.labelControl2);
			queryPanel.Controls.Add(this.imageComboBoxEdit1);
			queryPanel.Dock = System.Windows.Forms.DockStyle.Top;
			queryPanel.Height = 34;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(8, 10);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Text = "文档名称：";
			// 
			// QueryTextEdit
			// 
			this.QueryTextEdit.Location = new System.Drawing.Point(80, 6);
			this.QueryTextEdit.Name = "QueryTextEdit";
			this.QueryTextEdit.Size = new System.Drawing.Size(160, 21);
			// 
			// QueryButton
			// 
			this.QueryButton.Location = new System.Drawing.Point(246, 5);
			this.QueryButton.Name = "QueryButton";
			this.QueryButton.Size = new System.Drawing.Size(60, 24);
			this.QueryButton.Text = "查询";
			this.QueryButton.Click += new System.EventHandler(this.QueryButton_Click);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(320, 10);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Text = "类别：";
			// 
			// imageComboBoxEdit1
			// 
			this.imageComboBoxEdit1.Location = new System.Drawing.Point(364, 6);
			this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
			this.imageComboBoxEdit1.Properties.SmallImages = this.imageList2;
			this.imageComboBoxEdit1.Size = new System.Drawing.Size(140, 21);
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			// 
			// DocumentMainForm
			// 
			this.ClientSize = new System.Drawing.Size(760, 500);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(queryPanel);
			this.Controls.Add(this.splitterControl1);
			this.Controls.Add(this.navBarControl1);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "DocumentMainForm";
			this.Text = "文档管理";
			this.barManager1.EndInit();
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
