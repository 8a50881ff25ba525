/*
 * Runs the document windows end to end against the database. A category and a document are created
 * through DocumentMainForm and written and searched in DocumentEditForm. They are then read back
 * from the database and by opening a fresh editor and main form. Other tests cover saving under a
 * given Id, opening a text file through the file dialog, a category without a name, find and
 * replace, and the query box. The class is in the Database collection, so rows added by one test
 * are seen by the others; the grid's count is compared with a count of the same table, not a fixed
 * number.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Office;
using Xunit;

namespace ManageOne.Tests.Office
{
    [Collection("Database")]
    public class DocumentTests
    {
        /// <summary>
        /// Each bar item is reached by its field name and clicked, which runs its click handler.
        /// </summary>
        static void Click(object form, string item)
        {
            Dialogs.Field<BarItem>(form, item).PerformClick();
        }

        [Fact]
        public void CategoryAndDocumentAreSavedAndOpenAgain()
        {
            DocumentMainForm documents = new DocumentMainForm();
            Form main = Dialogs.ShowAsChild(documents);
            // The callback names the new category and confirms; windows of other types are
            // ignored.
            Dialogs.Answer(() => Click(documents, "TypeAddButton"), DialogResult.OK, delegate(Form window)
            {
                if (!(window is DocumentTypeForm))
                    return;
                window.Controls["nameEdit"].Text = "合同";
                Dialogs.Click(window, "okButton");
            });
            NavBarGroup group = Dialogs.Field<NavBarGroup>(documents, "LeftMngGroup");
            // The new category is expected to be the group's only link, so no other test in the
            // collection may add a category first.
            Assert.Equal("合同", Assert.Single(group.ItemLinks).Item.Caption);

            int saved = 0;
            Dialogs.Answer(() => Click(documents, "DocNewButton"), DialogResult.OK, delegate(Form editor)
            {
                if (!(editor is DocumentEditForm))
                    return;
                Dialogs.Field<BarEditItem>(editor, "edName").EditValue = "报价单";
                Dialogs.Field<RichTextBox>(editor, "richTextBox").Text = "第一版";
                // Saving twice with different text checks that the second save updates the same
                // document; its Id is read after both saves.
                Click(editor, "newItem");
                Dialogs.Field<RichTextBox>(editor, "richTextBox").Text = "第二版";
                Click(editor, "newItem");
                saved = (int)Dialogs.Field<BarEditItem>(editor, "edId").EditValue;
                // The find runs inside the editor and leaves a selection, which the next new
                // document must not keep.
                Click(editor, "findItem");
                Form find = Dialogs.Field<Form>(editor, "dialogFind");
                find.Controls["textFind"].Text = "二版";
                Dialogs.Click(find, "buttonFind");
                editor.Close();
            });
            // Exactly one row under the name shows that the second save updated the first and did
            // not insert again; the grid then has to list every row of the table.
            Assert.Equal(1, AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM AfficheType WHERE TypeName = '报价单'"));
            Assert.Equal(AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM AfficheType"), Dialogs.Field<GridView>(documents, "gridView1").RowCount);

            // the window reuses its editor: a new document starts blank, the find's selection gone
            Dialogs.Answer(() => Click(documents, "DocNewButton"), DialogResult.OK, delegate(Form editor)
            {
                if (!(editor is DocumentEditForm))
                    return;
                Assert.Equal("", Dialogs.Field<RichTextBox>(editor, "richTextBox").Text);
                editor.Close();
            });
            main.Close();

            // A new editor given the saved Id loads that document when shown; TrimEnd drops any
            // line end the rich text box adds.
            using (DocumentEditForm editor = new DocumentEditForm())
            {
                editor.Id = saved;
                editor.Show();
                Assert.Equal("第二版", Dialogs.Field<RichTextBox>(editor, "richTextBox").Text.TrimEnd());
                Assert.Equal("报价单", Dialogs.Field<BarEditItem>(editor, "edName").EditValue);
            }
            // A fresh main form, not shown, lists the category again, so it was stored and not
            // only displayed.
            documents = new DocumentMainForm();
            Assert.Equal("合同", Assert.Single(Dialogs.Field<NavBarGroup>(documents, "LeftMngGroup").ItemLinks).Item.Caption);
            documents.Dispose();
        }

        [Fact]
        public void DocumentSavedUnderItsCodeIsSavedAgainUnderIt()
        {
            // Id 9001 is inserted as a neighbour of the 9000 the editor is given, to show that
            // saving 9000 twice leaves other rows alone.
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO AfficheType (Id, TypeName, Content) VALUES (9001, '旧通知', '')");
            using (DocumentEditForm editor = new DocumentEditForm())
            {
                editor.Show();
                Dialogs.Field<BarEditItem>(editor, "edName").EditValue = "新通知";
                Dialogs.Field<BarEditItem>(editor, "edId").EditValue = 9000;
                Dialogs.Field<RichTextBox>(editor, "richTextBox").Text = "draft";
                Click(editor, "newItem");
                Dialogs.Field<RichTextBox>(editor, "richTextBox").Text = "final";
                // The second save must overwrite row 9000 and not create a new one.
                Click(editor, "newItem");
            }
            Assert.Equal("旧通知", AppObjects.AccessDB.GetValue("SELECT TypeName FROM AfficheType WHERE Id = 9001"));
            Assert.Contains("final", (string)AppObjects.AccessDB.GetValue("SELECT Content FROM AfficheType WHERE Id = 9000"));
        }

        [Fact]
        public void TextFileOpensInTheEditorWithItsLines()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "第一行\n第二行\n");
            using (DocumentEditForm editor = new DocumentEditForm())
            {
                editor.Show();
                // the file dialog's second file type, all files
                Dialogs.Answer(() => Click(editor, "fileItem"), DialogResult.OK, delegate(Form window)
                {
                    // The callback acts only on a window with exactly two controls whose type is
                    // ComboBox itself, taken as file type and then file name.
                    ComboBox[] boxes = window.Controls.OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)).ToArray();
                    if (boxes.Length != 2)
                        return;
                    boxes[0].SelectedIndex = 1;
                    boxes[1].Text = file;
                    window.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                });
                // Take(2) ignores any empty line after the trailing newline.
                Assert.Equal(new[] { "第一行", "第二行" }, Dialogs.Field<RichTextBox>(editor, "richTextBox").Lines.Take(2).ToArray());
            }
            File.Delete(file);
        }

        [Fact]
        public void CategoryNeedsAName()
        {
            using (DocumentTypeForm type = new DocumentTypeForm())
            {
                type.Show();
                // OK with an empty name is expected to show exactly one message box and leave the
                // dialog open with Id 0.
                Assert.Single(Dialogs.Answer(() => Dialogs.Click(type, "okButton"), DialogResult.OK, null));
                Assert.NotEqual(DialogResult.OK, type.DialogResult);
                Assert.Equal(0, type.Id);
            }
        }

        [Fact]
        public void FindAndReplaceAllWorkInTheEditorText()
        {
            using (DocumentEditForm editor = new DocumentEditForm())
            {
                editor.Show();
                RichTextBox text = Dialogs.Field<RichTextBox>(editor, "richTextBox");
                text.Text = "abc Abc abc";

                Click(editor, "findItem");
                Form find = Dialogs.Field<Form>(editor, "dialogFind");
                find.Controls["textFind"].Text = "Abc";
                Dialogs.Field<CheckEdit>(find, "checkMatchCase").Checked = true;
                Dialogs.Click(find, "buttonFind");
                // With match case on, the find skips the lowercase "abc" at 0 and selects "Abc" at
                // index 4.
                Assert.Equal(4, text.SelectionStart);

                Click(editor, "replaceItem");
                Form replace = Dialogs.Field<Form>(editor, "dialogReplace");
                replace.Controls["textFind"].Text = "abc";
                replace.Controls["textReplace"].Text = "xy";
                // The replace dialog's match case is left off, so all three spellings are replaced
                // and the single message reports the count of 3.
                string message = Assert.Single(Dialogs.Answer(() => Dialogs.Click(replace, "buttonReplaceAll"), DialogResult.OK, null));
                Assert.Equal("xy xy xy", text.Text);
                Assert.Contains("3", message);
            }
        }

        [Fact]
        public void QueryBoxFiltersTheDocumentList()
        {
            // Two rows are added straight into the table; of all the document names the
            // collection's tests add, only 会议纪要 contains 纪要.
            AppObjects.AccessDB.ExecuteNoQuery("INSERT INTO AfficheType (TypeName, Content) VALUES ('年度计划', ''), ('会议纪要', '')");
            using (DocumentMainForm documents = new DocumentMainForm())
            {
                documents.Show();
                documents.Controls.Find("QueryTextEdit", true)[0].Text = "纪要";
                ((Button)documents.Controls.Find("QueryButton", true)[0]).PerformClick();
                DataTable rows = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(documents, "gridControl1").DataSource;
                Assert.Equal("会议纪要", ((DataRow)Assert.Single(rows.Rows))["TypeName"]);
            }
        }
    }
}
