using System;
using System.Windows.Forms;

using NorsaLia.XmlObjects;
using NorsaLia.Utils;

using DevExpress.XtraCharts;

using DevExpress.XtraPivotGrid;

//------ DevExpress ------
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTab;

namespace Norsalia.ManageOne.CRM
{
	public partial class CustomerInfoForm : DevExpress.XtraEditors.XtraForm
	{ 
		void btnClickOK(object sender, EventArgs e)
		{
			SqlRecord rec = new SqlRecord("Customer", CustomerID);
			
			rec["Category"] = comboCategory.Text;			
			rec["Name1"]    = tools.GetTextFromControl(tbName1);
			rec["Name2"]    = tools.GetTextFromControl(tbName2);
			rec["Name3"]    = tools.GetTextFromControl(tbName3);
			rec["Abbrev"]   = tools.GetTextFromControl(tbAbbrev);
			rec["Address"]  = tools.GetTextFromControl(tbAddress);
			rec["Zipcode"]  = tools.GetTextFromControl(tbZipCode);
			rec["Tel"]      = tools.GetTextFromControl(tbTel);
			rec["Fax"]      = tools.GetTextFromControl(tbFax);
			
			rec["ShortName"] = tools.GetTextFromControl(tbShortName);
			
			rec["TypeName"]        = comboType.Text;
			rec["CreditClassName"] = comboCreditClass.Text;
			rec["LevelDescribe"]   = tbLevelDescribe.Text;			
			rec["Remark"]          = tbRemark.Text;
			rec["Email"]           = tbEmail.Text;
			rec["Finterest"]       = tbFInterest.Text;
						
			rec["TaxNumber"] = tbTaxNumber.Text;
			rec["Bank"]      = tools.GetTextFromControl(tbBank);
			rec["BankNo"]    = tools.GetTextFromControl(tbBankNo);

			rec["PersonalCredit"] = tools.GetTextFromControl(tbPersonalCredit);
			rec["CompanyCredit"]  = tools.GetTextFromControl(tbCompanyCredit);
			rec["TaxRateWaster"]  = tools.GetTextFromControl(tbTaxRateWaster);

			rec["Province"] = tbProvince.Text;
			rec["City"]     = tbCity.Text;
			rec["Area"]     = tools.GetTextFromControl(tbArea);
			rec["Industry"] = tools.GetTextFromControl(tbIndustry);
			rec["Source"]   = tbSource.Text;
			rec["Salesman"] = tbSalesman.Text;
			rec["Phone"]    = tbPhone.Text;
			
			rec["BuyLevel"] = trackBuyLevel.Value;
			
			bool isOK = DateTime.Equals(dateBirthday.DateTime , DateTime.MinValue);
			if (isOK)
			     rec["Birthday"] = "1900-1-1"; 
			else
				 rec["Birthday"] = dateBirthday.DateTime;
			
			rec["CreditRank"]   = tbCreditRank.Text;
			rec["ProfitLevel"]  = tbProfitLevel.Text;
			rec["DevelopeCost"] = tbDevelopeCost.Text;
			
			rec["Website"] = tbWebSite.Text;

			rec["Passwd"]     = tbPassword.Text;
			rec["Mobile"]     = tbMobile.Text;
			rec["Contact"]    = tbContact.Text;
			rec["Duty"]       = tbDuty.Text;
			rec["Department"] = tbDepartment.Text;
			rec["QQ"]         = tbQQ.Text;
			rec["Hobby"]      = tbHobby.Text;
			
			rec.SetFullText = true;

			rec.Save();
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		void tabFrozen(object sender, TabPageChangedEventArgs e)
		{
			bool isLoaded;
			
			if (e.Page == pageStat)
			{
				if (CustomerID == 0)
					isLoaded = true;
				else
					isLoaded = statLoaded;
				
				if (!isLoaded)
				{
					labelDevelopeCost.Text = AppObjects.AccessDB.GetValue("SELECT DevelopeCost FROM Customer WHERE id=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
					labelOrderCount.Text   = AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM Orders WHERE CustomerID=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
					labelOrderAmount.Text  = AppObjects.AccessDB.GetValue("SELECT SUM(Amount) FROM Orders WHERE CustomerID=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
					labelContactCount.Text = AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM Contacts WHERE CustomerID=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
				}
				statLoaded = true;
				return;
			}
			
			if (e.Page == pageContacts)
			{
				if (CustomerID == 0)
					isLoaded = true;
				else
					isLoaded = contactsLoaded;
				
				if (!isLoaded)
					LoadContacts();
				contactsLoaded = true;
				return;
			}
			
			if (e.Page == pageOrders)
			{
				if (CustomerID == 0)
					isLoaded = true;
				else
					isLoaded = ordersLoaded;
				
				if (!isLoaded)
					LoadOrders();
				ordersLoaded = true;
				return;
			}
			
			if (e.Page == pageProp)
			{
				if (CustomerID == 0)
					isLoaded = true;
				else
					isLoaded = propLoaded;
				
				if (!isLoaded)
					LoadProperties();
				propLoaded = true;
			}
		}
	}
}
