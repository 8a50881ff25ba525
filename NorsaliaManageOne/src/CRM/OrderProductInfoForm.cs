/*
 * Edits one product line of an order and saves it through SqlRecord into the Order table, with
 * ParentID pointing at the order. The caller sets tempID and OrderID before showing the dialog. On
 * Load the editors are filled from the stored line unless OrderID is 0. Picking a product copies
 * that product's unit and spec, and OK saves every field and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.CRM
{
    /// <summary>
    /// 订单的一行：产品、数量、单位和规格，保存为 [Order] 中 ParentID 为订单的一条记录
    /// </summary>
    public class OrderProductInfoForm : XtraForm
    {
        // The order the line belongs to, and the line itself (0 for a new line).
        internal int tempID;
        internal int OrderID;
        private LookUpEdit productLookUp;
        private CalcEdit countEdit;
        private TextEdit unitEdit;
        private TextEdit specEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public OrderProductInfoForm()
        {
            InitializeComponent();
            // The Product table is sorted by ProductName, and the product name is both the stored
            // value and the text shown.
            productLookUp.Properties.DataSource = AppObjects.AccessDB.GetDataTable("Product", "ProductName");
            productLookUp.Properties.ValueMember = "ProductName";
            productLookUp.Properties.DisplayMember = "ProductName";
        }

        private void OrderProductInfoForm_Load(object sender, EventArgs e)
        {
            if (OrderID == 0)
                return;
            SqlRecord line = new SqlRecord("Order", OrderID);
            productLookUp.EditValue = line["ProductDatumName"].ToString();
            countEdit.Value = Convert.ToDecimal(line["MCount"] is DBNull ? 0 : line["MCount"]);
            // Unit and spec are set after the product, so the stored values replace those that the
            // product change copied in.
            unitEdit.Text = line["Unit"].ToString();
            specEdit.Text = line["Spec"].ToString();
        }

        // A product picked from the list brings its unit and specification.
        private void productLookUp_EditValueChanged(object sender, EventArgs e)
        {
            // If several products share the name, the unit and spec of the last match win; with no
            // match the fields are left as they are.
            foreach (DataRow product in ((DataTable)productLookUp.Properties.DataSource).Select())
                if (product["ProductName"].ToString() == Convert.ToString(productLookUp.EditValue))
                {
                    unitEdit.Text = product["Unit"].ToString();
                    specEdit.Text = product["Spec"].ToString();
                }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Convert.ToString gives an empty string for a null EditValue, so both no selection
            // and an empty value stop here.
            if (Convert.ToString(productLookUp.EditValue) == "")
            {
                Tools.ShowError("请选择产品！");
                return;
            }
            // When OrderID is 0, SqlRecord inserts a new line; otherwise it updates the line with
            // that key.
            SqlRecord line = new SqlRecord("Order", OrderID);
            line["ParentID"] = tempID;
            line["ProductDatumName"] = productLookUp.EditValue;
            line["MCount"] = countEdit.Value;
            line["Unit"] = unitEdit.Text;
            line["Spec"] = specEdit.Text;
            line.Save();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.productLookUp = new LookUpEdit();
            this.countEdit = new CalcEdit();
            this.unitEdit = new TextEdit();
            this.specEdit = new TextEdit();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            string[] captions = { "产品", "数量", "单位", "规格" };
            Control[] editors = { this.productLookUp, this.countEdit, this.unitEdit, this.specEdit };
            for (int i = 0; i < editors.Length; i++)
            {
                this.Controls.Add(new LabelControl { Text = captions[i], Location = new System.Drawing.Point(12, 15 + 28 * i) });
                editors[i].Location = new System.Drawing.Point(70, 12 + 28 * i);
                editors[i].Size = new System.Drawing.Size(220, 21);
                this.Controls.Add(editors[i]);
            }
            this.productLookUp.Name = "productLookUp";
            this.productLookUp.EditValueChanged += new EventHandler(this.productLookUp_EditValueChanged);
            this.countEdit.Name = "countEdit";
            this.okButton.Location = new System.Drawing.Point(134, 128);
            this.okButton.Name = "okButton";
            this.okButton.Text = "确定";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(215, 128);
            this.cancelButton.Text = "取消";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(304, 164);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "订单产品";
            this.Load += new EventHandler(this.OrderProductInfoForm_Load);
            this.ResumeLayout(false);
        }
    }
}
