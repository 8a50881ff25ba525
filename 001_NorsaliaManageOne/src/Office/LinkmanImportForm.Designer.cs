namespace Norsalia.ManageOne.Office
{
    public partial class LinkmanImportForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl fileLabel;
        private DevExpress.XtraEditors.LabelControl sheetLabel;
        // The data file, its sheets, and the view, filter, mapping, import/stop and close buttons.
        private DevExpress.XtraEditors.ButtonEdit GSMYW1Z8SO;
        private DevExpress.XtraEditors.ComboBoxEdit zAtYDTxe6b;
        private DevExpress.XtraEditors.SimpleButton fSuY4lxgok;
        private DevExpress.XtraEditors.SimpleButton GxVYb7UFLX;
        private DevExpress.XtraEditors.SimpleButton HaiYGWa4G2;
        private DevExpress.XtraEditors.SimpleButton KfSYoFeoHi;
        private DevExpress.XtraEditors.SimpleButton B5iYsB5Yox;
        private DevExpress.XtraEditors.ProgressBarControl Yr7YjP8c8J;
        // The sheet's column names, its rows, the row filter, the columns the filter offers, the mapping, the import
        // and its thread, and the import type (the destination table).
        private string[] Y3QY6Bi5pZ;
        private System.Data.DataTable IR4YtaaOAM;
        private string NR1Ye3yBu9 = "";
        private System.Data.DataTable rMXY7Rx8ob;
        private System.Collections.Hashtable WHVYZNIIPt;
        private ImportTableClass wq0YgpcWS7;
        private System.Threading.Thread T4fYY6yeUM;
        private string QZsY9buFkF;

        public LinkmanImportForm()
        {
            InitializeComponent();
        }

        public string ImportType
        {
            get { return QZsY9buFkF; }
            set { QZsY9buFkF = value; }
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
            this.GSMYW1Z8SO = new DevExpress.XtraEditors.ButtonEdit();
            this.zAtYDTxe6b = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fSuY4lxgok = new DevExpress.XtraEditors.SimpleButton();
            this.GxVYb7UFLX = new DevExpress.XtraEditors.SimpleButton();
            this.HaiYGWa4G2 = new DevExpress.XtraEditors.SimpleButton();
            this.KfSYoFeoHi = new DevExpress.XtraEditors.SimpleButton();
            this.B5iYsB5Yox = new DevExpress.XtraEditors.SimpleButton();
            this.Yr7YjP8c8J = new DevExpress.XtraEditors.ProgressBarControl();
            this.SuspendLayout();
            this.fileLabel.Location = new System.Drawing.Point(12, 15);
            this.fileLabel.Text = "数据文件：";
            this.GSMYW1Z8SO.Location = new System.Drawing.Point(80, 12);
            this.GSMYW1Z8SO.Name = "GSMYW1Z8SO";
            this.GSMYW1Z8SO.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.GSMYW1Z8SO.Size = new System.Drawing.Size(320, 21);
            this.GSMYW1Z8SO.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FileEdit_ButtonClick);
            this.sheetLabel.Location = new System.Drawing.Point(12, 45);
            this.sheetLabel.Text = "工作表：";
            this.zAtYDTxe6b.Location = new System.Drawing.Point(80, 42);
            this.zAtYDTxe6b.Name = "zAtYDTxe6b";
            this.zAtYDTxe6b.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.zAtYDTxe6b.Size = new System.Drawing.Size(320, 21);
            this.zAtYDTxe6b.SelectedIndexChanged += new System.EventHandler(this.SheetCombo_SelectedIndexChanged);
            System.Windows.Forms.Control[] buttons = { this.fSuY4lxgok, this.GxVYb7UFLX, this.HaiYGWa4G2, this.KfSYoFeoHi, this.B5iYsB5Yox };
            string[] captions = { "预览", "筛选", "字段对应", "导入", "关闭" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new System.Drawing.Point(12 + 78 * i, 108);
                buttons[i].Size = new System.Drawing.Size(72, 25);
                buttons[i].Text = captions[i];
                buttons[i].Enabled = false;
            }
            this.fSuY4lxgok.Click += new System.EventHandler(this.sbtnView_Click);
            this.GxVYb7UFLX.Click += new System.EventHandler(this.sbtnFilter_Click);
            this.HaiYGWa4G2.Click += new System.EventHandler(this.MapFieldsButton_Click);
            this.KfSYoFeoHi.Name = "KfSYoFeoHi";
            this.KfSYoFeoHi.Click += new System.EventHandler(this.ImportButton_Click);
            this.B5iYsB5Yox.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.B5iYsB5Yox.Enabled = true;
            this.Yr7YjP8c8J.Location = new System.Drawing.Point(12, 74);
            this.Yr7YjP8c8J.Name = "Yr7YjP8c8J";
            this.Yr7YjP8c8J.Size = new System.Drawing.Size(388, 22);
            this.CancelButton = this.B5iYsB5Yox;
            this.ClientSize = new System.Drawing.Size(412, 146);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.fileLabel, this.GSMYW1Z8SO, this.sheetLabel, this.zAtYDTxe6b, this.Yr7YjP8c8J });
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
