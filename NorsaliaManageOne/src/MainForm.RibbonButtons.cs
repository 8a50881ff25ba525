/*
 * Ribbon button handlers for the main window, each opening one feature window in one of two ways.
 * Most open a maximized MDI child inside this form, skipping creation when IsOpenForm reports
 * true. The others show a modal dialog, dispose it afterwards and often call RefreshMainWindow.
 * The two money handlers also rebind the grid of the selected MdiChild page when the dialog
 * returns OK and the page text matches. The last two handlers share barEditItem1 with the search
 * handler, putting the checked item's caption into the box as a hint and taking it out again.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraTabbedMdi;
using DevComponents.DotNetBar;
using Norsalia.Utils;


using Norsalia.ManageOne.Office;

using Norsalia.ManageOne.CRM;
using Norsalia.ManageOne.Money;
using ManageOne.Runtime;

namespace Norsalia.ManageOne
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// When IsOpenForm returns true for this StringTable entry, the handler returns before
        /// anything is built; otherwise each click creates a new LinkmanForm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void linkmanButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87524)))
            {
                return;
            }
            // Creating and showing the child form happens between setCurrentCursor and RestoreCursor.
            // Every early return comes before setCurrentCursor, so the two calls stay paired.
            setCurrentCursor();
            LinkmanForm linkmanForm = new LinkmanForm();
            // MdiParent is set before Show, so the form opens as a child inside this window
            // instead of as a separate top-level window; Maximized then makes it fill the MDI
            // area.
            linkmanForm.MdiParent = this;
            linkmanForm.WindowState = FormWindowState.Maximized;
            linkmanForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void searchEditItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Forwards the click with PerformClick, so this item runs whatever barButtonItem1's
            // own handler does instead of repeating that logic here.
            barButtonItem1.PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void searchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Null is tested first and || short-circuits, so ToString is never called on a null
            // EditValue; null or empty text returns without calling SearchFor.
            if (barEditItem1.EditValue == null || barEditItem1.EditValue.ToString() == "")
            {
                return;
            }
            SearchFor(barEditItem1.EditValue.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void customerListButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87538)))
            {
                return;
            }
            setCurrentCursor();
            CustomerListForm customerListForm = new CustomerListForm();
            customerListForm.MdiParent = this;
            customerListForm.WindowState = FormWindowState.Maximized;
            customerListForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void customerContactButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87554)))
            {
                return;
            }
            setCurrentCursor();
            CustomerContactForm customerContactForm = new CustomerContactForm();
            customerContactForm.MdiParent = this;
            customerContactForm.WindowState = FormWindowState.Maximized;
            customerContactForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void productListButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // ShowDialog blocks until the product dialog closes, so the Dispose and refresh below
            // run only after the user is done with it.
            ProductListForm productListForm = new ProductListForm();
            productListForm.ShowDialog();
            // A form shown with ShowDialog is hidden rather than disposed when closed, so it is
            // disposed explicitly here.
            productListForm.Dispose();
            // The refresh runs whatever result the dialog returned, whether or not anything
            // changed.
            RefreshMainWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void orderListButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87566)))
            {
                return;
            }
            setCurrentCursor();
            OrderListForm orderListForm = new OrderListForm();
            orderListForm.MdiParent = this;
            orderListForm.WindowState = FormWindowState.Maximized;
            orderListForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void customerReportButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87578)))
            {
                return;
            }
            setCurrentCursor();
            CustomerReportForm customerReportForm = new CustomerReportForm();
            customerReportForm.MdiParent = this;
            customerReportForm.WindowState = FormWindowState.Maximized;
            customerReportForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void salesReportButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87590)))
            {
                return;
            }
            setCurrentCursor();
            SalesReportForm salesReportForm = new SalesReportForm();
            salesReportForm.MdiParent = this;
            salesReportForm.WindowState = FormWindowState.Maximized;
            salesReportForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void customerInfoButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike most dialogs here, this one is not followed by RefreshMainWindow.
            CustomerInfoForm customerInfoForm = new CustomerInfoForm();
            customerInfoForm.ShowDialog();
            customerInfoForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void webLinkButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The value returned by ShellExecute is not checked; nothing else happens in this
            // handler.
            Api.ShellExecute(this.Handle,
                StringTable.Get(87602),
                StringTable.Get(87614), null, null, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void scheduleButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsOpenForm(StringTable.Get(87680)))
            {
                return;
            }
            setCurrentCursor();
            ScheduleForm scheduleForm = new ScheduleForm();
            scheduleForm.MdiParent = this;
            scheduleForm.WindowState = FormWindowState.Maximized;
            scheduleForm.Show();
            RestoreCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void linkmanImportButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            LinkmanImportForm linkmanImportForm = new LinkmanImportForm();
            // ImportType is assigned before ShowDialog so the dialog already has it when it opens.
            linkmanImportForm.ImportType = StringTable.Get(87692);
            linkmanImportForm.ShowDialog();
            linkmanImportForm.Dispose();
            RefreshMainWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void schedulerRemindButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Like the info dialog above, this one is shown, disposed and followed by no refresh.
            SchedulerRemindForm schedulerRemindForm = new SchedulerRemindForm();
            schedulerRemindForm.ShowDialog();
            schedulerRemindForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void moneyTypeButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoneyTypeForm moneyTypeForm = new MoneyTypeForm();
            moneyTypeForm.ShowDialog();
            moneyTypeForm.Dispose();
            RefreshMainWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void moneyInButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoneyItemForm moneyItemForm = new MoneyItemForm();
            // Mode 0 here and Mode 1 in moneyOutButton_ItemClick are the only difference between
            // the two dialogs these handlers build; each also compares the page against its own
            // StringTable entry.
            moneyItemForm.Mode = 0;
            // The && chain short-circuits: the grid is rebound only when the user confirmed with
            // OK, a page is selected and its Text matches, and SelectedPage is null-checked before
            // its Text is read.
            if (moneyItemForm.ShowDialog() == DialogResult.OK
                && mdiForms.SelectedPage != null
                && mdiForms.SelectedPage.Text == StringTable.Get(87722))
            {
                (mdiForms.SelectedPage.MdiChild as MoneyListForm).BindGrid("");
            }
            // Dispose comes after the check, because the OK result is taken from the ShowDialog
            // return value, not from the form.
            moneyItemForm.Dispose();
            RefreshMainWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void moneyOutButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoneyItemForm moneyItemForm = new MoneyItemForm();
            moneyItemForm.Mode = 1;
            if (moneyItemForm.ShowDialog() == DialogResult.OK
                && mdiForms.SelectedPage != null
                && mdiForms.SelectedPage.Text == StringTable.Get(87736))
            {
                (mdiForms.SelectedPage.MdiChild as MoneyListForm).BindGrid("");
            }
            moneyItemForm.Dispose();
            RefreshMainWindow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void restoreSearchHint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Returns when the box holds any non-empty text, so text the user typed is never
            // replaced by the hint.
            if (barEditItem1.EditValue != null && barEditItem1.EditValue.ToString() != "")
            {
                return;
            }
            BarCheckItem checkedItem = GetCheckedItem();
            // Example: with an empty box and a checked item captioned "Name", the box becomes
            // "Name".
            barEditItem1.EditValue = checkedItem.Caption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearSearchHint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only null returns here; an empty string goes on to the comparison below, which
            // leaves it as it is.
            if (barEditItem1.EditValue == null)
            {
                return;
            }
            BarCheckItem checkedItem = GetCheckedItem();
            // Clears the box only on an exact match with the caption: "Name" becomes empty, while
            // typed text such as "Nam" or "Name 2" is left alone.
            if (barEditItem1.EditValue.ToString() == checkedItem.Caption)
            {
                barEditItem1.EditValue = "";
            }
        }
    }
}
