using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;

using Norsalia.Utils;
using Norsalia.ManageOne.Utils;

namespace Norsalia.ManageOne.Utils
{
	public partial class ChartWizardForm : DevExpress.XtraEditors.XtraForm
	{

		#region 构造绘制函数

        /// <summary>
        /// Builds the four wizard pages; only the welcome page starts visible, the other pages and
        /// the data-page Next button start hidden or disabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartWizardForm));
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageWelcome = new DevExpress.XtraTab.XtraTabPage();
            this.btnWelcomeNext = new DevExpress.XtraEditors.SimpleButton();
            this.lblWelcomeTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblWelcomeHint = new DevExpress.XtraEditors.LabelControl();
            this.lblWelcomeDescription = new DevExpress.XtraEditors.LabelControl();
            this.picWelcome = new System.Windows.Forms.PictureBox();
            this.pageData = new DevExpress.XtraTab.XtraTabPage();
            this.btnDataNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnDataPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.panelData = new DevExpress.XtraEditors.PanelControl();
            this.titleTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.lblDataSource = new DevExpress.XtraEditors.LabelControl();
            this.dataFileEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.btnOption = new DevExpress.XtraEditors.SimpleButton();
            this.columnComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblOption = new DevExpress.XtraEditors.LabelControl();
            this.lblDataDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblDataHeader = new DevExpress.XtraEditors.LabelControl();
            this.picData = new System.Windows.Forms.PictureBox();
            this.pageType = new DevExpress.XtraTab.XtraTabPage();
            this.paletteListBox = new DevExpress.XtraEditors.ImageListBoxControl();
            this.paletteImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnTypeNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnTypePrevious = new DevExpress.XtraEditors.SimpleButton();
            this.lblTypeDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblTypeHeader = new DevExpress.XtraEditors.LabelControl();
            this.picType = new System.Windows.Forms.PictureBox();
            this.chartTypeListBox = new DevExpress.XtraEditors.ImageListBoxControl();
            this.chartTypeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.pagePreview = new DevExpress.XtraTab.XtraTabPage();
            this.groupOptions = new DevExpress.XtraEditors.GroupControl();
            this.asPercentCheck = new DevExpress.XtraEditors.CheckEdit();
            this.showLegendCheck = new DevExpress.XtraEditors.CheckEdit();
            this.showTitleCheck = new DevExpress.XtraEditors.CheckEdit();
            this.showLabelCheck = new DevExpress.XtraEditors.CheckEdit();
            this.btnPreviewNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreviewPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.lblPreviewDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblPreviewHeader = new DevExpress.XtraEditors.LabelControl();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWelcome)).BeginInit();
            this.pageData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelData)).BeginInit();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picData)).BeginInit();
            this.pageType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paletteListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTypeListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTypeImages)).BeginInit();
            this.pagePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptions)).BeginInit();
            this.groupOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.asPercentCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showLegendCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showTitleCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showLabelCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(14, 13);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageWelcome;
            this.tabControl.Size = new System.Drawing.Size(625, 410);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageWelcome,
            this.pageData,
            this.pageType,
            this.pagePreview});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // pageWelcome
            // 
            this.pageWelcome.Controls.Add(this.btnWelcomeNext);
            this.pageWelcome.Controls.Add(this.lblWelcomeTitle);
            this.pageWelcome.Controls.Add(this.lblWelcomeHint);
            this.pageWelcome.Controls.Add(this.lblWelcomeDescription);
            this.pageWelcome.Controls.Add(this.picWelcome);
            this.pageWelcome.Name = "pageWelcome";
            this.pageWelcome.Size = new System.Drawing.Size(619, 381);
            this.pageWelcome.Text = "欢迎";
            // 
            // btnWelcomeNext
            // 
            this.btnWelcomeNext.Location = new System.Drawing.Point(524, 349);
            this.btnWelcomeNext.Name = "btnWelcomeNext";
            this.btnWelcomeNext.Size = new System.Drawing.Size(87, 25);
            this.btnWelcomeNext.TabIndex = 3;
            this.btnWelcomeNext.Text = "下一步";
            this.btnWelcomeNext.Click += new System.EventHandler(this.btnWelcomeNext_Click);
            // 
            // lblWelcomeTitle
            // 
            this.lblWelcomeTitle.Appearance.Font = new System.Drawing.Font("宋体", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcomeTitle.Location = new System.Drawing.Point(231, 23);
            this.lblWelcomeTitle.Name = "lblWelcomeTitle";
            this.lblWelcomeTitle.Size = new System.Drawing.Size(210, 25);
            this.lblWelcomeTitle.TabIndex = 0;
            this.lblWelcomeTitle.Text = "图表向导";
            // 
            // lblWelcomeHint
            // 
            this.lblWelcomeHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblWelcomeHint.Location = new System.Drawing.Point(231, 295);
            this.lblWelcomeHint.Name = "lblWelcomeHint";
            this.lblWelcomeHint.Size = new System.Drawing.Size(156, 14);
            this.lblWelcomeHint.TabIndex = 2;
            this.lblWelcomeHint.Text = "单击“下一步”继续。";
            // 
            // lblWelcomeDescription
            // 
            this.lblWelcomeDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblWelcomeDescription.Location = new System.Drawing.Point(231, 83);
            this.lblWelcomeDescription.Name = "lblWelcomeDescription";
            this.lblWelcomeDescription.Size = new System.Drawing.Size(288, 28);
            this.lblWelcomeDescription.TabIndex = 1;
            this.lblWelcomeDescription.Text = "本向导将帮助您创建图表。";
            // 
            // picWelcome
            // 
            this.picWelcome.Image = com.norsalia.Properties.Resources.c1;
            this.picWelcome.Location = new System.Drawing.Point(3, 3);
            this.picWelcome.Name = "picWelcome";
            this.picWelcome.Size = new System.Drawing.Size(204, 370);
            this.picWelcome.TabIndex = 0;
            this.picWelcome.TabStop = false;
            // 
            // pageData
            // 
            this.pageData.Controls.Add(this.btnDataNext);
            this.pageData.Controls.Add(this.btnDataPrevious);
            this.pageData.Controls.Add(this.panelData);
            this.pageData.Controls.Add(this.lblDataDescription);
            this.pageData.Controls.Add(this.lblDataHeader);
            this.pageData.Controls.Add(this.picData);
            this.pageData.Name = "pageData";
            this.pageData.PageVisible = false;
            this.pageData.Size = new System.Drawing.Size(619, 381);
            this.pageData.Text = "参数设置";
            // 
            // btnDataNext
            // 
            this.btnDataNext.Enabled = false;
            this.btnDataNext.Location = new System.Drawing.Point(524, 349);
            this.btnDataNext.Name = "btnDataNext";
            this.btnDataNext.Size = new System.Drawing.Size(87, 25);
            this.btnDataNext.TabIndex = 4;
            this.btnDataNext.Text = "下一步";
            this.btnDataNext.Click += new System.EventHandler(this.btnDataNext_Click);
            // 
            // btnDataPrevious
            // 
            this.btnDataPrevious.Location = new System.Drawing.Point(429, 349);
            this.btnDataPrevious.Name = "btnDataPrevious";
            this.btnDataPrevious.Size = new System.Drawing.Size(87, 25);
            this.btnDataPrevious.TabIndex = 3;
            this.btnDataPrevious.Text = "上一步";
            this.btnDataPrevious.Click += new System.EventHandler(this.btnDataPrevious_Click);
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.titleTextEdit);
            this.panelData.Controls.Add(this.lblDataSource);
            this.panelData.Controls.Add(this.dataFileEdit);
            this.panelData.Controls.Add(this.btnOption);
            this.panelData.Controls.Add(this.columnComboBox);
            this.panelData.Controls.Add(this.lblTitle);
            this.panelData.Controls.Add(this.lblOption);
            this.panelData.Location = new System.Drawing.Point(17, 84);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(582, 207);
            this.panelData.TabIndex = 2;
            // 
            // titleTextEdit
            // 
            this.titleTextEdit.Location = new System.Drawing.Point(17, 137);
            this.titleTextEdit.Name = "titleTextEdit";
            this.titleTextEdit.Size = new System.Drawing.Size(299, 20);
            this.titleTextEdit.TabIndex = 6;
            // 
            // lblDataSource
            // 
            this.lblDataSource.Location = new System.Drawing.Point(17, 19);
            this.lblDataSource.Name = "lblDataSource";
            this.lblDataSource.Size = new System.Drawing.Size(198, 14);
            this.lblDataSource.TabIndex = 0;
            this.lblDataSource.Text = "数据源：";
            // 
            // dataFileEdit
            // 
            this.dataFileEdit.EditValue = "";
            this.dataFileEdit.Location = new System.Drawing.Point(17, 40);
            this.dataFileEdit.Name = "dataFileEdit";
            this.dataFileEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dataFileEdit.Size = new System.Drawing.Size(444, 20);
            this.dataFileEdit.TabIndex = 1;
            this.dataFileEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dataFileEdit_ButtonClick);
            // 
            // btnOption
            // 
            this.btnOption.Enabled = false;
            this.btnOption.Location = new System.Drawing.Point(224, 87);
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(92, 25);
            this.btnOption.TabIndex = 4;
            this.btnOption.Text = "颜色设置";
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // columnComboBox
            // 
            this.columnComboBox.Location = new System.Drawing.Point(17, 88);
            this.columnComboBox.Name = "columnComboBox";
            this.columnComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.columnComboBox.Properties.Sorted = true;
            this.columnComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.columnComboBox.Size = new System.Drawing.Size(199, 20);
            this.columnComboBox.TabIndex = 3;
            this.columnComboBox.SelectedIndexChanged += new System.EventHandler(this.DataBaseTypeChange);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(17, 116);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(121, 14);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "标题：";
            // 
            // lblOption
            // 
            this.lblOption.Location = new System.Drawing.Point(17, 68);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(123, 14);
            this.lblOption.TabIndex = 2;
            this.lblOption.Text = "数据字段：";
            // 
            // lblDataDescription
            // 
            this.lblDataDescription.Appearance.Font = new System.Drawing.Font("宋体", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataDescription.Location = new System.Drawing.Point(80, 37);
            this.lblDataDescription.Name = "lblDataDescription";
            this.lblDataDescription.Size = new System.Drawing.Size(178, 13);
            this.lblDataDescription.TabIndex = 1;
            this.lblDataDescription.Text = "设置图表的数据源和标题。";
            // 
            // lblDataHeader
            // 
            this.lblDataHeader.Appearance.Font = new System.Drawing.Font("宋体", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataHeader.Location = new System.Drawing.Point(80, 16);
            this.lblDataHeader.Name = "lblDataHeader";
            this.lblDataHeader.Size = new System.Drawing.Size(52, 13);
            this.lblDataHeader.TabIndex = 0;
            this.lblDataHeader.Text = "参数设置";
            // 
            // picData
            // 
            this.picData.Image = com.norsalia.Properties.Resources.c2;
            this.picData.Location = new System.Drawing.Point(17, 16);
            this.picData.Name = "picData";
            this.picData.Size = new System.Drawing.Size(61, 56);
            this.picData.TabIndex = 16;
            this.picData.TabStop = false;
            // 
            // pageType
            // 
            this.pageType.Controls.Add(this.paletteListBox);
            this.pageType.Controls.Add(this.btnTypeNext);
            this.pageType.Controls.Add(this.btnTypePrevious);
            this.pageType.Controls.Add(this.lblTypeDescription);
            this.pageType.Controls.Add(this.lblTypeHeader);
            this.pageType.Controls.Add(this.picType);
            this.pageType.Controls.Add(this.chartTypeListBox);
            this.pageType.Name = "pageType";
            this.pageType.PageVisible = false;
            this.pageType.Size = new System.Drawing.Size(619, 381);
            this.pageType.Text = "图表样式";
            // 
            // paletteListBox
            // 
            this.paletteListBox.ImageList = this.paletteImages;
            this.paletteListBox.Location = new System.Drawing.Point(241, 74);
            this.paletteListBox.Name = "paletteListBox";
            this.paletteListBox.Size = new System.Drawing.Size(370, 258);
            this.paletteListBox.TabIndex = 1;
            // 
            // paletteImages
            // 
            this.paletteImages.ImageSize = new System.Drawing.Size(136, 14);
            this.paletteImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("paletteImages.ImageStream")));
            this.paletteImages.Images.SetKeyName(0, "subType0");
            this.paletteImages.Images.SetKeyName(1, "subType1");
            this.paletteImages.Images.SetKeyName(2, "subType2");
            this.paletteImages.Images.SetKeyName(3, "subType3");
            this.paletteImages.Images.SetKeyName(4, "subType4");
            this.paletteImages.Images.SetKeyName(5, "subType5");
            this.paletteImages.Images.SetKeyName(6, "subType6");
            this.paletteImages.Images.SetKeyName(7, "subType7");
            this.paletteImages.Images.SetKeyName(8, "subType8");
            this.paletteImages.Images.SetKeyName(9, "subType9");
            this.paletteImages.Images.SetKeyName(10, "subType10");
            this.paletteImages.Images.SetKeyName(11, "subType11");
            this.paletteImages.Images.SetKeyName(12, "subType12");
            this.paletteImages.Images.SetKeyName(13, "subType13");
            this.paletteImages.Images.SetKeyName(14, "subType14");
            this.paletteImages.Images.SetKeyName(15, "subType15");
            this.paletteImages.Images.SetKeyName(16, "subType16");
            this.paletteImages.Images.SetKeyName(17, "subType17");
            this.paletteImages.Images.SetKeyName(18, "subType18");
            this.paletteImages.Images.SetKeyName(19, "subType19");
            this.paletteImages.Images.SetKeyName(20, "subType20");
            this.paletteImages.Images.SetKeyName(21, "subType21");
            this.paletteImages.Images.SetKeyName(22, "subType22");
            this.paletteImages.Images.SetKeyName(23, "subType23");
            this.paletteImages.Images.SetKeyName(24, "subType24");
            this.paletteImages.Images.SetKeyName(25, "subType25");
            this.paletteImages.Images.SetKeyName(26, "subType26");
            this.paletteImages.Images.SetKeyName(27, "subType27");
            this.paletteImages.Images.SetKeyName(28, "subType28");
            this.paletteImages.Images.SetKeyName(29, "subType29");
            // 
            // btnTypeNext
            // 
            this.btnTypeNext.Location = new System.Drawing.Point(524, 349);
            this.btnTypeNext.Name = "btnTypeNext";
            this.btnTypeNext.Size = new System.Drawing.Size(87, 25);
            this.btnTypeNext.TabIndex = 5;
            this.btnTypeNext.Text = "下一步";
            this.btnTypeNext.Click += new System.EventHandler(this.btnTypeNext_Click);
            // 
            // btnTypePrevious
            // 
            this.btnTypePrevious.Location = new System.Drawing.Point(429, 349);
            this.btnTypePrevious.Name = "btnTypePrevious";
            this.btnTypePrevious.Size = new System.Drawing.Size(87, 25);
            this.btnTypePrevious.TabIndex = 4;
            this.btnTypePrevious.Text = "上一步";
            this.btnTypePrevious.Click += new System.EventHandler(this.btnTypePrevious_Click);
            // 
            // lblTypeDescription
            // 
            this.lblTypeDescription.Appearance.Font = new System.Drawing.Font("宋体", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeDescription.Location = new System.Drawing.Point(80, 37);
            this.lblTypeDescription.Name = "lblTypeDescription";
            this.lblTypeDescription.Size = new System.Drawing.Size(192, 13);
            this.lblTypeDescription.TabIndex = 1;
            this.lblTypeDescription.Text = "选择图表类型和子类型。";
            // 
            // lblTypeHeader
            // 
            this.lblTypeHeader.Appearance.Font = new System.Drawing.Font("宋体", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeHeader.Location = new System.Drawing.Point(80, 16);
            this.lblTypeHeader.Name = "lblTypeHeader";
            this.lblTypeHeader.Size = new System.Drawing.Size(52, 13);
            this.lblTypeHeader.TabIndex = 0;
            this.lblTypeHeader.Text = "图表样式";
            // 
            // picType
            // 
            this.picType.Image = com.norsalia.Properties.Resources.c3;
            this.picType.Location = new System.Drawing.Point(17, 5);
            this.picType.Name = "picType";
            this.picType.Size = new System.Drawing.Size(56, 52);
            this.picType.TabIndex = 18;
            this.picType.TabStop = false;
            // 
            // chartTypeListBox
            // 
            this.chartTypeListBox.Appearance.Options.UseTextOptions = true;
            this.chartTypeListBox.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.chartTypeListBox.ImageList = this.chartTypeImages;
            this.chartTypeListBox.Location = new System.Drawing.Point(17, 74);
            this.chartTypeListBox.Name = "chartTypeListBox";
            this.chartTypeListBox.Size = new System.Drawing.Size(217, 258);
            this.chartTypeListBox.TabIndex = 2;
            // 
            // chartTypeImages
            // 
            this.chartTypeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.chartTypeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("chartTypeImages.ImageStream")));
            this.chartTypeImages.Images.SetKeyName(0, "chartType0");
            this.chartTypeImages.Images.SetKeyName(1, "chartType1");
            this.chartTypeImages.Images.SetKeyName(2, "chartType2");
            this.chartTypeImages.Images.SetKeyName(3, "chartType3");
            this.chartTypeImages.Images.SetKeyName(4, "chartType4");
            this.chartTypeImages.Images.SetKeyName(5, "chartType5");
            this.chartTypeImages.Images.SetKeyName(6, "chartType6");
            this.chartTypeImages.Images.SetKeyName(7, "chartType7");
            this.chartTypeImages.Images.SetKeyName(8, "chartType8");
            this.chartTypeImages.Images.SetKeyName(9, "chartType9");
            this.chartTypeImages.Images.SetKeyName(10, "chartType10");
            this.chartTypeImages.Images.SetKeyName(11, "chartType11");
            this.chartTypeImages.Images.SetKeyName(12, "chartType12");
            this.chartTypeImages.Images.SetKeyName(13, "chartType13");
            // 
            // pagePreview
            // 
            this.pagePreview.Controls.Add(this.groupOptions);
            this.pagePreview.Controls.Add(this.btnPreviewNext);
            this.pagePreview.Controls.Add(this.btnPreviewPrevious);
            this.pagePreview.Controls.Add(this.lblPreviewDescription);
            this.pagePreview.Controls.Add(this.lblPreviewHeader);
            this.pagePreview.Controls.Add(this.picPreview);
            this.pagePreview.Controls.Add(this.chartControl);
            this.pagePreview.Name = "pagePreview";
            this.pagePreview.PageVisible = false;
            this.pagePreview.Size = new System.Drawing.Size(619, 381);
            this.pagePreview.Text = "图表预览";
            // 
            // groupOptions
            // 
            this.groupOptions.Controls.Add(this.asPercentCheck);
            this.groupOptions.Controls.Add(this.showLegendCheck);
            this.groupOptions.Controls.Add(this.showTitleCheck);
            this.groupOptions.Controls.Add(this.showLabelCheck);
            this.groupOptions.Location = new System.Drawing.Point(17, 74);
            this.groupOptions.Name = "groupOptions";
            this.groupOptions.Size = new System.Drawing.Size(124, 256);
            this.groupOptions.TabIndex = 3;
            this.groupOptions.Text = "选项";
            // 
            // asPercentCheck
            // 
            this.asPercentCheck.EditValue = true;
            this.asPercentCheck.Location = new System.Drawing.Point(6, 106);
            this.asPercentCheck.Name = "asPercentCheck";
            this.asPercentCheck.Properties.Caption = "显示百分比";
            this.asPercentCheck.Size = new System.Drawing.Size(107, 19);
            this.asPercentCheck.TabIndex = 3;
            this.asPercentCheck.Visible = false;
            this.asPercentCheck.CheckedChanged += new System.EventHandler(this.ChartTypeTest);
            // 
            // showLegendCheck
            // 
            this.showLegendCheck.Location = new System.Drawing.Point(6, 25);
            this.showLegendCheck.Name = "showLegendCheck";
            this.showLegendCheck.Properties.Caption = "显示图例";
            this.showLegendCheck.Size = new System.Drawing.Size(107, 19);
            this.showLegendCheck.TabIndex = 0;
            this.showLegendCheck.CheckedChanged += new System.EventHandler(this.showLegendCheck_CheckedChanged);
            // 
            // showTitleCheck
            // 
            this.showTitleCheck.EditValue = true;
            this.showTitleCheck.Location = new System.Drawing.Point(6, 79);
            this.showTitleCheck.Name = "showTitleCheck";
            this.showTitleCheck.Properties.Caption = "显示标题";
            this.showTitleCheck.Size = new System.Drawing.Size(87, 19);
            this.showTitleCheck.TabIndex = 2;
            this.showTitleCheck.CheckedChanged += new System.EventHandler(this.showTitleCheck_CheckedChanged);
            // 
            // showLabelCheck
            // 
            this.showLabelCheck.Location = new System.Drawing.Point(6, 52);
            this.showLabelCheck.Name = "showLabelCheck";
            this.showLabelCheck.Properties.Caption = "显示标签";
            this.showLabelCheck.Size = new System.Drawing.Size(87, 19);
            this.showLabelCheck.TabIndex = 1;
            this.showLabelCheck.CheckedChanged += new System.EventHandler(this.showLabelCheck_CheckedChanged);
            // 
            // btnPreviewNext
            // 
            this.btnPreviewNext.Location = new System.Drawing.Point(524, 349);
            this.btnPreviewNext.Name = "btnPreviewNext";
            this.btnPreviewNext.Size = new System.Drawing.Size(87, 25);
            this.btnPreviewNext.TabIndex = 0;
            this.btnPreviewNext.Text = "完成";
            this.btnPreviewNext.Click += new System.EventHandler(this.btnPreviewNext_Click);
            // 
            // btnPreviewPrevious
            // 
            this.btnPreviewPrevious.Location = new System.Drawing.Point(429, 349);
            this.btnPreviewPrevious.Name = "btnPreviewPrevious";
            this.btnPreviewPrevious.Size = new System.Drawing.Size(87, 25);
            this.btnPreviewPrevious.TabIndex = 5;
            this.btnPreviewPrevious.Text = "上一步";
            this.btnPreviewPrevious.Click += new System.EventHandler(this.btnPreviewPrevious_Click);
            // 
            // lblPreviewDescription
            // 
            this.lblPreviewDescription.Appearance.Font = new System.Drawing.Font("宋体", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviewDescription.Location = new System.Drawing.Point(80, 37);
            this.lblPreviewDescription.Name = "lblPreviewDescription";
            this.lblPreviewDescription.Size = new System.Drawing.Size(336, 13);
            this.lblPreviewDescription.TabIndex = 1;
            this.lblPreviewDescription.Text = "设置图表的显示选项。";
            // 
            // lblPreviewHeader
            // 
            this.lblPreviewHeader.Appearance.Font = new System.Drawing.Font("宋体", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviewHeader.Location = new System.Drawing.Point(80, 16);
            this.lblPreviewHeader.Name = "lblPreviewHeader";
            this.lblPreviewHeader.Size = new System.Drawing.Size(52, 13);
            this.lblPreviewHeader.TabIndex = 0;
            this.lblPreviewHeader.Text = "图表预览";
            // 
            // picPreview
            // 
            this.picPreview.Image = com.norsalia.Properties.Resources.c4;
            this.picPreview.Location = new System.Drawing.Point(17, 16);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(56, 52);
            this.picPreview.TabIndex = 21;
            this.picPreview.TabStop = false;
            // 
            // chartControl
            // 
            this.chartControl.CacheToMemory = true;
            this.chartControl.Location = new System.Drawing.Point(148, 74);
            this.chartControl.Name = "chartControl";
            this.chartControl.PaletteName = "Default";
            this.chartControl.RuntimeHitTesting = true;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesLabel1.LineVisible = true;
            this.chartControl.SeriesTemplate.Label = sideBySideBarSeriesLabel1;
            this.chartControl.SeriesTemplate.LegendText = "";
            this.chartControl.Size = new System.Drawing.Size(463, 256);
            this.chartControl.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(552, 429);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(457, 430);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ChartWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 466);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图表向导";
            this.Load += new System.EventHandler(this.ChartWizardForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageWelcome.ResumeLayout(false);
            this.pageWelcome.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWelcome)).EndInit();
            this.pageData.ResumeLayout(false);
            this.pageData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelData)).EndInit();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFileEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picData)).EndInit();
            this.pageType.ResumeLayout(false);
            this.pageType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paletteListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paletteImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTypeListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTypeImages)).EndInit();
            this.pagePreview.ResumeLayout(false);
            this.pagePreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptions)).EndInit();
            this.groupOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.asPercentCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showLegendCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showTitleCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showLabelCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion

		private DevExpress.XtraTab.XtraTabPage pageWelcome;
		private DevExpress.XtraTab.XtraTabPage pageData;
		private DevExpress.XtraTab.XtraTabPage pageType;
		private DevExpress.XtraTab.XtraTabPage pagePreview;
		private DevExpress.XtraEditors.SimpleButton btnWelcomeNext;
		private DevExpress.XtraEditors.SimpleButton btnDataNext;
		private DevExpress.XtraEditors.SimpleButton btnDataPrevious;
		private DevExpress.XtraEditors.SimpleButton btnOption;
		private DevExpress.XtraEditors.SimpleButton btnTypeNext;
		private DevExpress.XtraEditors.SimpleButton btnTypePrevious;
		private DevExpress.XtraEditors.SimpleButton btnPreviewNext;
		private DevExpress.XtraEditors.SimpleButton btnPreviewPrevious;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.LabelControl lblWelcomeTitle;
		private DevExpress.XtraEditors.LabelControl lblWelcomeHint;
		private DevExpress.XtraEditors.LabelControl lblWelcomeDescription;
		private DevExpress.XtraEditors.LabelControl lblDataSource;
		private DevExpress.XtraEditors.LabelControl lblTitle;
		private DevExpress.XtraEditors.LabelControl lblOption;
		private DevExpress.XtraEditors.LabelControl lblDataDescription;
		private DevExpress.XtraEditors.LabelControl lblDataHeader;
		private DevExpress.XtraEditors.LabelControl lblTypeDescription;
		private DevExpress.XtraEditors.LabelControl lblTypeHeader;
		private DevExpress.XtraEditors.LabelControl lblPreviewDescription;
		private DevExpress.XtraEditors.LabelControl lblPreviewHeader;
		private DevExpress.XtraEditors.PanelControl panelData;
		private DevExpress.XtraEditors.GroupControl groupOptions;
		private System.Windows.Forms.PictureBox picWelcome;
		private System.Windows.Forms.PictureBox picData;
		private System.Windows.Forms.PictureBox picType;
		private System.Windows.Forms.PictureBox picPreview;
	}
}
