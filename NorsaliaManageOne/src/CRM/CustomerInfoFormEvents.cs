/*
 * Handles the customer form's events and loads its editors. A left click opens the focused order
 * in a modal dialog; after OK, only that order's grid row is reloaded. The customer type combo is
 * filled from one of two lookup tables, picked by the kind combo. Each image combo's popup is
 * resized just before it opens. RefreshData reads the customer row named by CustomerID into the
 * editors, or resets every editor and disables the related-record buttons when CustomerID is 0.
 */
using System;
using System.Data;
using Norsalia.ManageOne;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.CRM
{
	public partial class CustomerInfoForm : XtraForm
	{
		/// <summary>
		/// Acts only on a left click, and only when GetFocusedRowID returns an ID other than 0; 0
		/// is treated as no order selected.
		/// </summary>
		private void mg_customerPictureControl_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
				return;

			int lOrderID = GetFocusedRowID(_ordersGridView);
			if (lOrderID == 0)
				return;

			OrderInfoForm lForm = new OrderInfoForm();
			lForm.OrderID = lOrderID;

			try
			{
				// Any result other than OK leaves the grid row as it was.
				if (lForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					DataTable lOrderTable = (DataTable)_ordersGridControl.DataSource;
					// The filter is the aliased id column equal to the order ID, e.g.
					// "<alias>=42". If no row matches, indexing [0] throws, and the finally block
					// still disposes the dialog.
					DataRow lOrderRow = lOrderTable.Select(SqlFunc.field_alias(TableName.Order, "id_rec") + "=" + lOrderID.ToString())[0];
					SqlRecord lOrderRec = new SqlRecord(SqlFunc.table_id(TableName.Order), lOrderID);
					// The same filter limits the query to this one order, so FetchRow reloads the
					// row already bound to the grid in place instead of rebinding the whole table.
					string lOrderSql = BuildOrderQuery(SqlFunc.field_alias(TableName.Order, "id_rec") + "=" + lOrderID.ToString());
					lOrderRec.FetchRow(lOrderRow, lOrderSql);
					// Makes the view redraw with the values just written into its data row.
					_ordersGridView.RefreshData();
				}
			}
			finally
			{
				// A modal form is not disposed on close, so it is released explicitly, also when
				// the refresh above throws.
				lForm.Dispose();
			}
		}

		private void mg_HandleImageComboBoxFill(object sender, EventArgs e)
		{
			// Index 0 of the kind combo selects the CustomerType table, and any other index
			// selects CustomerTypeEn, with the same column names passed for both.
			if (_customerKindCombo.SelectedIndex == 0)
				Tools.FillImageComboBoxList(_customerTypeCombo, TableName.CustomerType, "code", "color", "background", "dropdown", "selected", "image");
			else
				Tools.FillImageComboBoxList(_customerTypeCombo, TableName.CustomerTypeEn, "code", "color", "background", "dropdown", "selected", "image");
		}

		private void mg_imageComboBox_BeforePopup(object sender, EventArgs e)
		{
			// The cast means this handler may only be attached to ImageComboBoxEdit controls; any
			// other sender throws InvalidCastException.
			AdjustPopupWidth((DevExpress.XtraEditors.ImageComboBoxEdit)sender);
		}

		private void RefreshData()
		{
			if (CustomerID != 0)
			{
				// A non-zero CustomerID means an existing record: one fetch supplies every value
				// read below.
				SqlRecord lCustomerRec = new SqlRecord(SqlFunc.table_id(TableName.Customer), CustomerID);
				lCustomerRec.FetchValue();
				Tools.SelectValue(_customerSourceCombo, lCustomerRec[Tools.dbRealName("type_source")].ToString());
				Tools.SelectValue(_customerValueCombo, lCustomerRec[SqlFunc.fa(TableName.Customer, "value")].ToString());
				Tools.SelectValue(_customerLevelCombo, lCustomerRec[SqlFunc.fa(TableName.Customer, "level")].ToString());
				Tools.SelectValue(_branchCombo, lCustomerRec[Tools.dbRealName("branch_office")].ToString());
				Tools.SelectValue(_regionCombo, lCustomerRec[SqlFunc.fa(TableName.Customer, "region")].ToString());
				Tools.SelectValue(_industryCombo, lCustomerRec[SqlFunc.fa(TableName.Customer, "industry")].ToString());
				Tools.SelectValue(comboBox_JURIDICALPERSON, lCustomerRec[Tools.dbRealName("juridical_person")].ToString());
				Tools.SelectValue(comboBox_ORGANIZATIONTYPE, lCustomerRec[Tools.dbRealName("organization_type")].ToString());
				Tools.SelectValue(_creditRatingCombo, lCustomerRec[Tools.dbRealName("credit_rating")].ToString());
				Tools.SelectValue(_accessCombo, lCustomerRec[Tools.dbRealName("shareable")].ToString());
				Tools.SelectValue(_statusCombo, lCustomerRec[Tools.dbRealName("status")].ToString());
				Tools.SelectValue(_activeCombo, lCustomerRec[Tools.dbRealName("active")].ToString());
				Tools.SelectValue(_scaleCombo, lCustomerRec[Tools.dbRealName("scale")].ToString());
				Tools.SelectValue(_currencyCombo, lCustomerRec[Tools.dbRealName("currency")].ToString());

				_nameTextEdit.Text = lCustomerRec[Tools.dbRealName("name")].ToString();
				// The window title follows the name just loaded, e.g. "Customer - " plus the name.
				Text = "Customer - " + _nameTextEdit.Text;
				_customerNoTextEdit.Text = lCustomerRec[Tools.dbRealName("serial")].ToString();
				_addressTextEdit.Text = lCustomerRec[Tools.dbRealName("address")].ToString();
				_zipCodeTextEdit.Text = lCustomerRec[Tools.dbRealName("zip_code")].ToString();
				_phoneTextEdit.Text = lCustomerRec[Tools.dbRealName("phone")].ToString();
				_faxTextEdit.Text = lCustomerRec[Tools.dbRealName("fax")].ToString();
				_emailTextEdit.Text = lCustomerRec[Tools.dbRealName("email")].ToString();
				_webTextEdit.Text = lCustomerRec[Tools.dbRealName("web")].ToString();
				_shortNameTextEdit.Text = lCustomerRec[Tools.dbRealName("short_name")].ToString();
				// A direct unboxing cast: the field must hold a boxed int, so DBNull or a long
				// would throw InvalidCastException.
				_contractCountEdit.Value = (int)lCustomerRec[Tools.dbRealName("contract_count")];
				Tools.SelectValue(_customerKindCombo, lCustomerRec[Tools.dbRealName("kind")].ToString());
				Tools.SelectValue(_customerTypeCombo, lCustomerRec[SqlFunc.fa(TableName.Customer, "type")].ToString());

				object lLastOrder = lCustomerRec[SqlFunc.fa(TableName.Customer, "last_order_date")];
				// DBNull.ToString() is empty, so a null date is skipped before the cast.
				// DateTime.MinValue is skipped too, and in both cases the date editor keeps
				// whatever it showed before.
				if (!string.IsNullOrEmpty(lLastOrder.ToString()))
				{
					DateTime lLastOrderDate = (DateTime)lLastOrder;
					if (lLastOrderDate != DateTime.MinValue)
						_lastOrderDateEdit.DateTime = lLastOrderDate;
				}

				_vatNoTextEdit.Text = lCustomerRec[Tools.dbRealName("vat_no")].ToString();
				_bankTextEdit.Text = lCustomerRec[Tools.dbRealName("bank")].ToString();
				_accountTextEdit.Text = lCustomerRec[Tools.dbRealName("account")].ToString();
				// The text is parsed as a decimal and written back, so the editor gets a
				// normalised number, e.g. "1500.50". An empty value, including DBNull, makes
				// Convert.ToDecimal throw FormatException.
				_custCreditLimitEdit.Text = Convert.ToDecimal(lCustomerRec[Tools.dbRealName("credit_limit")].ToString()).ToString();
				_contactTextEdit.Text = lCustomerRec[Tools.dbRealName("contact")].ToString();
				_mobileTextEdit.Text = lCustomerRec[Tools.dbRealName("mobile")].ToString();
				_countryTextEdit.Text = lCustomerRec[Tools.dbRealName("country")].ToString();
				_provinceTextEdit.Text = lCustomerRec[Tools.dbRealName("province")].ToString();
				_cityTextEdit.Text = lCustomerRec[Tools.dbRealName("city")].ToString();
				_valueTotalActualCurrencyEdit.Text = lCustomerRec[Tools.dbRealName("bussiness_total")].ToString();
				_valueTotalLCurrencyEdit.Text = lCustomerRec[Tools.dbRealName("ret_total")].ToString();
				_valueOrderTotalCurrencyEdit.Text = lCustomerRec[Tools.dbRealName("oper_total")].ToString();
				_valueTotalLadiesCurrencyEdit.Text = lCustomerRec[Tools.dbRealName("part_total")].ToString();
				_managerTextEdit.Text = lCustomerRec[Tools.dbRealName("manager")].ToString();
				_creatorTextEdit.Text = lCustomerRec[Tools.dbRealName("creator")].ToString();
				_commentTextEdit.Text = lCustomerRec[Tools.dbRealName("comment")].ToString();
			}
			else
			{
				// With no customer ID the form starts blank. Most combos go to their first entry,
				// but access, status and active go to index 1.
				_customerSourceCombo.SelectedIndex = 0;
				_customerValueCombo.SelectedIndex = 0;
				_customerLevelCombo.SelectedIndex = 0;
				_branchCombo.SelectedIndex = 0;
				_regionCombo.SelectedIndex = 0;
				_industryCombo.SelectedIndex = 0;
				comboBox_JURIDICALPERSON.SelectedIndex = 0;
				comboBox_ORGANIZATIONTYPE.SelectedIndex = 0;
				_creditRatingCombo.SelectedIndex = 0;
				_accessCombo.SelectedIndex = 1;
				_statusCombo.SelectedIndex = 1;
				_activeCombo.SelectedIndex = 1;
				_scaleCombo.SelectedIndex = 0;
				_currencyCombo.SelectedIndex = 0;
				_customerKindCombo.SelectedIndex = 0;
				_customerTypeCombo.SelectedIndex = 0;

				_nameTextEdit.Text = "";
				_customerNoTextEdit.Text = "";
				_addressTextEdit.Text = "";
				_zipCodeTextEdit.Text = "";
				_phoneTextEdit.Text = "";
				_faxTextEdit.Text = "";
				_emailTextEdit.Text = "";
				_webTextEdit.Text = "";
				_shortNameTextEdit.Text = "";
				_contractCountEdit.Value = 0;
				// Setting EditValue to null leaves the date editor empty instead of showing a
				// default date.
				_lastOrderDateEdit.EditValue = null;
				_vatNoTextEdit.Text = "";
				_bankTextEdit.Text = "";
				_accountTextEdit.Text = "";
				// The credit limit starts at "0" instead of empty, matching the numeric text it
				// holds for a loaded customer.
				_custCreditLimitEdit.Text = "0";
				_contactTextEdit.Text = "";
				_mobileTextEdit.Text = "";
				_countryTextEdit.Text = "";
				_provinceTextEdit.Text = "";
				_cityTextEdit.Text = "";
				_valueTotalActualCurrencyEdit.Text = "";
				_valueTotalLCurrencyEdit.Text = "";
				_valueOrderTotalCurrencyEdit.Text = "";
				_valueTotalLadiesCurrencyEdit.Text = "";
				_managerTextEdit.Text = "";
				_creatorTextEdit.Text = "";
				_commentTextEdit.Text = "";

				// With CustomerID at 0 there is no record for orders, contacts or activities to
				// refer to; the loading branch above does not change these buttons.
				_ordersButton.Enabled = false;
				_contactsButton.Enabled = false;
				_activitiesButton.Enabled = false;
			}
		}
	}
}
