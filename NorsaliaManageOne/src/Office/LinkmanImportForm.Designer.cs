namespace Norsalia.ManageOne.Office
{
    public partial class LinkmanImportForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl fileLabel;
        private DevExpress.XtraEditors.LabelControl sheetLabel;
        // The data file, its sheets, and the view, filter, mapping, import/stop and close buttons.
        private DevExpress.XtraEditors.ButtonEdit fileEdit;
        private DevExpress.XtraEditors.ComboBoxEdit sheetCombo;
        private DevExpress.XtraEditors.SimpleButton viewButton;
        private DevExpress.XtraEditors.SimpleButton filterButton;
        private DevExpress.XtraEditors.SimpleButton mapFieldsButton;
        private DevExpress.XtraEditors.SimpleButton importButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        // The sheet's column names, its rows, the row filter, the columns the filter offers, the mapping, the import
        // and its thread, and the import type (the destination table).
        private string[] fileColumns;
        private System.Data.DataTable sheetTable;
        private string rowFilter = "";
        private System.Data.DataTable filterSchema;
        private System.Collections.Hashtable mapFields;
        private ImportTableClass importer;
        private System.Threading.Thread importThread;
        private string importType;

        public LinkmanImportForm()
        {
            InitializeComponent();
        }

        public string ImportType
        {
            get { return importType; }
            set { importType = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fileLabel = new DevExpress.XtraEditors.LabelControl();
            this.sheetLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.sheetCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.viewButton = new DevExpress.XtraEditors.SimpleButton();
            this.filterButton = new DevExpress.XtraEditors.SimpleButton();
            this.mapFieldsButton = new DevExpress.XtraEditors.SimpleButton();
            this.importButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.SuspendLayout();
            this.fileLabel.Location = new System.Drawing.Point(12, 15);
            this.fileLabel.Text = "数据文件：";
            this.fileEdit.Location = new System.Drawing.Point(80, 12);
            this.fileEdit.Name = "fileEdit";
            this.fileEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.fileEdit.Size = new System.Drawing.Size(320, 21);
            this.fileEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FileEdit_ButtonClick);
            this.sheetLabel.Location = new System.Drawing.Point(12, 45);
            this.sheetLabel.Text = "工作表：";
            this.sheetCombo.Location = new System.Drawing.Point(80, 42);
            this.sheetCombo.Name = "sheetCombo";
            this.sheetCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.sheetCombo.Size = new System.Drawing.Size(320, 21);
            this.sheetCombo.SelectedIndexChanged += new System.EventHandler(this.SheetCombo_SelectedIndexChanged);
            System.Windows.Forms.Control[] buttons = { this.viewButton, this.filterButton, this.mapFieldsButton, this.importButton, this.closeButton };
            string[] captions = { "预览", "筛选", "字段对应", "导入", "关闭" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new System.Drawing.Point(12 + 78 * i, 108);
                buttons[i].Size = new System.Drawing.Size(72, 25);
                buttons[i].Text = captions[i];
                buttons[i].Enabled = false;
            }
            this.viewButton.Click += new System.EventHandler(this.sbtnView_Click);
            this.filterButton.Click += new System.EventHandler(this.sbtnFilter_Click);
            this.mapFieldsButton.Click += new System.EventHandler(this.MapFieldsButton_Click);
            this.importButton.Name = "importButton";
            this.importButton.Click += new System.EventHandler(this.ImportButton_Click);
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Enabled = true;
            this.progressBar.Location = new System.Drawing.Point(12, 74);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(388, 22);
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(412, 146);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.fileLabel, this.fileEdit, this.sheetLabel, this.sheetCombo, this.progressBar });
            this.Controls.AddRange(buttons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入联系人";
            this.ResumeLayout(false);
        }
    }
}
