/*
 * Lets the user browse, add, edit and delete the shared texts of type 'T' in the pubCommCustomSrv
 * table. On load the rows are read into a DataTable that feeds the navigator, and the memo is
 * bound to the current row, so moving the navigator moves the memo. Append or the custom button
 * unlock the memo and swap the button set, while Save, Cancel or any move lock it again. Saves and
 * deletes go through SqlRecord, keyed by the row ID held in the memo's Tag.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.Utils
{
    public partial class TipForm : DevExpress.XtraEditors.XtraForm
    {
        public TipForm()
        {
            InitializeComponent();
        }

        private void TipForm_Load(object sender, System.EventArgs e)
        {
            System.Data.DataTable table = AppObjects.AccessDB.GetDataTable("select CommCustomSrvID, CommCustomSrvAdd from pubCommCustomSrv where CommCustomType='T'", "pubCommCustomSrv");

            dataNavigator.DataSource = table;

            memoText.DataBindings.Add("Text", table, "CommCustomSrvAdd");
            // Tag carries the row ID that save and delete use; a row with no ID yet binds DBNull,
            // whose text is empty.
            memoText.DataBindings.Add("Tag", table, "CommCustomSrvID");
        }

        private void dataNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            NavigatorButtonType buttonType = e.Button.ButtonType;

            if (buttonType == NavigatorButtonType.EndEdit)
            {
                bool hasText = memoText.Text != "";

                if (hasText)
                {
                    int id = 0;

                    // An empty Tag leaves id at 0, as for a newly appended row.
                    if (memoText.Tag != null && memoText.Tag.ToString() != "")
                        id = (int)memoText.Tag;

                    SqlRecord record = new SqlRecord("pubCommCustomSrv", id);
                    record["CommCustomSrvAdd"] = memoText.Text;
                    record["CommCustomType"] = "T";
                    record.Save();

                    ExitEditMode();
                }
                else
                {
                    // Marking the click handled stops the navigator from ending the edit, so the
                    // memo stays open for input.
                    e.Handled = true;

                    Tools.ShowInfo("没有需要保存的修改");
                }
            }
            else
                if (buttonType == NavigatorButtonType.Remove)
                {
                    if (Tools.ShowConfirm("确定要删除此文本吗？"))
                    {
                        int id;

                        // With no ID bound, the row is found by its text; quotes are doubled for
                        // the SQL literal, so O'Neil becomes O''Neil.
                        if (memoText.Tag == null || memoText.Tag.ToString() == "")
                            id = (int)AppObjects.AccessDB.GetValue("select CommCustomSrvID from pubCommCustomSrv where CommCustomType='T' and CommCustomSrvAdd='" + (memoText.Text ?? string.Empty).Replace("'", "''") + "'", 0);
                        else
                            id = (int)memoText.Tag;

                        // A zero id touches no stored record, yet the click stays unhandled, so
                        // the navigator still removes the row from the table.
                        if (id != 0)
                            new SqlRecord("pubCommCustomSrv", id).Delete();
                    }
                    else
                        e.Handled = true;
                }
                else
                    if (buttonType == NavigatorButtonType.Append)
                        EnterEditMode();
                    else
                        if (buttonType == NavigatorButtonType.CancelEdit)
                            ExitEditMode();
                        else
                            if (buttonType == NavigatorButtonType.Custom)
                                EnterEditMode();
                            else
                                if (buttonType == NavigatorButtonType.First
                                    || buttonType == NavigatorButtonType.Prev
                                    || buttonType == NavigatorButtonType.Next
                                    || buttonType == NavigatorButtonType.Last)
                                    ExitEditMode();
        }

        void EnterEditMode()
        {
            dataNavigator.Buttons.EndEdit.Visible = true;
            dataNavigator.Buttons.CancelEdit.Visible = true;
            dataNavigator.Buttons.Append.Visible = false;
            dataNavigator.Buttons.Remove.Visible = false;
            // Index 0 is the one custom button added with the form's layout; hiding it with Append
            // and Remove leaves Save and Cancel beside the move buttons.
            dataNavigator.Buttons.CustomButtons[0].Visible = false;

            memoText.Enabled = true;
        }

        /// <summary>
        /// Called after a save, on Cancel and on First, Prev, Next or Last, so the memo is locked
        /// whenever the current row changes.
        /// </summary>
        void ExitEditMode()
        {
            dataNavigator.Buttons.EndEdit.Visible = false;
            dataNavigator.Buttons.CancelEdit.Visible = false;

            dataNavigator.Buttons.Append.Visible = true;
            dataNavigator.Buttons.Remove.Visible = true;
            dataNavigator.Buttons.CustomButtons[0].Visible = true;

            memoText.Enabled = false;
        }
    }
}
