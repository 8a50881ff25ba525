/*
 * Sets up and handles events for a customer detail form built on DevExpress editors. The
 * constructor fills the form's choice lists from string-table entries. Button presses on the web
 * and email editors pass their text to Api.ShellExecute, and edit changes call RefreshState. A
 * left-click on the linkman or contact grid opens the detail dialog for the focused row. When that
 * dialog closes with OK, only that row is reloaded from the database into the grid's DataTable and
 * the grid is redrawn.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Norsalia;
using Norsalia.ManageOne;
using Norsalia.ManageOne.CRM;
using Norsalia.ManageOne.Office;
using Norsalia.Utils;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.CRM
{
    /// <summary>
    /// 客户资料窗口
    /// </summary>
    public partial class CustomerInfoForm : XtraForm
    {
        #region 字段
        private bool statLoaded;
        private bool contactsLoaded;
        private bool ordersLoaded;
        private bool propLoaded;
        private ButtonEdit _webTextEdit;
        private ButtonEdit _emailTextEdit;
        private DateEdit _lastOrderDateEdit;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private GridColumn gridColumn15;
        private GridColumn gridColumn16;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
        private GridColumn gridColumn19;
        private GridColumn gridColumn20;
        private GridControl gridControl1;
        private GridControl gridControl2;
        private GridControl _ordersGridControl;
        private GridView gridView1;
        private GridView gridView2;
        private GridView _ordersGridView;
        private GroupControl groupControl1;
        private IContainer components;
        private ImageComboBoxEdit _customerSourceCombo;
        private ImageComboBoxEdit _customerValueCombo;
        private ImageComboBoxEdit _customerLevelCombo;
        private ImageComboBoxEdit _branchCombo;
        private ImageComboBoxEdit _customerKindCombo;
        private ImageComboBoxEdit _industryCombo;
        private ImageComboBoxEdit comboBox_JURIDICALPERSON;
        private ImageComboBoxEdit comboBox_ORGANIZATIONTYPE;
        private ImageComboBoxEdit _regionCombo;
        private ImageComboBoxEdit imageComboBoxEdit10;
        private ImageComboBoxEdit imageComboBoxEdit11;
        private ImageComboBoxEdit imageComboBoxEdit12;
        private ImageComboBoxEdit imageComboBoxEdit13;
        private ImageComboBoxEdit _creditRatingCombo;
        private ImageComboBoxEdit _accessCombo;
        private ImageComboBoxEdit _statusCombo;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can read or assign it;
        /// the handlers below never touch it.
        /// </summary>
        internal int CustomerID;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private LabelControl labelControl18;
        private LabelControl labelControl19;
        private LabelControl labelControl20;
        private LabelControl labelControl21;
        private LabelControl labelControl22;
        private LabelControl labelControl23;
        private LabelControl labelControl24;
        private LabelControl labelControl25;
        private LabelControl labelControl26;
        private LabelControl labelControl27;
        private LabelControl labelControl28;
        private LabelControl labelControl29;
        private LabelControl labelControl30;
        private LabelControl labelControl31;
        private LabelControl labelControl32;
        private LabelControl labelControl33;
        private LabelControl labelControl34;
        private LabelControl labelControl35;
        private LabelControl labelControl36;
        private LabelControl labelControl37;
        private LabelControl labelControl38;
        private LabelControl labelControl39;
        private LabelControl labelControl40;
        private LabelControl labelControl41;
        private LabelControl labelControl42;
        private LabelControl labelControl43;
        private LabelControl labelControl44;
        private LabelControl labelControl45;
        private LabelControl labelControl46;
        private LabelControl labelControl47;
        private LabelControl labelControl48;
        private LabelControl labelControl49;
        private LabelControl labelControl50;
        private LabelControl labelControl51;
        private LabelControl labelControl52;
        private MemoEdit _commentTextEdit;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private TextEdit _nameTextEdit;
        private TextEdit _customerNoTextEdit;
        private TextEdit _addressTextEdit;
        private TextEdit _zipCodeTextEdit;
        private TextEdit _phoneTextEdit;
        private TextEdit _faxTextEdit;
        private TextEdit _shortNameTextEdit;
        private TextEdit _vatNoTextEdit;
        private TextEdit _bankTextEdit;
        private TextEdit _accountTextEdit;
        private TextEdit _contactTextEdit;
        private TextEdit _mobileTextEdit;
        private TextEdit _countryTextEdit;
        private TextEdit _provinceTextEdit;
        private TextEdit _cityTextEdit;
        private TextEdit _valueTotalActualCurrencyEdit;
        private TextEdit _valueTotalLCurrencyEdit;
        private TextEdit _valueOrderTotalCurrencyEdit;
        private TextEdit _valueTotalLadiesCurrencyEdit;
        private TextEdit _managerTextEdit;
        private TextEdit _creatorTextEdit;
        private TrackBarControl trackBuyLevel;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage pageStat;
        private XtraTabPage pageContacts;
        private XtraTabPage pageOrders;
        private XtraTabPage pageProp;
        private XtraTabPage xtraTabPage6;
        #endregion

        #region 初始化与销毁
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerInfoForm()
        {
            // Runs first because the constructor goes on to use the combo fields straight away,
            // and in the usual designer pattern those controls are created here.
            InitializeComponent();

            // Each call passes a combo and a list of string-table entries for it to show; most
            // lists here have two entries, while the juridical-person list has six and the
            // credit-rating list five.
            Tools.FillImageComboBoxList(_customerValueCombo,
                StringTable.Get(53668),
                StringTable.Get(53710)
            );

            Tools.FillImageComboBoxList(_customerSourceCombo,
                StringTable.Get(53868),
                StringTable.Get(53908)
            );

            Tools.FillImageComboBoxList(_branchCombo,
                StringTable.Get(53624),
                StringTable.Get(53662)
            );

            Tools.FillImageComboBoxList(_regionCombo,
                StringTable.Get(53526),
                StringTable.Get(53574)
            );

            Tools.FillImageComboBoxList(comboBox_ORGANIZATIONTYPE,
                StringTable.Get(53914),
                StringTable.Get(53954)
            );

            Tools.FillImageComboBoxList(_statusCombo,
                StringTable.Get(53580),
                StringTable.Get(53618)
            );

            // Unlike the other lists, this one is built item by item, so its edit values are
            // exactly 0 and 1; the image index -1 means no image is shown beside either entry.
            _customerKindCombo.Properties.Items.Add(new ImageComboBoxItem(
                StringTable.Get(54100),
                0,
                -1
            ));
            _customerKindCombo.Properties.Items.Add(new ImageComboBoxItem(
                StringTable.Get(54112),
                1,
                -1
            ));

            // Six entries, the longest list on the form; their order is the order they appear in
            // the dropdown.
            Tools.FillImageComboBoxList(comboBox_JURIDICALPERSON,
                StringTable.Get(54026),
                StringTable.Get(54048),
                StringTable.Get(54060),
                StringTable.Get(54068),
                StringTable.Get(54086),
                StringTable.Get(54092)
            );

            Tools.FillImageComboBoxList(_industryCombo,
                StringTable.Get(53774),
                StringTable.Get(53814)
            );

            // Five entries for the credit-rating choice.
            Tools.FillImageComboBoxList(_creditRatingCombo,
                StringTable.Get(53960),
                StringTable.Get(53982),
                StringTable.Get(53994),
                StringTable.Get(54002),
                StringTable.Get(54020)
            );

            Tools.FillImageComboBoxList(_accessCombo,
                StringTable.Get(53820),
                StringTable.Get(53862)
            );

            Tools.FillImageComboBoxList(_customerLevelCombo,
                StringTable.Get(53716),
                StringTable.Get(53768)
            );
        }

        /// <summary>
        /// Standard Windows Forms dispose pattern: the container of designer components is released
        /// only on an explicit dispose, never from a finalizer, and the base form is disposed in
        /// either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region 控件动作
        /// <summary>
        /// Button handler on the web editor: hands its text to the shell so the address opens
        /// outside the application.
        /// </summary>
        private void buttonEdit1_ButtonPressed(Object sender, ButtonPressedEventArgs e)
        {
            // The cast assumes the editor holds a string; an empty string stops here and nothing
            // is launched.
            var url = (String)_webTextEdit.EditValue;
            if (url == "") return;

            // The form's window handle goes with the call, and the action comes from the string
            // table rather than a literal.
            Api.ShellExecute(Handle, StringTable.Get(54124), url, null, null, 1);
        }

        /// <summary>
        /// Button handler on the email editor; it works like the web button, but the address is
        /// first given a string-table prefix before it is launched.
        /// </summary>
        private void buttonEdit2_ButtonPressed(Object sender, ButtonPressedEventArgs e)
        {
            var ks = (String)_emailTextEdit.EditValue;
            if (ks == "") return;

            // The prefix from entry 54148 is joined to the typed address, so the shell gets one
            // combined string instead of the bare address.
            Api.ShellExecute(Handle, StringTable.Get(54136), String.Concat(StringTable.Get(54148), ks), null, null, 1);
        }

        /// <summary>
        /// Shared change handler, so every editor wired to it causes RefreshState to run after each
        /// edit.
        /// </summary>
        private void OnEditChanged(Object sender, EventArgs e)
        {
            RefreshState();
        }
        #endregion

        #region 链接表动作
        /// <summary>
        /// Mouse handler on the linkman grid; it edits the focused row in a modal dialog and
        /// refreshes that row in place instead of reloading the whole grid.
        /// </summary>
        private void OpenLinkman(Object sender, MouseEventArgs e)
        {
            bool r;

            // Right and middle clicks are ignored, so only the left button opens the dialog.
            if (e.Button != MouseButtons.Left) return;

            // An ID of 0 is taken to mean there is no usable focused row, and nothing opens.
            Int32 Id = GetFocusedRowID(gridView1);
            r = (Id == 0);
            if (r) return;

            var f = new LinkmanInfoForm();
            f.Id = Id;

            // r is reused: it is true when the dialog was cancelled or closed any other way, so
            // the refresh below runs only after OK.
            r = (f.ShowDialog() != DialogResult.OK);
            if (!r)
            {
                // Assumes the grid is bound to a DataTable and that the edited row is still in it;
                // Select filters with a string-table expression formatted with the ID, and the
                // first match is taken.
                var t = (DataTable)gridControl1.DataSource;
                var ds = t.Select(String.Format(StringTable.Get(54166), Id));
                var r0 = ds[0];
                // A SqlRecord keyed by the ID copies fresh values from the query built by
                // PrepareLinkmanQuery into the existing DataRow, so the grid keeps its row object
                // and focus.
                var r2 = new SqlRecord(StringTable.Get(54176), Id);
                r2.FetchRow(r0, PrepareLinkmanQuery(String.Format(StringTable.Get(54204), Id)));
                // The row was changed directly in the table, so the view is told to redraw and
                // show the new values.
                gridView1.RefreshData();
            }

            // A dialog shown with ShowDialog is not disposed when it closes, so it is released
            // here after both the OK and the cancel path.
            f.Dispose();
        }

        /// <summary>
        /// Same flow as OpenLinkman, but for the contact grid, using CustomerContactInfoForm and
        /// PrepareContactQuery.
        /// </summary>
        private void OpenContact(Object sender, MouseEventArgs e)
        {
            bool r;

            if (e.Button != MouseButtons.Left) return;

            Int32 Id = GetFocusedRowID(gridView2);
            r = (Id == 0);
            if (r) return;

            var f = new CustomerContactInfoForm();
            // The contact dialog takes its key through salesContactId rather than Id.
            f.salesContactId = Id;

            r = (f.ShowDialog() != DialogResult.OK);
            if (!r)
            {
                // Finds the edited contact row in the DataTable bound to the second grid; as
                // above, the first match from Select is updated in place.
                var t = (DataTable)gridControl2.DataSource;
                var ds = t.Select(String.Format(StringTable.Get(54240), Id));
                var r0 = ds[0];
                // The key name and the filter for the reload come from their own string-table
                // entries, separate from the ones the linkman branch uses.
                var r2 = new SqlRecord(StringTable.Get(54250), Id);
                r2.FetchRow(r0, PrepareContactQuery(String.Format(StringTable.Get(54296), Id)));
                gridView2.RefreshData();
            }

            // Released whatever the dialog result, matching the linkman handler.
            f.Dispose();
        }
        #endregion
    }
}
