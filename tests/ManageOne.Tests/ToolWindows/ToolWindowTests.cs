/*
 * Opens each tool window alone and drives it through its private controls: text conversion between
 * simplified and traditional characters, text encryption with a key, tips saved and read back, the
 * chart wizard on a generated workbook and on an unreadable file, barcode export to PNG, and areas
 * nested in a tree. Windows that open dialogs run under Dialogs.Answer with message boxes answered
 * OK, and the tests that persist data check it by opening a second instance of the same window.
 * Files the tests write in the temp folder are deleted at the end of the test that made them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ManageOne.Tests.Core;
using ManageOne.Tests.Start;
using Norsalia.ManageOne;
using Norsalia.ManageOne.Utils;
using Xunit;

namespace ManageOne.Tests.ToolWindows
{
    [Collection("Database")]
    public class ToolWindowTests
    {
        /// <summary>
        /// Shorthand for Dialogs.Field, which reads a private field of the window by name.
        /// </summary>
        static T Field<T>(object form, string name) { return Dialogs.Field<T>(form, name); }

        [Fact]
        public void SimplifiedAndTraditionalBothWays()
        {
            using (TextGB2Big5Form form = new TextGB2Big5Form())
            {
                form.Show();
                // The same round trip runs with the local conversion box off and then on, and both
                // settings must give the same text.
                foreach (bool tables in new[] { false, true })
                {
                    Field<CheckEdit>(form, "chkLocalConvert").Checked = tables;
                    Field<MemoEdit>(form, "txtSource").Text = "中华人民共和国";
                    Field<SimpleButton>(form, "btnToBig5").PerformClick();
                    Assert.Equal("中華人民共和國", Field<MemoEdit>(form, "txtTarget").Text);
                    Field<MemoEdit>(form, "txtSource").Text = "中華人民共和國";
                    Field<SimpleButton>(form, "btnToGB").PerformClick();
                    Assert.Equal("中华人民共和国", Field<MemoEdit>(form, "txtTarget").Text);
                }
            }
        }

        [Fact]
        public void TextEncryptedWithAKeyDecryptsOnlyWithIt()
        {
            using (TextEncodeForm form = new TextEncodeForm())
            {
                form.Show();
                ButtonEdit key = Field<ButtonEdit>(form, "keyEdit");
                key.Text = "secret88";
                Field<MemoEdit>(form, "sourceMemo").Text = "合同价 12,000 元";
                // The key box's first button encrypts and its second decrypts, each from
                // sourceMemo into resultMemo.
                key.PerformClick(key.Properties.Buttons[0]);
                string cipher = Field<MemoEdit>(form, "resultMemo").Text;
                Assert.NotEqual("合同价 12,000 元", cipher);

                Field<MemoEdit>(form, "sourceMemo").Text = cipher;
                key.PerformClick(key.Properties.Buttons[1]);
                Assert.Equal("合同价 12,000 元", Field<MemoEdit>(form, "resultMemo").Text);

                key.Text = "another8";
                // The result is cleared first, so text left over from the correct decryption
                // cannot pass the last assert.
                Field<MemoEdit>(form, "resultMemo").Text = "";
                // A wrong key may throw or produce other text; either outcome is accepted, as long
                // as the plain text does not come back.
                try { key.PerformClick(key.Properties.Buttons[1]); } catch (Exception) { }
                Assert.NotEqual("合同价 12,000 元", Field<MemoEdit>(form, "resultMemo").Text);
            }
        }

        [Fact]
        public void NewTipIsThereWhenTheWindowOpensAgain()
        {
            using (TipForm form = new TipForm())
            {
                form.Show();
                DataNavigator navigator = Field<DataNavigator>(form, "dataNavigator");
                // Append starts a new row, and EndEdit commits it before the window is disposed,
                // so the second window can read it.
                navigator.OnButtonClick(navigator.Buttons.Append);
                Field<MemoEdit>(form, "memoText").Text = "请在周五前提交周报";
                navigator.OnButtonClick(navigator.Buttons.EndEdit);
            }
            using (TipForm form = new TipForm())
            {
                form.Show();
                DataTable tips = Field<DataNavigator>(form, "dataNavigator").DataSource;
                // The tip text is held in the CommCustomSrvAdd column of the navigator's table.
                Assert.Contains("请在周五前提交周报", tips.Select().Select(r => r["CommCustomSrvAdd"].ToString()));
            }
        }

        [Fact]
        public void WizardDrawsASeriesPerDataColumnWithTheChosenTitleAndType()
        {
            // The sheet has a month column and two region columns with two months of figures;
            // WriteXls returns the path of the file it writes.
            string file = ToolsTests.WriteXls("销量", new[] { new[] { "月份", "华北", "华南" }, new[] { "一月", "10", "12" }, new[] { "二月", "14", "9" } });

            ChartMainForm chart = new ChartMainForm();
            // The chart window is hosted as an MDI child, the way the main window shows it, and
            // the host is closed at the end.
            Form main = Dialogs.ShowAsChild(chart);
            Dialogs.Answer(() => chart.ShowWizardForm(), DialogResult.OK, delegate(Form window)
            {
                if (!(window is ChartWizardForm))
                    return;
                // 下一步 from each page, the focus on it as a user's click leaves it; a hidden page's button does not click.
                Next(window, "btnWelcomeNext");
                ButtonEdit data = Field<ButtonEdit>(window, "dataFileEdit");
                data.Text = file;
                // The private loader is called directly with the typed path instead of going
                // through the file button's dialog.
                window.GetType().GetMethod("LoadDataFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window, null);
                Field<TextEdit>(window, "titleTextEdit").Text = "区域销量";
                Next(window, "btnDataNext");
                // Index 4 is the type the asserts expect as Pie.
                Field<ImageListBoxControl>(window, "chartTypeListBox").SelectedIndex = 4;
                Next(window, "btnTypeNext");
                Next(window, "btnPreviewNext");
            });
            ChartControl control = Field<ChartControl>(chart, "chartControl");
            // The first column supplies the point arguments, and each of the other columns becomes
            // one series named by its header.
            Assert.Equal(new[] { "华北", "华南" }, control.Series.Select(s => s.Name).ToArray());
            Assert.All(control.Series, s => Assert.Equal(ViewType.Pie, s.View));
            // The first series takes the 华北 column, so its values are 10 and 14 for the two
            // months.
            Assert.Equal(new[] { 10.0, 14.0 }, control.Series[0].Points.Select(p => p.Values[0]).ToArray());
            Assert.Equal("区域销量", control.Titles.Single().Text);
            main.Close();
            File.Delete(file);
        }

        [Fact]
        public void WizardReportsADataFileItCannotRead()
        {
            string file = Path.GetTempFileName() + ".xls";
            File.WriteAllText(file, "not a workbook");
            using (ChartWizardForm wizard = new ChartWizardForm())
            {
                wizard.ChartDataFile = file;
                // The file is read when the window is shown, and the failure arrives as a single
                // message box.
                Assert.Contains("无法读取数据文件", Assert.Single(Dialogs.Answer(() => wizard.Show(), DialogResult.OK, null)));
            }
            File.Delete(file);
        }

        static void Next(Form wizard, string button)
        {
            SimpleButton next = Field<SimpleButton>(wizard, button);
            // The button gets the focus first, as a user's click would give it, so the page's
            // leave logic runs before the click.
            next.Focus();
            next.PerformClick();
            // Pumping messages lets the next page show before its button is looked up and clicked.
            Application.DoEvents();
        }

        [Fact]
        public void BarCodeIsSavedAsAPngOfTheDataTypedIn()
        {
            // A GUID name keeps parallel or repeated runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (BarCodeForm form = new BarCodeForm())
            {
                form.Show();
                ComboBoxEdit types = Field<ComboBoxEdit>(form, "typeCombo");
                types.SelectedItem = types.Properties.Items.Cast<Norsalia.BarCode.BarCodeTypeInfo>().Single(t => t.BarCodeType == Norsalia.BarCode.BarCodeType.CODE39);
                Field<TextEdit>(form, "dataEdit").Text = "MO42";
                ButtonEdit save = Field<ButtonEdit>(form, "fileEdit");
                save.Text = file;
                // The file box's second button saves the image to the typed path; a message box it
                // opens is answered OK.
                Dialogs.Answer(() => save.PerformClick(save.Properties.Buttons[1]), DialogResult.OK, null);
                Assert.Equal("MO42", Field<Norsalia.BarCode.BarCodeControl>(form, "barCodeControl").Data);
            }
            byte[] png = File.ReadAllBytes(file);
            // Every PNG file starts with the bytes 0x89 followed by the letters P, N and G, so
            // these four bytes show the file was written as PNG.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());
            File.Delete(file);
        }

        [Fact]
        public void CityAddedUnderAProvinceIsUnderItWhenReopened()
        {
            using (AreaInfoForm form = new AreaInfoForm())
            {
                form.Show();
                Field<TextEdit>(form, "nameEdit").Text = "河北省";
                // The first name is added at the top level; the child is added under the node
                // selected next.
                Field<SimpleButton>(form, "addTopButton").PerformClick();
                TreeView tree = Field<TreeView>(form, "areaTree");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "河北省");
                Field<TextEdit>(form, "nameEdit").Text = "石家庄市";
                Field<SimpleButton>(form, "addChildButton").PerformClick();
            }
            using (AreaInfoForm form = new AreaInfoForm())
            {
                form.Show();
                TreeNode province = Field<TreeView>(form, "areaTree").Nodes.Cast<TreeNode>().Single(n => n.Text == "河北省");
                // Single checks that the province has exactly one city under it after the window
                // is reopened.
                Assert.Equal("石家庄市", province.Nodes.Cast<TreeNode>().Single().Text);
            }
        }
    }
}
