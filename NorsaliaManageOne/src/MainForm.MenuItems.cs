/*
 * Ribbon and navigation menu click handlers for the main MDI window, which open tool forms, start
 * external programs and forward clicks to other bar items. Modal tools are built, shown with
 * ShowDialogForm, disposed, and followed by RefreshMainWindow. Non-modal child forms are first
 * checked with IsOpenForm so that only one copy exists, and their creation is wrapped in
 * setCurrentCursor and RestoreCursor. The document editor is the one dialog kept in the
 * documentEditForm field and reused across clicks. Settings live in SystemSettings and the
 * AccessDB database, and the reset handler reloads them after changing the database.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using Norsalia.Utils;
using Norsalia.XmlObjects;
using ManageOne.Runtime;

namespace Norsalia.ManageOne
{
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
        private void openTargetItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes a string-table entry to OpenCheckedItem; the handler itself keeps no state.
            OpenCheckedItem(StringTable.Get(86886));
        }

		private void moneyToolItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Norsalia.ManageOne.Money.MoneyToolForm toolForm;
            toolForm = new Norsalia.ManageOne.Money.MoneyToolForm();
			ShowDialogForm(toolForm);
			DisposeForm(toolForm);
            // Modal tools may change stored data, so the main window is redrawn after the
            // dialog closes and is disposed.
            RefreshMainWindow();
		}

        private void exitItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            // The main form is closed before ExitApplication runs, so its closing logic runs
            // first.
            CloseForm(this);
            ExitApplication();
		}

		private void mailSendItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Norsalia.ManageOne.Office.MailSendForm emailForm;
            bool isOpened;
            // When a matching form is already open, the click does nothing: the existing window is
            // not activated and no second window is created.
            isOpened = IsOpenForm(StringTable.Get(86906));
            if (isOpened)
            {
                return;
            }
            // setCurrentCursor and RestoreCursor bracket the creation and showing of the child
            // form; the early return above happens before setCurrentCursor, so that call is never
            // left without its matching end.
            setCurrentCursor();
            emailForm = new Norsalia.ManageOne.Office.MailSendForm();
            OpenXtraForm(emailForm);
            // MailListMode is set after OpenXtraForm but before ShowForm, so the value is in place
            // when the form first appears.
            emailForm.MailListMode = 0;
            ShowForm(emailForm);
            RestoreCursor();
        }

		private void launchItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Runs ShellExecute with this window's handle, two string-table values and null
			// parameters and directory; the final 1 is the Windows show command for a normally
			// displayed window.
			Norsalia.Utils.Api.ShellExecute(GetHandle(this), StringTable.Get(86918), StringTable.Get(86930), null, null, 1);
		}

		private void feedbackMailItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Norsalia.ManageOne.Office.MailSendForm emailForm;
            bool isOpened;
            // Unlike mailSendItem, an already-open mail form is reused rather than ignored.
            // FindForm's result is cast directly, so the name looked up must resolve to a
            // MailSendForm.
            isOpened = IsOpenForm(StringTable.Get(86990));
            if (isOpened)
            {
                emailForm = (Norsalia.ManageOne.Office.MailSendForm)FindForm(StringTable.Get(87002));
                emailForm.SetMail(SystemSettings.NorsaliaMail);
                return;
            }
            setCurrentCursor();
            emailForm = new Norsalia.ManageOne.Office.MailSendForm();
            OpenXtraForm(emailForm);
            emailForm.MailListMode = 0;
            ShowForm(emailForm);
            // SetMail runs after ShowForm here and also in the reuse branch above, so the feedback
            // address is set on both paths.
            emailForm.SetMail(SystemSettings.NorsaliaMail);
            RestoreCursor();
        }

		private void launchItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Norsalia.Utils.Api.ShellExecute(GetHandle(this), StringTable.Get(87014), StringTable.Get(87026), null, null, 1);
		}

        private void optionItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Utils.OptionForm optionForm;
            optionForm = new Norsalia.ManageOne.Utils.OptionForm();
            // Tab index 0 selects the first tab; optionTabItem opens the same dialog on tab 1.
            optionForm.SelectedTabIndex = 0;
            ShowDialogForm(optionForm);
            DisposeForm(optionForm);
            RefreshMainWindow();
        }

        private void resetSettingsItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string skin;
            // The skin is read before the reset because LoadValues replaces
            // SystemSettings.AppSkin; without this copy there would be nothing to compare the
            // reloaded skin against.
            skin = SystemSettings.AppSkin;
            // Two stored statements run against the Access database; settings in memory stay stale
            // until LoadValues below rereads them.
            AppObjects.AccessDB.ExecuteNoQuery(StringTable.Get(87086));
            AppObjects.AccessDB.ExecuteNoQuery(StringTable.Get(87240));
            SystemSettings.LoadValues();
            // SetSystemSkin runs only when CompareSkin returns true for the old skin and the
            // reloaded one.
            if (CompareSkin(skin, SystemSettings.AppSkin))
            {
                SetSystemSkin(SystemSettings.AppSkin);
            }
            // The confirmation is shown through the tray notifyIcon, with 2000 passed as the
            // timeout.
            ShowBalloonTip(notifyIcon, 2000, StringTable.Get(87380), StringTable.Get(87390), ToolTipIcon.Info);
        }

        private void chartItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Utils.ChartMainForm chartForm;
            bool isOpened;
            isOpened = IsOpenForm(StringTable.Get(87408));
            if (isOpened)
            {
                chartForm = (Norsalia.ManageOne.Utils.ChartMainForm)FindForm(StringTable.Get(87420));
                // Clicking again while the chart window is open reopens its wizard instead of
                // creating a second chart window.
                chartForm.ShowWizardForm();
                return;
            }
            setCurrentCursor();
            chartForm = new Norsalia.ManageOne.Utils.ChartMainForm();
            // Unlike the forms opened with OpenXtraForm, this one is made an MDI child of this
            // window and maximized by hand before it is shown.
            SetMdiParent(chartForm, this);
            SetWindowState(chartForm, FormWindowState.Maximized);
            ShowForm(chartForm);
            chartForm.ShowWizardForm();
            RestoreCursor();
        }

        private void shortcutItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards the click to barButtonItem3, so this item behaves exactly like that one.
            PerformItemClick(barButtonItem3);
        }

        private void welcomeItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WelcomeForm helpForm;
            bool isOpened;
            isOpened = IsOpenForm(StringTable.Get(87432));
            if (isOpened)
            {
                return;
            }
            setCurrentCursor();
            helpForm = new WelcomeForm();
            OpenXtraForm(helpForm);
            ShowForm(helpForm);
            RestoreCursor();
        }

        private void recycleItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Office.RecycleForm recycleForm;
            recycleForm = new Norsalia.ManageOne.Office.RecycleForm();
            ShowDialogForm(recycleForm);
            DisposeForm(recycleForm);
            RefreshMainWindow();
        }

        private void optionTabItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Utils.OptionForm optionForm;
            optionForm = new Norsalia.ManageOne.Utils.OptionForm();
            optionForm.SelectedTabIndex = 1;
            ShowDialogForm(optionForm);
            DisposeForm(optionForm);
            RefreshMainWindow();
        }

        private void lockItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LockForm lockForm;
            bool isLocked;
            lockForm = new LockForm();
            // The lock dialog counts as passed only on DialogResult.OK; any other result,
            // including closing the dialog, triggers the barButtonItem4 item's click.
            isLocked = ShowDialogForm(lockForm) == DialogResult.OK;
            // The lock form is disposed before the fallback click runs, so the dialog is gone
            // before barButtonItem4's handler starts.
            DisposeForm(lockForm);
            if (!isLocked)
            {
                PerformItemClick(barButtonItem4);
            }
            RefreshMainWindow();
        }

        private void newLinkmanItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Office.LinkmanInfoForm infoForm;
            infoForm = new Norsalia.ManageOne.Office.LinkmanInfoForm();
            // Id is set to 0 before the dialog opens. This handler, unlike most modal tools here,
            // does not call RefreshMainWindow afterwards.
            infoForm.Id = 0;
            ShowDialogForm(infoForm);
            DisposeForm(infoForm);
        }

		private void documentEditItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            // This form is created once and kept in documentEditForm, unlike the other dialogs here,
            // which are disposed after each use; it is not disposed, so its state persists between
            // openings.
            if (documentEditForm == null)
            {
                documentEditForm = new Norsalia.ManageOne.Office.DocumentEditForm();
            }
            // The kept instance is shown modally on every click after the first and is never
            // passed to DisposeForm.
            ShowDialogForm(documentEditForm);
        }

        private void launchItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same launch pattern as launchItem1 and launchItem2, with its own pair of
            // string-table values.
            Norsalia.Utils.Api.ShellExecute(GetHandle(this), StringTable.Get(87440), StringTable.Get(87452), null, null, 1);
        }

        private void spreadSheetItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Money.SpreadSheetForm sshForm;
            bool isOpened;
            // Same single-instance guard as the welcome and mail handlers: nothing happens while a
            // spreadsheet window is already open.
            isOpened = IsOpenForm(StringTable.Get(87512));
            if (isOpened)
            {
                return;
            }
            setCurrentCursor();
            sshForm = new Norsalia.ManageOne.Money.SpreadSheetForm();
            OpenXtraForm(sshForm);
            ShowForm(sshForm);
            RestoreCursor();
        }

        private void areaInfoItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Utils.AreaInfoForm areaForm;
            areaForm = new Norsalia.ManageOne.Utils.AreaInfoForm();
            // Modal like the other tools, so RefreshMainWindow runs only after the dialog has
            // closed and been disposed.
            ShowDialogForm(areaForm);
            DisposeForm(areaForm);
            RefreshMainWindow();
        }

        private void linkmanMsnItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Office.LinkmanMsnForm msnForm;
            msnForm = new Norsalia.ManageOne.Office.LinkmanMsnForm();
            // Same create, show, dispose and refresh sequence as the other modal tools.
            ShowDialogForm(msnForm);
            DisposeForm(msnForm);
            RefreshMainWindow();
        }

        private void linkmanVcardItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Office.LinkmanVcardForm vcardForm;
            vcardForm = new Norsalia.ManageOne.Office.LinkmanVcardForm();
            // Same create, show, dispose and refresh sequence as the other modal tools.
            ShowDialogForm(vcardForm);
            DisposeForm(vcardForm);
            RefreshMainWindow();
        }

        private void linkmanImportItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Norsalia.ManageOne.Office.LinkmanImportForm importForm;
            importForm = new Norsalia.ManageOne.Office.LinkmanImportForm();
            // The main window is refreshed once the import dialog has closed, so rows it added
            // appear without a manual reload.
            ShowDialogForm(importForm);
            DisposeForm(importForm);
            RefreshMainWindow();
        }
	}
}
