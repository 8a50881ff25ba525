/*
 * Shows one customer: on load it fills the form and then sets which buttons work, and its grids
 * load that customer's contacts, contact records and orders by CustomerID with parameterized
 * queries. It reads the fields of the Customer row into the other page's editors. The buttons open
 * modal forms for a new order, contact or contact record tied to the same customer. When one of
 * those forms closes with OK, the load flags are cleared.
 */
using System.Web;
using Norsalia.ManageOne.Utils;
using System.Windows.Forms;
using Norsalia.ManageOne.CRM;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace Norsalia.ManageOne.CRM
{
    public partial class CustomerInfoForm : XtraForm
    {
        private void setSexComboBox(ImageComboBoxEdit e)
        {
            // Clearing first keeps repeated calls from piling up blank entries, so the list always
            // ends with just the one.
            e.Properties.Items.Clear();
            // ImageIndex -1 shows no image for this blank entry.
            e.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, -1));
            // Selecting index 0 only works because exactly one item was just added; an empty list
            // would leave nothing to select.
            e.SelectedIndex = 0;
        }

        private void CustomerInfoForm_Load(object sender, System.EventArgs e)
        {
            // RefreshState runs second, so its checks of the name box and CustomerID see whatever
            // RefreshData has just set.
            RefreshData();
            RefreshState();
        }

        // OK needs a name; the new order, contact and contact record buttons need a saved customer.
        private void RefreshState()
        {
            // Trim makes a name of only spaces count as empty, so "   " leaves OK disabled.
            simpleButton1.Enabled = _nameTextEdit.Text.Trim() != "";
            _ordersButton.Enabled = _contactsButton.Enabled = _activitiesButton.Enabled = CustomerID != 0;
        }

        private void regionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Several region combos share this handler; sender is the one that changed, and any
            // other control type would make the cast throw.
            FillChildComboBoxes((ImageComboBoxEdit)sender);
        }

        // Empties a region dropdown below the one that changed.
        private void ClearComboItems(ImageComboBoxEdit combo)
        {
            combo.Properties.Items.Clear();
        }

        // Widens the dropdown to its longest item.
        private void AdjustPopupWidth(ImageComboBoxEdit combo)
        {
            // Starting from the box's own width means the popup is never narrower than the box,
            // e.g. a 120-pixel box whose longest item measures 150 gets 174.
            int width = combo.Width;
            foreach (DevExpress.XtraEditors.Controls.ImageComboBoxItem item in combo.Properties.Items)
                width = System.Math.Max(width, TextRenderer.MeasureText(item.Description, combo.Font).Width + 24);
            // A height of 0 sets no minimum height, only a minimum width.
            combo.Properties.PopupFormMinSize = new System.Drawing.Size(width, 0);
        }

        private string PrepareLinkmanQuery(string filter)
        {
            // Callers pass a filter with a "?" placeholder, and its value goes to GetDataTable
            // separately.
            return "SELECT * FROM LinkmanInfo WHERE " + filter;
        }

        private string PrepareContactQuery(string filter)
        {
            return "SELECT * FROM SalesContact WHERE " + filter;
        }

        private string BuildOrderQuery(string filter)
        {
            return "SELECT * FROM " + TableName.Order + " WHERE " + filter;
        }

        // The customer's contacts and sales contact records.
        private void LoadContacts()
        {
            // The two tables name their customer column differently, Customer and CustomerID, but
            // both take the same CustomerID value.
            gridControl1.DataSource = AppObjects.AccessDB.GetDataTable(PrepareLinkmanQuery("Customer = ?"), "LinkmanInfo", CustomerID);
            gridControl2.DataSource = AppObjects.AccessDB.GetDataTable(PrepareContactQuery("CustomerID = ?"), "SalesContact", CustomerID);
        }

        private void LoadOrders()
        {
            _ordersGridControl.DataSource = AppObjects.AccessDB.GetDataTable(BuildOrderQuery("CustomerID = ?"), TableName.Order, CustomerID);
        }

        // The fields of the other page, as OK saves them.
        private void LoadProperties()
        {
            SqlRecord rec = new SqlRecord("Customer", CustomerID);
            tbName2.Text = rec["Name2"].ToString();
            tbName3.Text = rec["Name3"].ToString();
            tbAbbrev.Text = rec["Abbrev"].ToString();
            tbFInterest.Text = rec["Finterest"].ToString();
            tbPersonalCredit.Text = rec["PersonalCredit"].ToString();
            tbCompanyCredit.Text = rec["CompanyCredit"].ToString();
            tbTaxRateWaster.Text = rec["TaxRateWaster"].ToString();
            tbPhone.Text = rec["Phone"].ToString();
            tbProfitLevel.Text = rec["ProfitLevel"].ToString();
            tbDevelopeCost.Text = rec["DevelopeCost"].ToString();
            tbPassword.Text = rec["Passwd"].ToString();
            tbDuty.Text = rec["Duty"].ToString();
            tbDepartment.Text = rec["Department"].ToString();
            tbQQ.Text = rec["QQ"].ToString();
            tbHobby.Text = rec["Hobby"].ToString();
            Tools.SelectValue(comboCreditClass, rec["CreditClassName"].ToString());
            trackBuyLevel.Value = UiUtils.ObjectToInt(rec["BuyLevel"]);
            // A stored 1900-01-01 stands for no birthday, so it and any non-date value leave the
            // editor as it was.
            if (rec["Birthday"] is System.DateTime && (System.DateTime)rec["Birthday"] != new System.DateTime(1900, 1, 1))
                dateBirthday.DateTime = (System.DateTime)rec["Birthday"];
        }

        // A new order, contact or contact record of this customer; the pages load again on their next show.
        private void _ordersButton_Click(object sender, System.EventArgs e)
        {
            // The customer is set before the dialog opens, so the new order starts tied to this
            // customer.
            OrderInfoForm form = new OrderInfoForm();
            form.CustomerID = CustomerID;
            ShowNew(form);
        }

        private void _contactsButton_Click(object sender, System.EventArgs e)
        {
            Norsalia.ManageOne.Office.LinkmanInfoForm form = new Norsalia.ManageOne.Office.LinkmanInfoForm();
            form.CustomerID = CustomerID;
            ShowNew(form);
        }

        private void _activitiesButton_Click(object sender, System.EventArgs e)
        {
            CustomerContactInfoForm form = new CustomerContactInfoForm();
            form.CustomerID = CustomerID;
            ShowNew(form);
        }

        private void ShowNew(Form form)
        {
            // Only an OK result clears the flags; a cancel keeps the grids as they are.
            if (form.ShowDialog() == DialogResult.OK)
                statLoaded = contactsLoaded = ordersLoaded = false;
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            form.Dispose();
        }
    }
}
