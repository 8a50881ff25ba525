using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace Norsalia.ManageOne.CRM
{
    public partial class CustomerInfoForm
    {
        private ImageComboBoxEdit _customerTypeCombo;
        private ImageComboBoxEdit _activeCombo;
        private ImageComboBoxEdit _scaleCombo;
        private ImageComboBoxEdit _currencyCombo;
        private ImageComboBoxEdit comboCreditClass;
        private CalcEdit _custCreditLimitEdit;
        private CalcEdit _contractCountEdit;
        private DateEdit dateBirthday;
        private SimpleButton _ordersButton;
        private SimpleButton _contactsButton;
        private SimpleButton _activitiesButton;
        private LabelControl labelDevelopeCost;
        private LabelControl labelOrderCount;
        private LabelControl labelOrderAmount;
        private LabelControl labelContactCount;
        private TextEdit tbName2;
        private TextEdit tbName3;
        private TextEdit tbAbbrev;
        private TextEdit tbFInterest;
        private TextEdit tbPersonalCredit;
        private TextEdit tbCompanyCredit;
        private TextEdit tbTaxRateWaster;
        private TextEdit tbPhone;
        private TextEdit tbProfitLevel;
        private TextEdit tbDevelopeCost;
        private TextEdit tbPassword;
        private TextEdit tbDuty;
        private TextEdit tbDepartment;
        private TextEdit tbQQ;
        private TextEdit tbHobby;
        // The invoice, contract and supporter lists of GetInvoiceData, GetContractData and GetSupporterData.
        private GridControl invoiceGrid;
        private GridControl contractGrid;
        private GridControl supporterGrid;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.pageStat = new DevExpress.XtraTab.XtraTabPage();
            this.pageContacts = new DevExpress.XtraTab.XtraTabPage();
            this.pageOrders = new DevExpress.XtraTab.XtraTabPage();
            this.pageProp = new DevExpress.XtraTab.XtraTabPage();
            this._nameTextEdit = new TextEdit();
            this._customerNoTextEdit = new TextEdit();
            this._shortNameTextEdit = new TextEdit();
            this._customerKindCombo = new ImageComboBoxEdit();
            this._customerTypeCombo = new ImageComboBoxEdit();
            this._customerSourceCombo = new ImageComboBoxEdit();
            this._customerValueCombo = new ImageComboBoxEdit();
            this._customerLevelCombo = new ImageComboBoxEdit();
            this._branchCombo = new ImageComboBoxEdit();
            this._industryCombo = new ImageComboBoxEdit();
            this.comboBox_JURIDICALPERSON = new ImageComboBoxEdit();
            this.comboBox_ORGANIZATIONTYPE = new ImageComboBoxEdit();
            this._creditRatingCombo = new ImageComboBoxEdit();
            this._accessCombo = new ImageComboBoxEdit();
            this._statusCombo = new ImageComboBoxEdit();
            this._activeCombo = new ImageComboBoxEdit();
            this._scaleCombo = new ImageComboBoxEdit();
            this._currencyCombo = new ImageComboBoxEdit();
            this._countryTextEdit = new TextEdit();
            this._provinceTextEdit = new TextEdit();
            this._cityTextEdit = new TextEdit();
            this._addressTextEdit = new TextEdit();
            this._zipCodeTextEdit = new TextEdit();
            this._phoneTextEdit = new TextEdit();
            this._faxTextEdit = new TextEdit();
            this._emailTextEdit = new ButtonEdit();
            this._webTextEdit = new ButtonEdit();
            this._contactTextEdit = new TextEdit();
            this._mobileTextEdit = new TextEdit();
            this._vatNoTextEdit = new TextEdit();
            this._bankTextEdit = new TextEdit();
            this._accountTextEdit = new TextEdit();
            this._custCreditLimitEdit = new CalcEdit();
            this._contractCountEdit = new CalcEdit();
            this._lastOrderDateEdit = new DateEdit();
            this._valueTotalActualCurrencyEdit = new TextEdit();
            this._valueTotalLCurrencyEdit = new TextEdit();
            this._valueOrderTotalCurrencyEdit = new TextEdit();
            this._valueTotalLadiesCurrencyEdit = new TextEdit();
            this._managerTextEdit = new TextEdit();
            this._creatorTextEdit = new TextEdit();
            this._commentTextEdit = new MemoEdit();
            this.groupControl1 = new GroupControl();
            this._regionCombo = new ImageComboBoxEdit();
            this.imageComboBoxEdit10 = new ImageComboBoxEdit();
            this.imageComboBoxEdit11 = new ImageComboBoxEdit();
            this.imageComboBoxEdit12 = new ImageComboBoxEdit();
            this.imageComboBoxEdit13 = new ImageComboBoxEdit();
            this._ordersButton = new SimpleButton();
            this._contactsButton = new SimpleButton();
            this._activitiesButton = new SimpleButton();
            this.labelDevelopeCost = new LabelControl();
            this.labelOrderCount = new LabelControl();
            this.labelOrderAmount = new LabelControl();
            this.labelContactCount = new LabelControl();
            this.gridControl1 = new GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl2 = new GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._ordersGridControl = new GridControl();
            this._ordersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tbName2 = new TextEdit();
            this.tbName3 = new TextEdit();
            this.tbAbbrev = new TextEdit();
            this.tbFInterest = new TextEdit();
            this.tbPersonalCredit = new TextEdit();
            this.tbCompanyCredit = new TextEdit();
            this.tbTaxRateWaster = new TextEdit();
            this.tbPhone = new TextEdit();
            this.tbProfitLevel = new TextEdit();
            this.tbDevelopeCost = new TextEdit();
            this.tbPassword = new TextEdit();
            this.tbDuty = new TextEdit();
            this.tbDepartment = new TextEdit();
            this.tbQQ = new TextEdit();
            this.tbHobby = new TextEdit();
            this.comboCreditClass = new ImageComboBoxEdit();
            this.dateBirthday = new DateEdit();
            this.trackBuyLevel = new TrackBarControl();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1, this.pageStat, this.pageContacts, this.pageOrders, this.pageProp});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabFrozen);
            this.xtraTabPage1.Text = "基本资料";
            this.pageStat.Text = "统计";
            this.pageContacts.Text = "联系人和联系记录";
            this.pageOrders.Text = "订单";
            this.pageProp.Text = "其他资料";
            // 
            // xtraTabPage1
            // 
            TableLayoutPanel basic = UiUtils.FieldPanel(this.xtraTabPage1, 4);
            UiUtils.Field(basic, "客户名称", this._nameTextEdit, 180);
            UiUtils.Field(basic, "客户编号", this._customerNoTextEdit, 180);
            UiUtils.Field(basic, "简称", this._shortNameTextEdit, 180);
            UiUtils.Field(basic, "客户类别", this._customerKindCombo, 180);
            UiUtils.Field(basic, "客户类型", this._customerTypeCombo, 180);
            UiUtils.Field(basic, "客户来源", this._customerSourceCombo, 180);
            UiUtils.Field(basic, "客户价值", this._customerValueCombo, 180);
            UiUtils.Field(basic, "客户级别", this._customerLevelCombo, 180);
            UiUtils.Field(basic, "分支机构", this._branchCombo, 180);
            UiUtils.Field(basic, "行业", this._industryCombo, 180);
            UiUtils.Field(basic, "法人", this.comboBox_JURIDICALPERSON, 180);
            UiUtils.Field(basic, "组织类型", this.comboBox_ORGANIZATIONTYPE, 180);
            UiUtils.Field(basic, "信用等级", this._creditRatingCombo, 180);
            UiUtils.Field(basic, "共享", this._accessCombo, 180);
            UiUtils.Field(basic, "状态", this._statusCombo, 180);
            UiUtils.Field(basic, "活跃", this._activeCombo, 180);
            UiUtils.Field(basic, "规模", this._scaleCombo, 180);
            UiUtils.Field(basic, "币种", this._currencyCombo, 180);
            UiUtils.Field(basic, "国家", this._countryTextEdit, 180);
            UiUtils.Field(basic, "省份", this._provinceTextEdit, 180);
            UiUtils.Field(basic, "城市", this._cityTextEdit, 180);
            UiUtils.Field(basic, "地址", this._addressTextEdit, 180);
            UiUtils.Field(basic, "邮编", this._zipCodeTextEdit, 180);
            UiUtils.Field(basic, "电话", this._phoneTextEdit, 180);
            UiUtils.Field(basic, "传真", this._faxTextEdit, 180);
            UiUtils.Field(basic, "电子邮件", this._emailTextEdit, 180);
            UiUtils.Field(basic, "网址", this._webTextEdit, 180);
            UiUtils.Field(basic, "联系人", this._contactTextEdit, 180);
            UiUtils.Field(basic, "手机", this._mobileTextEdit, 180);
            UiUtils.Field(basic, "税号", this._vatNoTextEdit, 180);
            UiUtils.Field(basic, "开户银行", this._bankTextEdit, 180);
            UiUtils.Field(basic, "银行账号", this._accountTextEdit, 180);
            UiUtils.Field(basic, "信用额度", this._custCreditLimitEdit, 180);
            UiUtils.Field(basic, "合同数", this._contractCountEdit, 180);
            UiUtils.Field(basic, "最近订单", this._lastOrderDateEdit, 180);
            UiUtils.Field(basic, "业务总额", this._valueTotalActualCurrencyEdit, 180);
            UiUtils.Field(basic, "回款总额", this._valueTotalLCurrencyEdit, 180);
            UiUtils.Field(basic, "订单总额", this._valueOrderTotalCurrencyEdit, 180);
            UiUtils.Field(basic, "零星总额", this._valueTotalLadiesCurrencyEdit, 180);
            UiUtils.Field(basic, "客户经理", this._managerTextEdit, 180);
            UiUtils.Field(basic, "创建人", this._creatorTextEdit, 180);
            UiUtils.Field(basic, "备注", this._commentTextEdit, 180);
            basic.Controls.Add(this.groupControl1);
            basic.SetColumnSpan(this.groupControl1, 4);
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { this._ordersButton, this._contactsButton, this._activitiesButton });
            basic.Controls.Add(buttons);
            basic.SetColumnSpan(buttons, 4);
            this._nameTextEdit.Name = "_nameTextEdit";
            this._nameTextEdit.EditValueChanged += new System.EventHandler(this.OnEditChanged);
            this._customerKindCombo.SelectedIndexChanged += new System.EventHandler(this.mg_HandleImageComboBoxFill);
            this._emailTextEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this._emailTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit2_ButtonPressed);
            this._webTextEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this._webTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonPressed);
            this._commentTextEdit.Height = 60;
            this._ordersButton.Text = "新建订单";
            this._ordersButton.Click += new System.EventHandler(this._ordersButton_Click);
            this._contactsButton.Text = "新建联系人";
            this._contactsButton.Click += new System.EventHandler(this._contactsButton_Click);
            this._activitiesButton.Text = "新建联系记录";
            this._activitiesButton.Click += new System.EventHandler(this._activitiesButton_Click);
            // 
            // groupControl1: the region, each dropdown under the one before it
            // 
            this.groupControl1.Text = "地区";
            this.groupControl1.Size = new System.Drawing.Size(600, 50);
            ImageComboBoxEdit[] regions = { this._regionCombo, this.imageComboBoxEdit10, this.imageComboBoxEdit11, this.imageComboBoxEdit12, this.imageComboBoxEdit13 };
            for (int i = 0; i < regions.Length; i++)
            {
                regions[i].Tag = i + 1;
                regions[i].Location = new System.Drawing.Point(8 + 116 * i, 20);
                regions[i].Width = 110;
                regions[i].SelectedIndexChanged += new System.EventHandler(this.regionCombo_SelectedIndexChanged);
                regions[i].BeforePopup += new System.EventHandler(this.mg_imageComboBox_BeforePopup);
                this.groupControl1.Controls.Add(regions[i]);
            }
            // 
            // pageStat
            // 
            TableLayoutPanel stat = UiUtils.FieldPanel(this.pageStat, 4);
            UiUtils.Field(stat, "开发成本", this.labelDevelopeCost, 180);
            UiUtils.Field(stat, "订单数", this.labelOrderCount, 180);
            UiUtils.Field(stat, "订单金额", this.labelOrderAmount, 180);
            UiUtils.Field(stat, "联系记录数", this.labelContactCount, 180);
            // 
            // pageContacts: the contacts above, the sales contact records below
            // 
            this.gridControl1.Dock = DockStyle.Top;
            this.gridControl1.Height = 150;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MouseDoubleClick += new MouseEventHandler(this.OpenLinkman);
            this.gridControl2.Dock = DockStyle.Fill;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.MouseDoubleClick += new MouseEventHandler(this.OpenContact);
            this.pageContacts.Controls.Add(this.gridControl2);
            this.pageContacts.Controls.Add(this.gridControl1);
            // 
            // pageOrders
            // 
            this._ordersGridControl.Dock = DockStyle.Fill;
            this._ordersGridControl.MainView = this._ordersGridView;
            this._ordersGridControl.MouseDoubleClick += new MouseEventHandler(this.mg_customerPictureControl_Click);
            this.pageOrders.Controls.Add(this._ordersGridControl);
            // 
            // pageProp
            // 
            TableLayoutPanel prop = UiUtils.FieldPanel(this.pageProp, 4);
            UiUtils.Field(prop, "名称二", this.tbName2, 180);
            UiUtils.Field(prop, "名称三", this.tbName3, 180);
            UiUtils.Field(prop, "缩写", this.tbAbbrev, 180);
            UiUtils.Field(prop, "兴趣", this.tbFInterest, 180);
            UiUtils.Field(prop, "个人信用", this.tbPersonalCredit, 180);
            UiUtils.Field(prop, "公司信用", this.tbCompanyCredit, 180);
            UiUtils.Field(prop, "税率损耗", this.tbTaxRateWaster, 180);
            UiUtils.Field(prop, "办公电话", this.tbPhone, 180);
            UiUtils.Field(prop, "利润等级", this.tbProfitLevel, 180);
            UiUtils.Field(prop, "开发成本", this.tbDevelopeCost, 180);
            UiUtils.Field(prop, "密码", this.tbPassword, 180);
            UiUtils.Field(prop, "职务", this.tbDuty, 180);
            UiUtils.Field(prop, "部门", this.tbDepartment, 180);
            UiUtils.Field(prop, "QQ", this.tbQQ, 180);
            UiUtils.Field(prop, "爱好", this.tbHobby, 180);
            UiUtils.Field(prop, "信用类别", this.comboCreditClass, 180);
            UiUtils.Field(prop, "生日", this.dateBirthday, 180);
            UiUtils.Field(prop, "购买等级", this.trackBuyLevel, 180);
            // 
            // simpleButton1, simpleButton2
            // 
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            bottom.Controls.Add(this.simpleButton2);
            bottom.Controls.Add(this.simpleButton1);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = "确定";
            this.simpleButton1.Click += new System.EventHandler(this.btnClickOK);
            this.simpleButton2.DialogResult = DialogResult.Cancel;
            this.simpleButton2.Text = "取消";
            // 
            // CustomerInfoForm
            // 
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(bottom);
            this.Name = "CustomerInfoForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "客户资料";
            this.Load += new System.EventHandler(this.CustomerInfoForm_Load);
            this.ResumeLayout(false);
        }
    }
}
