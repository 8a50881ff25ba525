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

  namespace Norsalia.ManageOne.CRM
  {
  	public partial class CustomerInfoForm : XtraForm
  	{
  		#region 变量及方法
  		private void FillChildComboBoxes(ImageComboBoxEdit imageComboBoxEdit)
  		{
  			ImageComboBoxEdit[] comboBoxEditArray = new ImageComboBoxEdit[5];
  			comboBoxEditArray[0] = this._regionCombo;
  			comboBoxEditArray[1] = this.imageComboBoxEdit10;
  			comboBoxEditArray[2] = this.imageComboBoxEdit11;
  			comboBoxEditArray[3] = this.imageComboBoxEdit12;
  			comboBoxEditArray[4] = this.imageComboBoxEdit13;
  			int intLevel = Convert.ToInt32(imageComboBoxEdit.Tag.ToString());
  			if (imageComboBoxEdit.SelectedIndex == 0)
  			{
  				for (int i = intLevel; i < 5; i++)
  				{
  					this.zdQdcJp1Lo(comboBoxEditArray[i]);
  				}
  				return;
  			}
  			string strParentID = imageComboBoxEdit.EditValue.ToString().Replace("'", "''");
  			if (intLevel < 5)
  			{
  				Tools.FillImageComboBoxList(comboBoxEditArray[intLevel], NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60844), NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60866), NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60878), NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60886) + strParentID, NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60908));
  				return;
  			}
  			System.Data.Common.DbDataReader reader = AppObjects.AccessDB.GetDataReader(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60914) + strParentID);
  			if (reader.Read())
  			{
  				this._zipCodeTextEdit.Text = reader[NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(60984)].ToString();
  				this._phoneTextEdit.Text = reader[NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(61008)].ToString();
  			}
  			reader.Close();
  		}

  		#region 合同信息方法
  		private string GetContractWhere(string sCustomerWhere)
  		{
  			string strWhere = NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63440);
  			if (sCustomerWhere != "")
  			{
  				strWhere = strWhere + NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63786) + sCustomerWhere;
  			}
  			return strWhere;
  		}

  		#endregion

  		private string GetInvoiceWhere(string sCustomerWhere)
  		{
  			string strWhere = NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(61030);
  			if (!string.IsNullOrEmpty(sCustomerWhere))
  			{
  				strWhere = strWhere + NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(62324) + sCustomerWhere;
  			}
  			return strWhere;
  		}

  		private string GetSupporterWhere(string sCustomerWhere)
  		{
  			string strWhere = NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(62338);
  			if (!string.IsNullOrEmpty(sCustomerWhere))
  			{
  				strWhere = strWhere + NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63426) + sCustomerWhere;
  			}
  			return strWhere;
  		}
  		#endregion

  		private void GetInvoiceData()
  		{
  			string strWhere = this.GetInvoiceWhere(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63800) + this.CustomerID);
  			DataTable dataTable = AppObjects.AccessDB.GetDataTable(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63826), strWhere);
  			this.HgldU4e9uS.DataSource = dataTable;
  		}

  		private void GetContractData()
  		{
  			string strWhere = this.GetContractWhere(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63850) + this.CustomerID);
  			DataTable dataTable = AppObjects.AccessDB.GetDataTable(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63876), strWhere);
  			this.llfdwFbjMS.DataSource = dataTable;
  		}

  		private void GetSupporterData()
  		{
  			string strWhere = this.GetSupporterWhere(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63904) + this.CustomerID);
  			DataTable dataTable = AppObjects.AccessDB.GetDataTable(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63930), strWhere);
  			this.ScodBntOr0.DataSource = dataTable;
  		}

  		private int GetFocusedRowID(GridView view)
  		{
  			int[] intSelectedRows = view.GetSelectedRows();
  			if (intSelectedRows.Length != 0 && !view.IsGroupRow(intSelectedRows[0]))
  			{
  				return (int)view.GetFocusedRowCellValue(NoHQ4Jq4T2heeToLHa.NYWSHThXu1COGPnQNF.jiDmRUbnRW(63976));
  			}
  			return 0;
  		}
  	}
  }
