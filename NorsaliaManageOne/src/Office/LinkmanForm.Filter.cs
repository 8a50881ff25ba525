/*
 * Loads contact cards into a grid shown through a layout view, filtered by a SQL condition stored
 * in the tag of the clicked group menu item. A group click passes that tag to FilterData, which
 * builds the query, binds the resulting table, moves to the first card and then refreshes the
 * previous and next buttons. Small static helpers cast their object arguments to the concrete
 * control or event types.
 */
using System.Runtime.CompilerServices;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace Norsalia.ManageOne.Office
{
    public partial class LinkmanForm : XtraForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object form, bool performLayout) => ((XtraForm)form).ResumeLayout(performLayout);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextsDiffer(object left, object right)
        {
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDataSource(object grid, object dataSource) => ((GridControl)grid).DataSource = dataSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClickedItem(object args) => ((ItemClickEventArgs)args).Item;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemTag(object item) => ((BarItem)item).Tag;

        /// <summary>
        /// Loads the cards of the contacts the filter picks (all of them when it is empty).
        /// </summary>
        private void FilterData(string filter)
        {
            string sql = "SELECT * FROM LinkmanInfo";
            // The condition is appended verbatim after WHERE, and an empty filter leaves the query
            // unconditional.
            if (TextsDiffer(filter, ""))
                sql += " WHERE " + filter;
            SetGridDataSource(gridControl1, AppObjects.AccessDB.GetDataTable(sql + " ORDER BY Id", "LinkmanInfo"));
            // Moving first before updating the buttons means previous starts disabled, since the
            // focused handle is 0.
            layoutView1.MoveFirst();
            UpdateNavigationButtons();
        }

        private void UpdateNavigationButtons()
        {
            previousButton.Enabled = layoutView1.FocusedRowHandle > 0;
            // The row count check keeps next disabled when the filter returns no rows.
            nextButton.Enabled = layoutView1.RowCount > 0 && !layoutView1.IsLastRow;
        }

        // A group of the group menu shows its contacts; its tag is the filter.
        private void groupItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            FilterData((string)GetItemTag(GetClickedItem(e)));
        }
    }
}
