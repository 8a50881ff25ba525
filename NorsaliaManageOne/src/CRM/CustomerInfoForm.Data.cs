  /*
   * Loads and shows data for a customer form. It cascades a selection through a chain of five
   * image combo boxes and builds filter clauses for invoice, contract and supporter queries. It
   * binds each query's result to the matching grid and reads the id of a grid's focused row. Query
   * text comes from StringTable by numeric key, and each Get*Data method passes a customer-id
   * fragment through its Get*Where builder before querying AppObjects.AccessDB.
   */
  using System;
  using System.Data;
  using System.Data.OleDb;
  using System.Windows.Forms;
  using DevExpress.Utils;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid.Views.Grid;
  using Norsalia.BarCode;
  using Norsalia.Utils;
  using DevComponents.DotNetBar;

  using System.Runtime.CompilerServices;
  using ManageOne.Runtime;

  namespace Norsalia.ManageOne.CRM
  {
  	public partial class CustomerInfoForm : XtraForm
  	{
  		#region 变量及方法
  		/// <summary>
  		/// The sender's Tag holds its level as a number, and the array is zero-based, so index
  		/// intLevel is the next combo down; for example, Tag "2" targets imageComboBoxEdit11.
  		/// </summary>
  		private void FillChildComboBoxes(ImageComboBoxEdit imageComboBoxEdit)
  		{
  			ImageComboBoxEdit[] comboBoxEditArray = new ImageComboBoxEdit[5];
  			comboBoxEditArray[0] = this._regionCombo;
  			comboBoxEditArray[1] = this.imageComboBoxEdit10;
  			comboBoxEditArray[2] = this.imageComboBoxEdit11;
  			comboBoxEditArray[3] = this.imageComboBoxEdit12;
  			comboBoxEditArray[4] = this.imageComboBoxEdit13;
  			int intLevel = Convert.ToInt32(imageComboBoxEdit.Tag.ToString());
  			// Index 0 is treated as no selection, so every combo below this level is emptied and
  			// nothing is loaded.
  			if (imageComboBoxEdit.SelectedIndex == 0)
  			{
  				for (int i = intLevel; i < 5; i++)
  				{
  					this.ClearComboItems(comboBoxEditArray[i]);
  				}
  				return;
  			}
  			// Doubling single quotes keeps the value inside the quoted literal it is appended to.
  			string strParentID = imageComboBoxEdit.EditValue.ToString().Replace("'", "''");
  			// Level 5 has no child combo, so the selected value instead looks up one row whose
  			// fields fill the zip code and phone boxes.
  			if (intLevel < 5)
  			{
  				Tools.FillImageComboBoxList(comboBoxEditArray[intLevel], StringTable.Get(60844), StringTable.Get(60866), StringTable.Get(60878), StringTable.Get(60886) + strParentID, StringTable.Get(60908));
  				return;
  			}
  			System.Data.Common.DbDataReader reader = AppObjects.AccessDB.GetDataReader(StringTable.Get(60914) + strParentID);
  			// If no row matches, both text boxes keep their previous text.
  			if (reader.Read())
  			{
  				this._zipCodeTextEdit.Text = reader[StringTable.Get(60984)].ToString();
  				this._phoneTextEdit.Text = reader[StringTable.Get(61008)].ToString();
  			}
  			reader.Close();
  		}

  		#region 合同信息方法
  		/// <summary>
  		/// The customer clause is joined onto the base filter only when it is non-empty; otherwise
  		/// the base filter is returned alone.
  		/// </summary>
  		private string GetContractWhere(string sCustomerWhere)
  		{
  			string strWhere = StringTable.Get(63440);
  			if (sCustomerWhere != "")
  			{
  				strWhere = strWhere + StringTable.Get(63786) + sCustomerWhere;
  			}
  			return strWhere;
  		}

  		#endregion

  		private string GetInvoiceWhere(string sCustomerWhere)
  		{
  			string strWhere = StringTable.Get(61030);
  			if (!string.IsNullOrEmpty(sCustomerWhere))
  			{
  				strWhere = strWhere + StringTable.Get(62324) + sCustomerWhere;
  			}
  			return strWhere;
  		}

  		private string GetSupporterWhere(string sCustomerWhere)
  		{
  			string strWhere = StringTable.Get(62338);
  			if (!string.IsNullOrEmpty(sCustomerWhere))
  			{
  				strWhere = strWhere + StringTable.Get(63426) + sCustomerWhere;
  			}
  			return strWhere;
  		}
  		#endregion

  		/// <summary>
  		/// The customer id is appended to a column fragment, and the result is passed to the where
  		/// builder.
  		/// </summary>
  		private void GetInvoiceData()
  		{
  			string strWhere = this.GetInvoiceWhere(StringTable.Get(63800) + this.CustomerID);
  			DataTable dataTable = AppObjects.AccessDB.GetDataTable(StringTable.Get(63826), strWhere);
  			this.invoiceGrid.DataSource = dataTable;
  		}

  		private void GetContractData()
  		{
  			string strWhere = this.GetContractWhere(StringTable.Get(63850) + this.CustomerID);
  			DataTable dataTable = AppObjects.AccessDB.GetDataTable(StringTable.Get(63876), strWhere);
  			this.contractGrid.DataSource = dataTable;
  		}

  		private void GetSupporterData()
  		{
  			string strWhere = this.GetSupporterWhere(StringTable.Get(63904) + this.CustomerID);
  			DataTable dataTable = AppObjects.AccessDB.GetDataTable(StringTable.Get(63930), strWhere);
  			this.supporterGrid.DataSource = dataTable;
  		}

  		/// <summary>
  		/// Returns 0 when nothing is selected or the first selected row is a group row; the cast
  		/// requires the id cell to hold an int.
  		/// </summary>
  		private int GetFocusedRowID(GridView view)
  		{
  			int[] intSelectedRows = view.GetSelectedRows();
  			if (intSelectedRows.Length != 0 && !view.IsGroupRow(intSelectedRows[0]))
  			{
  				return (int)view.GetFocusedRowCellValue(StringTable.Get(63976));
  			}
  			return 0;
  		}
  	}
  }
