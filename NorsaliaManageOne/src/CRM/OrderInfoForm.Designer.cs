namespace Norsalia.ManageOne.CRM
{
    partial class OrderInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.reviedBtn = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBtn = new DevExpress.XtraBars.BarButtonItem();
            this.addBtn = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.height = new DevExpress.XtraEditors.ButtonEdit();
            this.width = new DevExpress.XtraEditors.CalcEdit();
            this.CarryDate = new DevExpress.XtraEditors.DateEdit();
            this.dropDownButton2 = new DevExpress.XtraEditors.DropDownButton();
            this.colProductDatumName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpec = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.opgList = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.useBest = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.isWork = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.PrintForm = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.CarryCost = new DevExpress.XtraEditors.CalcEdit();
            this.xl_Name = new DevExpress.XtraEditors.LabelControl();
            this.xl_isWork = new DevExpress.XtraEditors.LabelControl();
            this.xl_Spec = new DevExpress.XtraEditors.LabelControl();
            this.xl_Unit = new DevExpress.XtraEditors.LabelControl();
            this.xl_CarryDate = new DevExpress.XtraEditors.LabelControl();
            this.xl_colCount = new DevExpress.XtraEditors.LabelControl();
            this.xl_useBest = new DevExpress.XtraEditors.LabelControl();
            this.xl_Price = new DevExpress.XtraEditors.LabelControl();
            this.xl_PrintForm = new DevExpress.XtraEditors.LabelControl();
            this.billNOedt = new DevExpress.XtraEditors.LookUpEdit();
            this.orderMemo = new DevExpress.XtraEditors.MemoEdit();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.billNOedt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.width.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opgList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useBest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isWork.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.height.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addBtn,
            this.deleteBtn,
            this.reviedBtn});
            this.barManager1.MaxItemId = 3;
            // 
            // reviedBtn
            // 
            this.reviedBtn.Caption = "修改";
            this.reviedBtn.Id = 2;
            this.reviedBtn.Name = "reviedBtn";
            this.reviedBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reviedBtn_ItemClick);
            // 
            // deleteBtn
            // 
            this.deleteBtn.Caption = "删除";
            this.deleteBtn.Id = 1;
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBtn_ItemClick);
            // 
            // addBtn
            // 
            this.addBtn.Caption = "添加";
            this.addBtn.Id = 0;
            this.addBtn.Name = "addBtn";
            this.addBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addBtn_ItemClick);
            // 
            // height
            // 
            this.height.Location = new System.Drawing.Point(93, 9);
            this.height.Name = "height";
            this.height.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "")});
            this.height.Size = new System.Drawing.Size(357, 20);
            this.height.TabIndex = 13;
            this.height.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.height_ButtonClick);
            // 
            // width
            // 
            this.width.Location = new System.Drawing.Point(93, 195);
            this.width.Name = "width";
            this.width.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.width.Size = new System.Drawing.Size(100, 20);
            this.width.TabIndex = 5;
            // 
            // CarryDate
            // 
            this.CarryDate.EditValue = null;
            this.CarryDate.Location = new System.Drawing.Point(268, 247);
            this.CarryDate.Name = "CarryDate";
            this.CarryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CarryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.CarryDate.Size = new System.Drawing.Size(100, 20);
            this.CarryDate.TabIndex = 9;
            // 
            // dropDownButton2
            // 
            this.dropDownButton2.DropDownControl = this.popupMenu1;
            this.dropDownButton2.Location = new System.Drawing.Point(5, 61);
            this.dropDownButton2.Name = "dropDownButton2";
            this.dropDownButton2.Size = new System.Drawing.Size(82, 23);
            this.dropDownButton2.TabIndex = 11;
            this.dropDownButton2.Text = "存为材料";
            this.dropDownButton2.Click += new System.EventHandler(this.dropDownButton2_Click);
            // 
            // colProductDatumName
            // 
            this.colProductDatumName.Caption = "名称";
            this.colProductDatumName.FieldName = "ProductDatumName";
            this.colProductDatumName.Name = "colProductDatumName";
            // 
            // colSpec
            // 
            this.colSpec.Caption = "规格";
            this.colSpec.FieldName = "Spec";
            this.colSpec.Name = "colSpec";
            this.colSpec.Visible = true;
            this.colSpec.VisibleIndex = 0;
            // 
            // colMCount
            // 
            this.colMCount.Caption = "消耗量";
            this.colMCount.FieldName = "MCount";
            this.colMCount.Name = "colMCount";
            this.colMCount.Visible = true;
            this.colMCount.VisibleIndex = 1;
            // 
            // colArea
            // 
            this.colArea.Caption = "单位";
            this.colArea.FieldName = "Unit";
            this.colArea.Name = "colArea";
            this.colArea.Visible = true;
            this.colArea.VisibleIndex = 2;
            // 
            // opgList
            // 
            this.opgList.EmbeddedNavigator.Name = "";
            this.opgList.Location = new System.Drawing.Point(93, 61);
            this.opgList.MainView = this.gridView1;
            this.opgList.Name = "opgList";
            this.opgList.Size = new System.Drawing.Size(357, 128);
            this.opgList.TabIndex = 6;
            this.opgList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.opgList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.opgList_MouseDoubleClick);
            this.opgList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.opgList_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProductDatumName,
            this.colSpec,
            this.colMCount,
            this.colArea});
            this.gridView1.GridControl = this.opgList;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // useBest
            // 
            this.useBest.Location = new System.Drawing.Point(93, 221);
            this.useBest.Name = "useBest";
            this.useBest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.useBest.Size = new System.Drawing.Size(100, 20);
            this.useBest.TabIndex = 7;
            // 
            // isWork
            // 
            this.isWork.Location = new System.Drawing.Point(268, 221);
            this.isWork.Name = "isWork";
            this.isWork.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.isWork.Size = new System.Drawing.Size(100, 20);
            this.isWork.TabIndex = 8;
            // 
            // PrintForm
            // 
            this.PrintForm.Location = new System.Drawing.Point(93, 247);
            this.PrintForm.Name = "PrintForm";
            this.PrintForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PrintForm.Size = new System.Drawing.Size(100, 20);
            this.PrintForm.TabIndex = 7;
            // 
            // CarryCost
            // 
            this.CarryCost.Location = new System.Drawing.Point(268, 195);
            this.CarryCost.Name = "CarryCost";
            this.CarryCost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CarryCost.Size = new System.Drawing.Size(100, 20);
            this.CarryCost.TabIndex = 5;
            // 
            // xl_Name
            // 
            this.xl_Name.Location = new System.Drawing.Point(12, 12);
            this.xl_Name.Name = "xl_Name";
            this.xl_Name.Size = new System.Drawing.Size(24, 13);
            this.xl_Name.TabIndex = 0;
            this.xl_Name.Text = "名称";
            // 
            // xl_isWork
            // 
            this.xl_isWork.Location = new System.Drawing.Point(214, 224);
            this.xl_isWork.Name = "xl_isWork";
            this.xl_isWork.Size = new System.Drawing.Size(48, 13);
            this.xl_isWork.TabIndex = 0;
            this.xl_isWork.Text = "计价";
            // 
            // xl_Spec
            // 
            this.xl_Spec.Location = new System.Drawing.Point(12, 38);
            this.xl_Spec.Name = "xl_Spec";
            this.xl_Spec.Size = new System.Drawing.Size(24, 13);
            this.xl_Spec.TabIndex = 0;
            this.xl_Spec.Text = "描述";
            // 
            // xl_Unit
            // 
            this.xl_Unit.Location = new System.Drawing.Point(12, 275);
            this.xl_Unit.Name = "xl_Unit";
            this.xl_Unit.Size = new System.Drawing.Size(24, 13);
            this.xl_Unit.TabIndex = 0;
            this.xl_Unit.Text = "备注";
            // 
            // xl_CarryDate
            // 
            this.xl_CarryDate.Location = new System.Drawing.Point(214, 250);
            this.xl_CarryDate.Name = "xl_CarryDate";
            this.xl_CarryDate.Size = new System.Drawing.Size(48, 13);
            this.xl_CarryDate.TabIndex = 0;
            this.xl_CarryDate.Text = "吨位数:";
            // 
            // xl_colCount
            // 
            this.xl_colCount.Location = new System.Drawing.Point(12, 198);
            this.xl_colCount.Name = "xl_colCount";
            this.xl_colCount.Size = new System.Drawing.Size(48, 13);
            this.xl_colCount.TabIndex = 0;
            this.xl_colCount.Text = "消耗量:";
            // 
            // xl_useBest
            // 
            this.xl_useBest.Location = new System.Drawing.Point(12, 224);
            this.xl_useBest.Name = "xl_useBest";
            this.xl_useBest.Size = new System.Drawing.Size(48, 13);
            this.xl_useBest.TabIndex = 0;
            this.xl_useBest.Text = "使用范围";
            // 
            // xl_Price
            // 
            this.xl_Price.Location = new System.Drawing.Point(214, 198);
            this.xl_Price.Name = "xl_Price";
            this.xl_Price.Size = new System.Drawing.Size(48, 13);
            this.xl_Price.TabIndex = 0;
            this.xl_Price.Text = "计量单位";
            // 
            // xl_PrintForm
            // 
            this.xl_PrintForm.Location = new System.Drawing.Point(12, 250);
            this.xl_PrintForm.Name = "xl_PrintForm";
            this.xl_PrintForm.Size = new System.Drawing.Size(48, 13);
            this.xl_PrintForm.TabIndex = 0;
            this.xl_PrintForm.Text = "顺逆纹向";
            // 
            // billNOedt
            // 
            this.billNOedt.Location = new System.Drawing.Point(93, 35);
            this.billNOedt.Name = "billNOedt";
            this.billNOedt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billNOedt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BillNO", "编码", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "名称", 60),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Width", "高", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Height", "长", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Carry", "进位", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.billNOedt.Properties.NullText = "";
            this.billNOedt.Properties.PopupWidth = 400;
            this.billNOedt.Size = new System.Drawing.Size(236, 20);
            this.billNOedt.TabIndex = 4;
            // 
            // orderMemo
            // 
            this.orderMemo.Location = new System.Drawing.Point(93, 273);
            this.orderMemo.Name = "orderMemo";
            this.orderMemo.Size = new System.Drawing.Size(357, 68);
            this.orderMemo.TabIndex = 10;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.reviedBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBtn)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(294, 347);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "保存(&S)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Location = new System.Drawing.Point(375, 347);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 12;
            this.simpleButton1.Text = "取消";
            // 
            // OrderInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton1;
            this.ClientSize = new System.Drawing.Size(462, 378);
            this.Controls.Add(this.height);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dropDownButton2);
            this.Controls.Add(this.orderMemo);
            this.Controls.Add(this.CarryDate);
            this.Controls.Add(this.isWork);
            this.Controls.Add(this.PrintForm);
            this.Controls.Add(this.useBest);
            this.Controls.Add(this.opgList);
            this.Controls.Add(this.CarryCost);
            this.Controls.Add(this.width);
            this.Controls.Add(this.billNOedt);
            this.Controls.Add(this.xl_isWork);
            this.Controls.Add(this.xl_CarryDate);
            this.Controls.Add(this.xl_Price);
            this.Controls.Add(this.xl_colCount);
            this.Controls.Add(this.xl_Unit);
            this.Controls.Add(this.xl_PrintForm);
            this.Controls.Add(this.xl_useBest);
            this.Controls.Add(this.xl_Spec);
            this.Controls.Add(this.xl_Name);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "原辅材料属性";
            this.Load += new System.EventHandler(this.OrderInfoForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OrderInfoForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.billNOedt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.width.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opgList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useBest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isWork.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.height.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraBars.BarButtonItem reviedBtn;
        private DevExpress.XtraBars.BarButtonItem deleteBtn;
        private DevExpress.XtraBars.BarButtonItem addBtn;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.ButtonEdit height;
        private DevExpress.XtraEditors.CalcEdit width;
        private DevExpress.XtraEditors.DateEdit CarryDate;
        private DevExpress.XtraEditors.DropDownButton dropDownButton2;
        private DevExpress.XtraGrid.Columns.GridColumn colProductDatumName;
        private DevExpress.XtraGrid.Columns.GridColumn colSpec;
        private DevExpress.XtraGrid.Columns.GridColumn colMCount;
        private DevExpress.XtraGrid.Columns.GridColumn colArea;
        private DevExpress.XtraGrid.GridControl opgList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.ImageComboBoxEdit useBest;
        private DevExpress.XtraEditors.ImageComboBoxEdit isWork;
        private DevExpress.XtraEditors.ImageComboBoxEdit PrintForm;
        private DevExpress.XtraEditors.CalcEdit CarryCost;
        private DevExpress.XtraEditors.LabelControl xl_Name;
        private DevExpress.XtraEditors.LabelControl xl_isWork;
        private DevExpress.XtraEditors.LabelControl xl_Spec;
        private DevExpress.XtraEditors.LabelControl xl_Unit;
        private DevExpress.XtraEditors.LabelControl xl_CarryDate;
        private DevExpress.XtraEditors.LabelControl xl_colCount;
        private DevExpress.XtraEditors.LabelControl xl_useBest;
        private DevExpress.XtraEditors.LabelControl xl_Price;
        private DevExpress.XtraEditors.LabelControl xl_PrintForm;
        private DevExpress.XtraEditors.LookUpEdit billNOedt;
        private DevExpress.XtraEditors.MemoEdit orderMemo;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}
