namespace Norsalia.ManageOne.Office
{
	public partial class LinkmanForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
			this.previousButton = new DevExpress.XtraBars.BarButtonItem();
			this.nextButton = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1});
			this.barManager1.DockControls.Add(this.barDockControl1);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barButtonItem1, this.barButtonItem2, this.barButtonItem4, this.barButtonItem5, this.barButtonItem6,
			this.barButtonItem7, this.barButtonItem8, this.previousButton, this.nextButton, this.barSubItem1,
			this.barButtonItem10, this.barButtonItem9});
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
			new DevExpress.XtraBars.LinkPersistInfo(this.previousButton, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.nextButton),
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9)});
			this.barButtonItem1.Caption = "新建";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addButton_ItemClick);
			this.barButtonItem2.Caption = "编辑";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editButton_ItemClick);
			this.barButtonItem4.Caption = "删除";
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteButton_ItemClick);
			this.barButtonItem5.Caption = "查找";
			this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.findItem_ItemClick);
			this.barButtonItem6.Caption = "批量删除";
			this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDeleteButton_ItemClick);
			this.barButtonItem7.Caption = "提醒";
			this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.remindButton_ItemClick);
			this.barButtonItem8.Caption = "打印";
			this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printButton_ItemClick);
			this.previousButton.Caption = "上一个";
			this.previousButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.previousButton_ItemClick);
			this.nextButton.Caption = "下一个";
			this.nextButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.nextButton_ItemClick);
			this.barSubItem1.Caption = "分组";
			this.barButtonItem10.Caption = "刷新";
			this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshButton_ItemClick);
			this.barButtonItem9.Caption = "关闭";
			this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.closeButton_ItemClick);
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.MainView = this.layoutView1;
			this.gridControl1.Name = "gridControl1";
			// 
			// layoutView1
			// 
			this.layoutView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "姓名", FieldName = "Name", Visible = true },
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "职务", FieldName = "Job", Visible = true },
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "手机", FieldName = "Mobile", Visible = true },
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "电话", FieldName = "Phone", Visible = true },
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "E-mail", FieldName = "Email", Visible = true },
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "地址", FieldName = "Address", Visible = true },
			new DevExpress.XtraGrid.Columns.LayoutViewColumn { Caption = "备注", FieldName = "Mark", Visible = true }});
			this.layoutView1.CardExpanding += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.layoutView1_CardExpanding);
			// 
			// LinkmanForm
			// 
			this.ClientSize = new System.Drawing.Size(640, 460);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.barDockControl1);
			this.Name = "LinkmanForm";
			this.Text = "联系人";
			this.Load += new System.EventHandler(this.LinkmanForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LinkmanForm_FormClosed);
			this.barManager1.EndInit();
			ResumeFormLayout(this, false);
		}
	}
}
