/*
 * Tests the contact import steps that follow the choice of a file. The mapping form pairs source
 * columns with destination columns, and the import form filters a generated .xls sheet and
 * previews the rows kept. Each test fills in the inputs a user would pick and then clicks the
 * form's buttons.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ManageOne.Tests.Core;
using ManageOne.Tests.Start;
using Norsalia.ManageOne.Office;
using Xunit;

namespace ManageOne.Tests.Office
{
    // The import window checks the file's extension against hidden text, so it lists no sheets or columns of its own;
    // these tests give it the sheet and the columns and run what follows.
    public class LinkmanImportTests
    {
        [Fact]
        public void FieldMappingLinksEachSheetColumnToTheDestinationOfItsName()
        {
            using (LinkmanImportFieldMappingForm form = new LinkmanImportFieldMappingForm())
            {
                // 手机号码 has no destination of exactly that name, yet it is expected to map to 手机,
                // which its name begins with, while 姓名 and 备注 map to themselves.
                form.srcColumns = new[] { "姓名", "手机号码", "备注" };
                form.destColumns = new[] { "姓名", "电话", "手机", "备注" };
                form.Show();
                Dialogs.Field<SimpleButton>(form, "btnCheck").PerformClick();
                Hashtable map = form.MapFields;
                Assert.Equal(new object[] { "姓名", "手机", "备注" }, new[] { map["姓名"], map["手机号码"], map["备注"] });
            }
        }

        [Fact]
        public void PreviewShowsTheRowsTheFilterKeepsWithEveryColumn()
        {
            // Two of the three data rows are in 北京, so the filter keeps the first and third; the
            // third has an empty 备注.
            string file = ToolsTests.WriteXls("通讯录", new[] { new[] { "姓名", "城市", "备注" }, new[] { "李雷", "北京", "老客户" }, new[] { "韩梅梅", "上海", "新客户" },
                new[] { "王刚", "北京", "" } });
            using (LinkmanImportForm form = new LinkmanImportForm())
            {
                form.Show();
                form.Controls["fileEdit"].Text = file;
                ComboBoxEdit sheets = Dialogs.Field<ComboBoxEdit>(form, "sheetCombo");
                // The sheet is added to the combo by hand and selected, as the window does after
                // listing a file's sheets.
                sheets.Properties.Items.Add("通讯录");
                sheets.SelectedIndex = 0;
                // as SetStatus enables them once a sheet is listed
                Dialogs.Field<SimpleButton>(form, "filterButton").Enabled = Dialogs.Field<SimpleButton>(form, "viewButton").Enabled = true;

                Dialogs.Answer(() => Dialogs.Field<SimpleButton>(form, "filterButton").PerformClick(), DialogResult.OK, delegate(Form window)
                {
                    if (!(window is LinkmanImportFilterForm))
                        return;
                    // The filter uses the sheet's header 城市 as a column name.
                    Dialogs.Field<FilterControl>(window, "filterControl").FilterString = "城市 = '北京'";
                    Dialogs.Field<SimpleButton>(window, "buttonOK").PerformClick();
                });
                DataTable shown = null;
                var msgs = Dialogs.Answer(() => Dialogs.Field<SimpleButton>(form, "viewButton").PerformClick(), DialogResult.OK, delegate(Form window)
                {
                    if (!(window is LinkmanImportViewForm))
                        return;
                    // Copy keeps the rows readable after the preview window, which is closed right
                    // away.
                    shown = ((LinkmanImportViewForm)window).TableSource.Copy();
                    window.Close();
                });
                // The preview must raise no message box, and the first row kept is 李雷's with 备注
                // 老客户.
                Assert.Empty(msgs);
                Assert.Equal(2, shown.Rows.Count);
                Assert.Equal("老客户", shown.Rows[0]["备注"]);
            }
            File.Delete(file);
        }
    }
}
