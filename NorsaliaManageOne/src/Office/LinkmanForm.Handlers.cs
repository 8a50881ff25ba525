/*
 * Handles the contact card form's events: find, stepping back through cards, building a group
 * filter submenu from the database on load, and keeping the card view mode between sessions. Load
 * adds one submenu item per row the reader returns, then a final item with an empty Tag, all wired
 * to groupItem_ItemClick, and shows the data with an empty filter. The view mode is read from
 * SystemSettings.ContactViewMode on load and written back on close.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Office
{
    public partial class LinkmanForm : XtraForm
    {
        private void findItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!Integrity.Check(1004))
            {
                return;
            }

            LinkmanFindForm findForm = new LinkmanFindForm();
            if (findForm.ShowDialog() == DialogResult.OK)
            {
                // A RowNumber of -1 means no specific row was chosen, so the search text is
                // wrapped in two string-table fragments and used as a filter; otherwise the card
                // at that row handle is focused.
                if (findForm.RowNumber == -1)
                {
                    FilterData(StringTable.Get(102710) + findForm.FullText + StringTable.Get(102746));
                }
                else
                {
                    // BeginUpdate and EndUpdate wrap the clear and focus change so the view
                    // redraws once.
                    layoutView1.BeginUpdate();
                    layoutView1.ClearSelection();
                    layoutView1.FocusedRowHandle = findForm.RowNumber;
                    layoutView1.EndUpdate();
                }
            }

            findForm.Dispose();
        }

        private void previousButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Next is re-enabled before moving, and previous is disabled only when focus lands on
            // handle 0, for example after moving from handle 1.
            nextButton.Enabled = true;
            layoutView1.MoveBy(-1);
            var isNotSet = layoutView1.FocusedRowHandle != 0;
            if (isNotSet) return;
            previousButton.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Exceptions from disposing components are swallowed so base.Dispose still runs.
                try
                {
                    components.Dispose();
                }

                catch
                {
                }
            }

            base.Dispose(disposing);
        }

        private void layoutView1_CardExpanding(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            // Expanding a card is cancelled and replaced by a click on barButtonItem2.
            barButtonItem2.PerformClick();
            e.Allow = false;
        }

        private void LinkmanForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Stored as the enum member's name, which Load parses back.
            SystemSettings.ContactViewMode = layoutView1.OptionsView.ViewMode.ToString();
            Dispose();
        }

        private void LinkmanForm_Load(object sender, System.EventArgs e)
        {
            if (!Integrity.Check(1008))
            {
                return;
            }

            System.Data.Common.DbDataReader reader = AppObjects.AccessDB.GetDataReader(StringTable.Get(102754));
            BarButtonItem item;
            while (reader.Read())
            {
                var groupItem = new BarButtonItem();
                groupItem.Caption = reader[StringTable.Get(102810)].ToString();
                groupItem.Tag = StringTable.Get(102822) + reader[StringTable.Get(102836)];
                item = groupItem;
                item.ItemClick += new ItemClickEventHandler(groupItem_ItemClick);
                barSubItem1.AddItem(item);
            }

            reader.Close();
            var allItem = new BarButtonItem();
            allItem.Caption = StringTable.Get(102844);
            allItem.Tag = "";
            item = allItem;
            item.ItemClick += new ItemClickEventHandler(groupItem_ItemClick);
            barSubItem1.AddItem(item);
            // Starts a new group at the submenu's third link, which draws a separator before it.
            barSubItem1.ItemLinks[2].BeginGroup = true;
            FilterData("");
            // Enum.Parse throws if the saved text is not a LayoutViewMode member name.
            layoutView1.OptionsView.ViewMode = (DevExpress.XtraGrid.Views.Layout.LayoutViewMode)Enum.Parse(typeof(DevExpress.XtraGrid.Views.Layout.LayoutViewMode), SystemSettings.ContactViewMode);
        }
    }
}
