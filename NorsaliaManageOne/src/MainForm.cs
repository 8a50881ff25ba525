/*
 * Hosts the main ribbon window and wires its ribbon items to the rest of the program. Most item
 * handlers first ask IsOpenForm with a string table key and either reuse the found form or build a
 * new one, pass it to OpenXtraForm and show it between setCurrentCursor and RestoreCursor. Small
 * tools run as modal dialogs that are disposed afterwards and followed by a repaint of the main
 * window. Two timers run in the background: one raises appointment reminders read from AccessDB,
 * the other powers the machine off once the time chosen in the shutdown dialog passes. SearchFor
 * turns the checked search scope into a query and lists the rows in a new grid window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraEditors.Repository;

using Norsalia.ManageOne.Utils;
using Norsalia.ManageOne.Money;
using Norsalia.ManageOne.Office;
using ManageOne.Runtime;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 主窗口类
    /// </summary>
    public partial class MainForm : RibbonForm
	{
        private ApplicationMenu applicationMenu1;
        private DevComponents.DotNetBar.BalloonTip balloonTip;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem11;
        private BarButtonItem barButtonItem12;
        private BarButtonItem barButtonItem13;
        private BarButtonItem barButtonItem14;
        private BarButtonItem barButtonItem15;
        private BarButtonItem barButtonItem16;
        private BarButtonItem barButtonItem17;
        private BarButtonItem barButtonItem18;
        private BarButtonItem barButtonItem19;
        private BarButtonItem barButtonItem20;
        private BarButtonItem barButtonItem21;
        private BarButtonItem barButtonItem22;
        private BarButtonItem barButtonItem23;
        private BarButtonItem barButtonItem24;
        private BarButtonItem barButtonItem25;
        private BarButtonItem barButtonItem26;
        private BarButtonItem barButtonItem27;
        private BarButtonItem barButtonItem28;
        private BarButtonItem barButtonItem29;
        private BarButtonItem barButtonItem30;
        private BarButtonItem barButtonItem31;
        private BarButtonItem barButtonItem32;
        private BarButtonItem barButtonItem33;
        private BarButtonItem barButtonItem34;
        private BarButtonItem barButtonItem35;
        private BarButtonItem barButtonItem36;
        private BarButtonItem barButtonItem37;
        private BarButtonItem barButtonItem38;
        private BarButtonItem barButtonItem39;
        private BarButtonItem barButtonItem40;
        private BarButtonItem barButtonItem41;
        private BarButtonItem barButtonItem42;
        private BarButtonItem barButtonItem43;
        private BarButtonItem barButtonItem44;
        private BarButtonItem barButtonItem45;
        private BarButtonItem barButtonItem46;
        private BarButtonItem barButtonItem47;
        private BarButtonItem barButtonItem48;
        private BarButtonItem barButtonItem49;
        private BarButtonItem barButtonItem50;
        private BarButtonItem barButtonItem51;
        private BarEditItem barEditItem1;
        private BarStaticItem barStaticItem1;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem2;
        private BarSubItem barSubItem3;
        private BarSubItem barSubItem4;
        private ContextMenuStrip contextMenuStrip;
        private Cursor savedCursor;
        private DocumentEditForm documentEditForm;
        internal FormStatus formStatus;
        private FormWindowState lastWindowState;
        private IContainer components;
        private ImageCollection imageCollection1;
        private ImageCollection imageCollection2;
        /// <summary>
        /// Public, so code outside this form can reach the tabbed MDI manager; the handlers here
        /// hand each new child form to OpenXtraForm before showing it.
        /// </summary>
        public XtraTabbedMdiManager mdiForms;
        private NotifyIcon notifyIcon;
        private PopupMenu popupMenu1;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private RepositoryItemPictureEdit repositoryItemPictureEdit5;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RibbonControl ribbonControl;
        private RibbonGalleryBarItem ribbonGalleryBarItem1;
        private RibbonPage ribbonPage1;
        private RibbonPage ribbonPage2;
        private RibbonPage ribbonPage3;
        private RibbonPage ribbonPage4;
        private RibbonPageGroup ribbonPageGroup1;
        private RibbonPageGroup ribbonPageGroup2;
        private RibbonPageGroup ribbonPageGroup3;
        private RibbonPageGroup ribbonPageGroup4;
        private RibbonPageGroup ribbonPageGroup5;
        private RibbonPageGroup ribbonPageGroup6;
        private RibbonPageGroup ribbonPageGroup7;
        private RibbonPageGroup ribbonPageGroup8;
        private RibbonPageGroup ribbonPageGroup9;
        private RibbonPageGroup ribbonPageGroup10;
        private RibbonPageGroup ribbonPageGroup11;
        private RibbonPageGroup ribbonPageGroup12;
        private RibbonPageGroup ribbonPageGroup13;
        private RibbonPageGroup ribbonPageGroup14;
        private RibbonPageGroup ribbonPageGroup15;
        private RibbonStatusBar ribbonStatusBar;
        /// <summary>
        /// Reminder timer: its Interval, in milliseconds, also sets the width of the matching
        /// window used in timer_Tick.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Scheduled-shutdown timer, switched on or off by timerShutdownItem_ItemClick and switched
        /// off by its own Tick once the shutdown time has passed.
        /// </summary>
        private Timer shutdownTimer;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ApplicationMenu applicationMenu2;
        private PopupMenu popupMenu2;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RibbonPage ribbonPage5;
        private RibbonPageGroup ribbonPageGroup16;
        private RibbonPageGroup ribbonPageGroup17;
        private RibbonPageGroup ribbonPageGroup18;
        private RibbonPageGroup ribbonPageGroup19;
        private RibbonPageGroup ribbonPageGroup20;
        private RibbonPage ribbonPage6;
        private RibbonPageGroup ribbonPageGroup21;
        private RibbonPageGroup ribbonPageGroup22;
        private RibbonPageGroup ribbonPageGroup23;
        private RibbonPage ribbonPage7;
        private RibbonPageGroup ribbonPageGroup24;
        private RibbonPageGroup ribbonPageGroup25;
        private RibbonPage ribbonPage8;
        private RibbonPageGroup ribbonPageGroup26;
        private RibbonPageGroup ribbonPageGroup27;
        private RibbonPageGroup ribbonPageGroup28;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar2;
        private RepositoryItemPictureEdit repositoryItemPictureEdit6;
        private RepositoryItemPictureEdit repositoryItemPictureEdit7;
        private RepositoryItemPictureEdit repositoryItemPictureEdit8;
        private RepositoryItemPictureEdit repositoryItemPictureEdit9;
        private RepositoryItemPictureEdit repositoryItemPictureEdit10;
        private RibbonPageGroup ribbonPageGroup29;
        private RibbonPageGroup ribbonPageGroup30;
        private IContainer container;
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// 播放指定的声音
        /// </summary>
        /// <param name="lpszName">声音文件名</param>
        /// <param name="hModule">应用程序的实例句柄</param>
        /// <param name="dwFlags">表示声音是与同步或异步</param>
        /// <returns></returns>
        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        public static extern bool PlaySound(String lpszName, IntPtr hModule, int dwFlags);

        /// <summary>
        /// 主窗口
        /// </summary>
        public MainForm()
        {
            // Must run before any handler, because the handlers read fields such as timer,
            // shutdownTimer and notifyIcon that are assigned there.
            InitializeComponent();
        }

        /// <summary>
        /// 新建邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newLinkmanMailItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            MailSendForm sendForm = null;
            // When IsOpenForm reports no match, a new send form is built; otherwise the open one
            // is fetched and asked to show its contact mail dialog again.
            bool notOpened = !IsOpenForm(StringTable.Get(86698));

            if (notOpened)
            {
                setCurrentCursor();
                sendForm = new MailSendForm();
                OpenXtraForm(sendForm);
                // MailSendForm receives mode 1 (contacts) after OpenXtraForm but before Show, so the
                // form knows its list mode when it first appears.
                sendForm.MailListMode = 1;
                sendForm.Show();
                RestoreCursor();
            }
            else
            {
                // The lookup key here differs from the one passed to IsOpenForm above,
                // so the cast only succeeds if both keys resolve to the same open MailSendForm;
                // otherwise FindForm's result is cast and dereferenced as is.
                sendForm = (MailSendForm)FindForm(StringTable.Get(86710));
                sendForm.ShowLinkmanMailDialog();
            }
        }

        /// <summary>
        /// 新建名单邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newListMailItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            MailSendForm sendForm = null;
            // Same open-or-reuse pattern as the contact mail handler, but with list mode 2 and the
            // list dialog when reusing.
            bool notOpened = !IsOpenForm(StringTable.Get(86722));

            if (notOpened)
            {
                setCurrentCursor();
                sendForm = new MailSendForm();
                OpenXtraForm(sendForm);
                // Set before Show, in the same order as mode 1 in the contact mail handler.
                sendForm.MailListMode = 2;
                sendForm.Show();
                RestoreCursor();
            }
            else
            {
                sendForm = (MailSendForm)FindForm(StringTable.Get(86734));
                sendForm.ShowMailListDialog();
            }
        }

        /// <summary>
        /// 新建款项窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moneyListItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoneyListForm moneyForm = null;
            // When IsOpenForm finds the form, the click does nothing at all, not even a cursor
            // change, so repeated clicks never build a second list window.
            if (IsOpenForm(StringTable.Get(86746))) return;

            // The wait cursor spans construction and Show because building the form may take time;
            // RestoreCursor is skipped if either throws.
            setCurrentCursor();
            moneyForm = new MoneyListForm();
            OpenXtraForm(moneyForm);
            moneyForm.Show();
            RestoreCursor();
        }

        /// <summary>
        /// 新建便捷统计窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moneyReportItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoneyReportForm reportForm = null;
            // Same single-window rule as the money list: an open report form makes the click a
            // no-op.
            if (IsOpenForm(StringTable.Get(86760))) return;

            setCurrentCursor();
            reportForm = new MoneyReportForm();
            OpenXtraForm(reportForm);
            reportForm.Show();
            RestoreCursor();
        }

        /// <summary>
        /// 打开GB2312码转换BIG5码窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gb2Big5Item_ItemClick(object sender, ItemClickEventArgs e)
        {
            TextGB2Big5Form textForm = null;
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once ShowDialog returns; RefreshMainWindow then repaints the area the dialog
            // covered.
            textForm = new TextGB2Big5Form();
            textForm.ShowDialog();
            textForm.Dispose();
            RefreshMainWindow();
        }

        /// <summary>
        /// 打开URL编码窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void urlEncodeItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            TextEncodeForm encodeForm = null;
            // Same modal show, dispose and repaint sequence as the GB2312 to BIG5 dialog.
            encodeForm = new TextEncodeForm();
            encodeForm.ShowDialog();
            encodeForm.Dispose();
            RefreshMainWindow();
        }

        /// <summary>
        /// 打开常用文字窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tipItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same modal show, dispose and repaint sequence as the other tool dialogs.
            TipForm tipForm = new TipForm();
            tipForm.ShowDialog();
            tipForm.Dispose();
            RefreshMainWindow();
        }

        /// <summary>
        /// 定时关机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerShutdownItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            TimerShutdownForm shutdownForm = null;
            string message = null;

            shutdownForm = new TimerShutdownForm();
            // OK arms the shutdown timer and Abort disarms it; any other result, such as Cancel,
            // leaves the timer as it was and shows no balloon.
            DialogResult result = shutdownForm.ShowDialog();
            switch (result)
            {
                case DialogResult.OK:
                    shutdownTimer.Enabled = true;
                    // ShutdownTime is formatted with the current culture's default DateTime
                    // pattern and placed between two string table fragments.
                    message = StringTable.Get(86786) + SystemSettings.ShutdownTime.ToString() + StringTable.Get(86794);
                    // The first argument is the balloon timeout in milliseconds.
                    notifyIcon.ShowBalloonTip(2000, StringTable.Get(86834), message, ToolTipIcon.Info);
                    break;
                case DialogResult.Abort:
                    shutdownTimer.Enabled = false;
                    notifyIcon.ShowBalloonTip(2000, StringTable.Get(86844), StringTable.Get(86854), ToolTipIcon.Info);
                    break;
            }
            // Disposed after the switch so the dialog is released whichever result it returned.
            shutdownForm.Dispose();
        }

        /// <summary>
        /// 新建文档窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentMainForm documentForm = null;
            // Same single-window rule: when a document form is already open the click returns at
            // once.
            if (IsOpenForm(StringTable.Get(86874))) return;

            setCurrentCursor();
            documentForm = new DocumentMainForm();
            OpenXtraForm(documentForm);
            documentForm.Show();
            RestoreCursor();
        }

        /// <summary>
        /// 安排到时提醒：开始时间在本次计时前后半个间隔内的安排弹出提醒
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // With notifications off, the tick returns before the database is queried.
            if (!SystemSettings.EventNotify) return;

            // Every tick re-reads all appointments with HasReminder=1; rows are not updated here,
            // so whether one alerts again depends only on the time window check.
            foreach (System.Data.DataRow row in AppObjects.AccessDB.GetDataTable("Appointment", "HasReminder=1").Rows)
            {
                // Integer division turns the interval into half of it in seconds: with Interval
                // 60000, 60000 / 2000 = 30, so a start time within 30 seconds of now matches and
                // consecutive ticks cover adjacent windows; an Interval below 2000 gives 0.
                if (!TimeInterval(DateTime.Now, (DateTime)row["StartTime"], timer.Interval / 2000)) continue;

                // The alert shows the appointment's Subject, and the sound plays once per matching
                // row, so two reminders due together sound twice.
                ShowAlert(row["Subject"].ToString());
                // SND_ALIAS | SND_ASYNC: the system's notification sound
                if (SystemSettings.PlaySound) PlaySound("SystemNotification", IntPtr.Zero, 0x10001);
            }
        }

        /// <summary>
        /// 到了定时关机的时间时关机
        /// </summary>
        private void shutdownTimer_Tick(object sender, EventArgs e)
        {
            // Checked on every tick; before the configured time the tick does nothing.
            if (DateTime.Now < SystemSettings.ShutdownTime) return;

            // Switched off before the system call so a later tick cannot send a second shutdown
            // request.
            shutdownTimer.Enabled = false;
            // EWX_SHUTDOWN | EWX_POWEROFF
            Norsalia.Utils.Api.ExitWindowsEx(0x9, 0);
        }

        /// <summary>
        /// 在选中的搜索范围（表和列）中查找，结果在新的子窗口中列出
        /// </summary>
        /// <param name="text"></param>
        private void SearchFor(string text)
        {
            // The search scope comes from the checked bar check item; with none checked the search
            // is dropped without a message.
            BarCheckItem area = GetCheckedItem();
            if (area == null) return;

            // Tag holds table and column separated by a newline, e.g. "Appointment\nSubject" gives
            // table Appointment and column Subject; a Tag without a newline leaves one element and
            // parts[1] throws.
            string[] parts = area.Tag.ToString().Split('\n');
            // Table and column go into the SQL text in brackets, while the search text is passed
            // as the ? parameter wrapped in %, so "tax" matches any value containing it, such as
            // "Sales tax".
            System.Data.DataTable found = AppObjects.AccessDB.GetDataTable(string.Format("SELECT * FROM [{0}] WHERE [{1}] LIKE ?", parts[0], parts[1]), parts[0], "%" + text + "%");

            // A new result window is built on every search, with no IsOpenForm check, so repeated
            // searches open separate windows titled with the scope caption and the search text.
            DevExpress.XtraEditors.XtraForm resultForm = new DevExpress.XtraEditors.XtraForm();
            resultForm.Text = area.Caption + "：" + text;
            DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl();
            grid.Dock = DockStyle.Fill;
            // The grid needs a main view to show the DataTable bound on the next line.
            grid.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            grid.DataSource = found;
            resultForm.Controls.Add(grid);
            OpenXtraForm(resultForm);
            resultForm.Show();
        }

        /// <summary>
        /// Passing this makes the main form the owner of the modal dialog, unlike the tool handlers
        /// above, which call ShowDialog without an owner.
        /// </summary>
        private DialogResult ShowDialogForm(Form form)
        {
            return form.ShowDialog(this);
        }

        private void DisposeForm(Form form)
        {
            form.Dispose();
        }

        private void ShowForm(Form form)
        {
            form.Show();
        }

        private void CloseForm(Form form)
        {
            form.Close();
        }

        /// <summary>
        /// Application.Exit asks every open form to close and ends the message loop; a FormClosing
        /// handler can cancel it.
        /// </summary>
        private void ExitApplication()
        {
            Application.Exit();
        }

        /// <summary>
        /// Reading Handle creates the window handle if the form does not have one yet.
        /// </summary>
        private IntPtr GetHandle(Form form)
        {
            return form.Handle;
        }

        /// <summary>
        /// Assigning MdiParent throws if parent is not an MDI container.
        /// </summary>
        private void SetMdiParent(Form form, Form parent)
        {
            form.MdiParent = parent;
        }

        private void SetWindowState(Form form, FormWindowState state)
        {
            form.WindowState = state;
        }

        /// <summary>
        /// PerformClick raises the item's ItemClick as if the user had clicked, so the handlers
        /// above can also be started from code.
        /// </summary>
        private void PerformItemClick(BarItem item)
        {
            item.PerformClick();
        }

        /// <summary>
        /// 两个皮肤名称不同时返回 true
        /// </summary>
        private bool CompareSkin(string skin1, string skin2)
        {
            // An ordinal, case-sensitive comparison: "Blue" and "blue" count as different, and two
            // nulls compare equal and give false.
            return skin1 != skin2;
        }

        private void ShowBalloonTip(NotifyIcon icon, int timeout, string title, string text, ToolTipIcon tipIcon)
        {
            // timeout is in milliseconds, as in the 2000 used by the shutdown handler.
            icon.ShowBalloonTip(timeout, title, text, tipIcon);
        }

        /// <summary>
        /// 对话框关闭后重绘主窗口
        /// </summary>
        private void RefreshMainWindow()
        {
            // Refresh invalidates the form and its child controls and repaints them at once,
            // without waiting for queued paint messages.
            Refresh();
        }
	}
}
