/*
 * Saves the customer editor's fields into a Customer record and fills the form's secondary tab
 * pages the first time each is shown. btnClickOK copies each control's value into a SqlRecord
 * keyed by CustomerID, saves it, and closes the dialog with an OK result. tabFrozen runs on tab
 * changes: for an existing customer it loads the statistics, contacts, orders or properties page
 * once, guarded by a per-page flag. When CustomerID is 0, it loads nothing but still sets that
 * page's flag.
 */
using System;
using System.Windows.Forms;
using tools = Norsalia.ManageOne.Tools;

using Norsalia.XmlObjects;
using Norsalia.Utils;

using DevExpress.XtraCharts;

using DevExpress.XtraPivotGrid;

//------ DevExpress ------
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace Norsalia.ManageOne.CRM
{
	public partial class CustomerInfoForm : DevExpress.XtraEditors.XtraForm
	{ 
		void btnClickOK(object sender, EventArgs e)
		{
			// The record is bound to the Customer table and the current CustomerID. Each column
			// below is set by name, and all of them are written by the single Save call.
			SqlRecord rec = new SqlRecord("Customer", CustomerID);
			
			rec["Category"] = _customerKindCombo.Text;			
			rec["Name1"]    = tools.GetTextFromControl(_nameTextEdit);
			rec["Name2"]    = tools.GetTextFromControl(tbName2);
			rec["Name3"]    = tools.GetTextFromControl(tbName3);
			rec["Abbrev"]   = tools.GetTextFromControl(tbAbbrev);
			rec["Address"]  = tools.GetTextFromControl(_addressTextEdit);
			rec["Zipcode"]  = tools.GetTextFromControl(_zipCodeTextEdit);
			rec["Tel"]      = tools.GetTextFromControl(_phoneTextEdit);
			rec["Fax"]      = tools.GetTextFromControl(_faxTextEdit);
			
			rec["ShortName"] = tools.GetTextFromControl(_shortNameTextEdit);
			
			rec["TypeName"]        = _customerTypeCombo.Text;
			rec["CreditClassName"] = comboCreditClass.Text;
			rec["LevelDescribe"]   = _customerLevelCombo.Text;			
			rec["Remark"]          = _commentTextEdit.Text;
			rec["Email"]           = _emailTextEdit.Text;
			rec["Finterest"]       = tbFInterest.Text;
						
			rec["TaxNumber"] = _vatNoTextEdit.Text;
			rec["Bank"]      = tools.GetTextFromControl(_bankTextEdit);
			rec["BankNo"]    = tools.GetTextFromControl(_accountTextEdit);

			rec["PersonalCredit"] = tools.GetTextFromControl(tbPersonalCredit);
			rec["CompanyCredit"]  = tools.GetTextFromControl(tbCompanyCredit);
			rec["TaxRateWaster"]  = tools.GetTextFromControl(tbTaxRateWaster);

			rec["Province"] = _provinceTextEdit.Text;
			rec["City"]     = _cityTextEdit.Text;
			rec["Area"]     = tools.GetTextFromControl(_regionCombo);
			rec["Industry"] = tools.GetTextFromControl(_industryCombo);
			rec["Source"]   = _customerSourceCombo.Text;
			rec["Salesman"] = _managerTextEdit.Text;
			rec["Phone"]    = tbPhone.Text;
			
			// BuyLevel takes the track bar's numeric Value rather than a text value, unlike most
			// other columns.
			rec["BuyLevel"] = trackBuyLevel.Value;
			
			// If the date editor holds DateTime.MinValue, the literal string "1900-1-1" is stored
			// instead. Otherwise the editor's DateTime is stored as is.
			bool isOK = DateTime.Equals(dateBirthday.DateTime , DateTime.MinValue);
			if (isOK)
			     rec["Birthday"] = "1900-1-1"; 
			else
				 rec["Birthday"] = dateBirthday.DateTime;
			
			rec["CreditRank"]   = _creditRatingCombo.Text;
			rec["ProfitLevel"]  = tbProfitLevel.Text;
			rec["DevelopeCost"] = tbDevelopeCost.Text;
			
			rec["Website"] = _webTextEdit.Text;

			rec["Passwd"]     = tbPassword.Text;
			rec["Mobile"]     = _mobileTextEdit.Text;
			rec["Contact"]    = _contactTextEdit.Text;
			rec["Duty"]       = tbDuty.Text;
			rec["Department"] = tbDepartment.Text;
			rec["QQ"]         = tbQQ.Text;
			rec["Hobby"]      = tbHobby.Text;
			
			rec.SetFullText = true;

			rec.Save();
			
			// DialogResult is set before Close so a caller that opened this form with ShowDialog
			// receives OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		void tabFrozen(object sender, TabPageChangedEventArgs e)
		{
			bool isLoaded;
			
			if (e.Page == pageStat)
			{
				// CustomerID 0 counts as already loaded, so no queries run for it. The flag below
				// is still set, so that page is never loaded later in this form's life.
				if (CustomerID == 0)
					isLoaded = true;
				else
					isLoaded = statLoaded;
				
				if (!isLoaded)
				{
					// Each statistic is one scalar query built with CustomerID and limited to
					// DBSet=1. The result of GetValue is shown through ToString.
					labelDevelopeCost.Text = AppObjects.AccessDB.GetValue("SELECT DevelopeCost FROM Customer WHERE id=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
					labelOrderCount.Text   = AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM Orders WHERE CustomerID=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
					labelOrderAmount.Text  = AppObjects.AccessDB.GetValue("SELECT SUM(Amount) FROM Orders WHERE CustomerID=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
					labelContactCount.Text = AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM Contacts WHERE CustomerID=" + CustomerID + " AND DBSet=1", "Region=AccessFilterDB").ToString();
				}
				// The flag is set whether or not the queries ran, so later visits to this tab keep
				// the labels as they are.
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
				// Tab pages other than these four fall through, and nothing is done for them.
				propLoaded = true;
			}
		}
	}
}
