/*
 * Edits one row of the Order table together with its child rows, which are the Order rows whose
 * ParentID equals this order's OrderID and which appear in the opgList grid. The constructor fills
 * the combo boxes and the unit lookup, and Load reads the stored row when OrderID is set. The add
 * and edit buttons open OrderProductInfoForm and then reload the grid through FillList, which also
 * recomputes the consumption total. Saving writes the order row first and then rewrites the child
 * rows from the grid's DataTable, and every close runs a cleanup delete.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Norsalia.Utils;
using Norsalia.ManageOne.CRM;
using System.Drawing.Printing;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Lassalle.Flow;
using Norsalia;

namespace Norsalia.ManageOne.CRM
{
    public partial class OrderInfoForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the caller before the form is shown; a nonzero value preselects that BillNO in
        /// billNOedt during Load.
        /// </summary>
        internal int tempID;
        #region 变量
        /// <summary>
        /// Zero means the order has not been saved yet; btnOK_Click replaces it with the new row's
        /// id after the first save.
        /// </summary>
        internal int OrderID = 0;
        // The customer the order belongs to.
        internal int CustomerID;
        #endregion
        public OrderInfoForm()
        {
            InitializeComponent();

            Tools.FillImageComboBoxList(useBest, "ILoveYou", "Tony");

            Tools.FillImageComboBoxList(isWork, "WalkingMan", "RunningRabbit");

            Tools.FillImageComboBoxList(PrintForm, "SkyHigh", "LoveYou");

            //初始化计量单位下拉框
            DataTable table = AppObjects.AccessDB.GetDataTable("DimensionType", "SortID,");
            // The lookup stores BillNO as its value but shows Name, so CarryType is saved as a
            // BillNO.
            billNOedt.Properties.DataSource = table;
            billNOedt.Properties.ValueMember = "BillNO";
            billNOedt.Properties.DisplayMember = "Name";

            // Column 0 is the BillNO column, so the popup shows only name, size and carry columns.
            billNOedt.Properties.Columns[0].Visible = false;
            billNOedt.Properties.NullText = "";
            // Selects the first DimensionType row so a unit is chosen by default; Load may replace
            // this selection.
            billNOedt.ItemIndex = 0;

            CarryDate.DateTime = DateTime.Now;
        }

        private void OrderInfoForm_Load(object sender, EventArgs e)
        {
            // Runs before the stored order is read, so for an existing order the CarryType set
            // below replaces this preselection.
            if (tempID != 0)
            {
                billNOedt.EditValue = tempID;
            }

            if (OrderID != 0)
            {
                SqlRecord orderRecord = new SqlRecord("Order", OrderID);
                orderRecord.FetchValue();
                CustomerID = UiUtils.ObjectToInt(orderRecord["CustomerID"]);
                height.Text = orderRecord["Height"].ToString();
                billNOedt.EditValue = (int)orderRecord["CarryType"];
                Tools.SelectValue(useBest, orderRecord["UseBest"].ToString());
                Tools.SelectValue(isWork, orderRecord["IsWork"].ToString());
                Tools.SelectValue(PrintForm, orderRecord["PrintForm"].ToString());
                width.Value = (decimal)orderRecord["Width"];
                CarryCost.Value = (decimal)orderRecord["CarryCost"];
                CarryDate.DateTime = (DateTime)orderRecord["CarryDate"];
                orderMemo.Text = orderRecord["OrderMemo"].ToString();
            }

            // When OrderID is 0 this lists the rows whose ParentID is 0.
            FillList();
        }

        //添加
        private void addBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OrderProductInfoForm itemForm = new OrderProductInfoForm();
            // The child form receives this order's id as its tempID, presumably as the parent of
            // the new line.
            itemForm.tempID = OrderID;
            if (itemForm.ShowDialog() == DialogResult.OK)
            {
                FillList();
            }
            itemForm.Dispose();
        }

        //删除
        private void deleteBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.SelectedRowsCount == 0)
            {
                return;
            }
            int[] unitrules = gridView1.GetSelectedRows();
            // One SqlRecord is reused for every selected row, and ChangeId retargets it before
            // each Delete.
            SqlRecord record = new SqlRecord("Order", 0);
            for (int i = 0; i < unitrules.Length; i++)
            {
                // Group rows have no OrderID cell, so they are skipped.
                if (gridView1.IsGroupRow(unitrules[i]))
                {
                    continue;
                }
                int ruleid = (int)gridView1.GetRowCellValue(unitrules[i], "OrderID");
                record.ChangeId(ruleid);
                record.Delete();
            }

            FillList();
        }

        //修改
        private void reviedBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.SelectedRowsCount == 0)
            {
                return;
            }
            int[] selectedRows = gridView1.GetSelectedRows();
            // Only the first selected row is edited, even when several rows are selected.
            int orderID = (int)gridView1.GetRowCellValue(selectedRows[0], "OrderID");
            OrderProductInfoForm itemForm = new OrderProductInfoForm();
            itemForm.tempID = OrderID;
            itemForm.OrderID = orderID;
            if (itemForm.ShowDialog() == DialogResult.OK)
            {
                FillList();
            }
            itemForm.Dispose();
        }

        private void height_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Uses the display name of the chosen unit, not its BillNO.
            string unitName = billNOedt.Properties.GetDisplayText(billNOedt.EditValue);
            if (string.IsNullOrEmpty(unitName))
            {
                Tools.ShowInfo("请先选择计量单位");
                return;
            }

            string spec = "";
            if (opgList.DataSource != null)
            {
                DataTable table = (DataTable)opgList.DataSource;
                if (table.Rows.Count > 0)
                {
                    spec = table.Rows[0]["Spec"].ToString();
                }
            }
            // Builds the text from the unit name and the first child row's Spec, for example "kg"
            // and "A4" give "kg A4", or "kg " when the grid is empty.
            height.Text = string.Format("{0} {1}", unitName, spec);
        }

        private void dropDownButton2_Click(object sender, EventArgs e)
        {
            // Clicking the main part of the split button does the same as the Add menu item.
            addBtn.PerformClick();
        }

        //绑定数据
        private void FillList()
        {
            DataTable table = AppObjects.AccessDB.GetDataTable("Order", "ParentID=" + OrderID);
            opgList.DataSource = table;
            // Delete is enabled only while the grid holds rows.
            deleteBtn.Enabled = gridView1.RowCount > 0;
            // The totals are derived from the list, so they must be recomputed after every reload.
            CalculateTotal();
        }

        private void CalculateTotal()
        {
            if (opgList.DataSource == null)
            {
                width.Value = 0;
                CarryCost.Value = 0;
                return;
            }

            DataTable table = (DataTable)opgList.DataSource;
            if (table.Rows.Count == 0)
            {
                width.Value = 0;
                CarryCost.Value = 0;
                return;
            }

            // Sums MCount over all rows and writes the same sum to both width and CarryCost, for
            // example 2.5 and 1.5 give 4.0 in each.
            decimal total = 0.0m;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                total = total + Convert.ToDecimal(row["MCount"]);
            }
            width.Value = total;
            CarryCost.Value = total;
        }

        private void OrderInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including after Save and Cancel.
            AppObjects.AccessDB.ExecuteNoQuery("delete from [Order] where ProductFormulaID=0 and ParentID=0");//删除复制产生的多余数据
        }

        private void opgList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                deleteBtn.PerformClick();
            }
        }

        private void opgList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            reviedBtn.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SqlRecord record = new SqlRecord("Order", OrderID);

            //保存
            record["Height"] = height.Text;
            if (billNOedt.EditValue == null || billNOedt.EditValue.ToString() == "")
            {
                record["CarryType"] = 0;
            }
            else
            {
                record["CarryType"] = billNOedt.EditValue;
            }
            record["Width"] = width.Value;
            record["CarryCost"] = CarryCost.Value;
            record["UseBest"] = useBest.EditValue;
            record["IsWork"] = isWork.EditValue;
            record["PrintForm"] = PrintForm.EditValue;
            record["CarryDate"] = CarryDate.DateTime;
            record["OrderMemo"] = orderMemo.Text;
            record["CustomerID"] = CustomerID;
            record.Save();

            // A new order takes the highest OrderID as its id, which assumes the row just saved
            // has the largest id.
            if (OrderID == 0)
            {
                OrderID = (int)AppObjects.AccessDB.GetMaxValue("Order", "OrderID");
            }
            else
            {
                // An existing order first loses all its stored child rows, which are then
                // recreated from the grid below.
                AppObjects.AccessDB.ExecuteNoQuery("delete from [Order] where ParentID=" + OrderID);
            }

            DataTable table = null;
            if (opgList.DataSource != null)
            {
                table = (DataTable)opgList.DataSource;
            }
            if (table != null && table.Rows.Count > 0)
            {
                // One record object is reused, and only ParentID and the four listed fields are
                // set for each row before Save.
                SqlRecord itemRecord = new SqlRecord("Order", 0);
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    itemRecord["ParentID"] = OrderID;
                    itemRecord["ProductDatumName"] = row["ProductDatumName"];
                    itemRecord["MCount"] = row["MCount"];
                    itemRecord["Unit"] = row["Unit"];
                    itemRecord["Spec"] = row["Spec"];
                    itemRecord.Save();
                }
                itemRecord.Dispose();
            }

            record.Dispose();
            // Setting OK lets the opening form know that the order was saved.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
