using ManageOne.Runtime;

namespace Norsalia.ManageOne.Office
{
    public partial class LinkmanImportFilterForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.FilterControl filterControl;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private string filter;
        public System.Data.DataTable TableSchema;
        public LinkmanImportFilterForm()
        {
            Startup.InitRuntime();
            filter = "";
            InitializeComponent();
        }
        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }
        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            Filter = filterControl.FilterString;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void LinkmanImportFilterForm_Load(object sender, System.EventArgs e)
        {
            filterControl.SourceControl = TableSchema;
            filterControl.FilterString = Filter;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            filterControl = new DevExpress.XtraEditors.FilterControl();
            buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            buttonOK = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            filterControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            filterControl.Location = new System.Drawing.Point(12, 12);
            filterControl.Name = StringTable.Get(138066);
            filterControl.Size = new System.Drawing.Size(317, 160);
            filterControl.TabIndex = 0;
            filterControl.Text = StringTable.Get(138098);
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(254, 178);
            buttonCancel.Name = StringTable.Get(138130);
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = StringTable.Get(138152);
            buttonOK.Location = new System.Drawing.Point(173, 178);
            buttonOK.Name = StringTable.Get(138168);
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = StringTable.Get(138182);
            buttonOK.Click += new System.EventHandler(ButtonOK_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(340, 214);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Controls.Add(filterControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Get(138198);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringTable.Get(138248);
            Load += new System.EventHandler(LinkmanImportFilterForm_Load);
            ResumeLayout(false);
        }
    }
}
