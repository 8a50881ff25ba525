/*
 * Shows a ribbon window for editing one rich-text record of the AfficheType table, keyed by Id,
 * with formatting, find and replace, file open and printing. The Load handler fills the name and
 * the RichTextBox from the record, or clears them when Id is 0, and then resets the modified
 * state. SelectionChanged and ModifiedChanged keep the format toggles, title and status label in
 * step with the text as it is edited. Saving writes the name, edId, the RTF rewritten by
 * ContentRtf and the current user. For a new record it then reads the inserted key back into Id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Norsalia.XmlObjects;
using Norsalia.Utils;

namespace Norsalia.ManageOne.Office
{
    /// <summary>
    /// DocumentEditForm ÕýÎÄ±à¼­´°¿Ú
    /// </summary>
    public partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
    {
        #region ³ÉÔ±±äÁ¿
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup3;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarEditItem edName;
        private DevExpress.XtraBars.BarEditItem edId;
        private DevExpress.XtraBars.BarLargeButtonItem btnSave;
        private DevExpress.XtraBars.BarStaticItem btnCanClose;
        private DevExpress.XtraBars.BarSubItem btnAlign;
        private DevExpress.XtraBars.BarSubItem btnView;
        private DevExpress.XtraBars.BarSubItem btnFile;
        private bool isFirst;
        /// <summary>
        /// Hold the open find and replace windows; both click handlers close these two before
        /// opening another, so at most one of them is shown at a time.
        /// </summary>
        DocumentFindTextForm dialogFind;
        DocumentReplaceTextForm dialogReplace;
        /// <summary>
        /// Key of the record being edited, with 0 meaning a new blank document; the Load handler
        /// reads it, so it must be set before the form is first shown, and after the first save of
        /// a new record it holds the inserted key.
        /// </summary>
        public int Id;
        private DevExpress.Utils.ImageCollection imagesDefault;
        private DevExpress.Utils.ImageCollection imagesSelect;
        private DevExpress.XtraBars.PopupControlContainer popupColor;
        private DevExpress.XtraBars.PopupMenu popToolStrip;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit chooseFontColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cboFontSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit cboLineSpace;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage5;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        /// <summary>
        /// False after Load and true once btnAdd_Click has written the record, so a caller can
        /// check after the window closes whether anything was stored.
        /// </summary>
        public bool Saved;
        string vFileName = "";
        private System.ComponentModel.IContainer components2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edRichHeight;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cbxFontSize1;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit lueFontColor;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        public DevExpress.Utils.ImageCollection TitleImages;
        #endregion

        #region ¹¹Ôìº¯Êý
        public DocumentEditForm()
        {
            // The designer components must exist before InitializeEditor and before the handlers
            // are attached, because both use richTextBox.
            InitializeComponent();
            InitializeEditor();
            richTextBox.SelectionChanged += new EventHandler(rtbContent_SelectionChanged);
            richTextBox.ModifiedChanged += new EventHandler(rtbContent_ModifiedChanged);
        }
        #endregion

        #region ¸÷ÖÖÊÂ¼þ
        /// <summary>
        /// Writes the name, edId, the content and the current user into the record for Id; the
        /// content goes through ContentRtf rather than the raw Rtf so that characters above 127 are
        /// kept.
        /// </summary>
        private void btnAdd_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SqlRecord doc = new SqlRecord(AppTable.AfficheType, Id);

            // A null or empty name shows an error and returns before any field is set, so nothing
            // is written.
            if (edName.EditValue == null || edName.EditValue.ToString() == "")
            {
                Tools.ShowError("²åÈëÐÂ¼Ç¼Îó¹Ê, ´úÂë²»ÄÜÎª0!");
                return;
            }

            doc[AppTable.AfficheType_TypeName] = edName.EditValue;
            doc[AppTable.AfficheType_Id] = edId.EditValue;
            doc[AppTable.AfficheType_Content] = ContentRtf();
            doc[AppTable.AfficheType_MakeUserId] = AppObjects.CurrentUser.ToString();
            doc.Save();

            // An Id of zero means a new record. Once it is saved, Id becomes the key of the row
            // this save inserted, so a second save of the same window targets that row and adds
            // no further record.
            if (Id == 0)
            {
                // @@IDENTITY gives the last identity value inserted on the connection, so this
                // read has to follow doc.Save() with no other insert in between.
                Id = (int)AppObjects.AccessDB.GetValue("SELECT @@IDENTITY");
            }

            UpdateText();
            Saved = true;
        }
        private void btnCut_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            richTextBox.Cut();
        }
        private void btnSearch_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closing both windows first keeps one find or replace window open at a time,
            // whichever button was pressed.
            if (dialogReplace != null) dialogReplace.Close();
            if (dialogFind != null) dialogFind.Close();
            // The window gets the editor to search and the bounds of the MDI parent, or of this
            // form when it has none; AddOwnedForm keeps it above this form and closes it with this
            // form.
            dialogFind = new DocumentFindTextForm(richTextBox, (MdiParent ?? this).Bounds);
            AddOwnedForm(dialogFind);
            dialogFind.Show();
        }
        private void btnSelectAll_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectAllText();
        }
        private void btnBullets_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            richTextBox.SelectionBullet = bulletItem.Down;
            UpdateFormatButtons();
        }
        private void btnBold_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Replaces the font of the whole selection with the boxes' name and size plus all
            // three style toggles, so a selection that mixed fonts ends up with one font.
            richTextBox.SelectionFont = new Font(SelectFont, GetSelectedFontStyle());
        }
        private void btnAlign_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When more than one toggle is down, the later checks overwrite the earlier ones, so
            // Right wins over Center and Center over Left.
            if (alignLeftItem.Down)
                richTextBox.SelectionAlignment = HorizontalAlignment.Left;
            if (alignCenterItem.Down)
                richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            if (alignRightItem.Down)
                richTextBox.SelectionAlignment = HorizontalAlignment.Right;
            // Resets every toggle from the alignment actually applied, so only one alignment
            // button stays down.
            UpdateFormatButtons();
        }
        private void btnReplace_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (dialogReplace != null) dialogReplace.Close();
            if (dialogFind != null) dialogFind.Close();
            // Same steps as btnSearch_Click, but opens the replace window.
            dialogReplace = new DocumentReplaceTextForm(richTextBox, (MdiParent ?? this).Bounds);
            AddOwnedForm(dialogReplace);
            dialogReplace.Show();
        }
        private void btnOpen_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "´«Í³ÎÄ±¾ÎÄµµ (*.doc)|*.doc|ËùÓÐÎÄ¼þ (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A .doc is loaded as rich text, or as plain text when it is not rich text; any
                // other file is loaded as plain text.
                if (openFileDialog1.FilterIndex == 1)
                {
                    try
                    {
                        // LoadFile throws ArgumentException when the file is not valid RTF, and
                        // the catch then reads the same file again as plain text.
                        richTextBox.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.RichText);
                    }
                    catch (ArgumentException)
                    {
                        richTextBox.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.PlainText);
                    }
                }
                else if (openFileDialog1.FilterIndex == 2)
                    richTextBox.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.PlainText);
                else
                    richTextBox.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.PlainText);
            }
            // Runs even when the dialog is cancelled; it only shows edId and refreshes the title.
            UpdateText();
        }
        private void btnPrint_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // One reader is shared by every PrintPage call of this job, so each page carries on
            // where the last one stopped; only the plain Text is printed, without its formatting.
            System.IO.StringReader StringReader = new StringReader(richTextBox.Text);

            PrintDocument pd = new PrintDocument();
            pd.PrintPage += delegate(object o, PrintPageEventArgs ev) { PrintText(StringReader, ev); };

            PrintDialog pdl = new PrintDialog();
            pdl.Document = pd;

            // Cancelling the dialog returns before anything is sent to the printer.
            if (pdl.ShowDialog() != DialogResult.OK) return;

            pd.Print();
        }
        private void btnClose_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
        private void btnUndo_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            richTextBox.Undo();
            UpdateUndoRedoButtons();
        }
        private void btnRedo_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            richTextBox.Redo();
            UpdateUndoRedoButtons();
        }
        private void btnCopy_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            richTextBox.Copy();
        }
        private void btnDelete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Setting SelectedText to empty removes the selection; with no selection nothing
            // changes.
            richTextBox.SelectedText = "";
        }
        private void btnFontColor_ColorChanged(object sender, EventArgs e)
        {
            richTextBox.SelectionColor = (Color)fontColorEdit.EditValue;
        }
        private void btnPaste_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            richTextBox.Paste();
            // Copies the editor's flag and then refreshes the title, the toggles and the status
            // label, because a paste can change both text and formatting at once.
            this.Modified = richTextBox.Modified;
            UpdateTitle();
            UpdateFormatButtons();
            NotifyContentChanged();
        }
        private void rtbContent_TextChanged(object sender, EventArgs e)
        {
            UpdateUndoRedoButtons();
        }
        #endregion

        #region 编辑器状态
        public bool Modified;

        private void InitializeEditor()
        {
            // Fills the font-name list with every installed family and sets the colour editor to
            // the editor's default text colour.
            foreach (FontFamily family in FontFamily.Families)
                fontNameRepository.Items.Add(family.Name);
            fontColorEdit.EditValue = richTextBox.ForeColor;
        }

        /// <summary>
        /// 载入 Id 所指的文档；Id 为 0 时为空白的新文档
        /// </summary>
        private void DocumentEditForm_Load(object sender, EventArgs e)
        {
            // The record is built for every Id, but for Id 0 none of its fields are read.
            SqlRecord doc = new SqlRecord(AppTable.AfficheType, Id);
            Saved = false;
            // Mono's RichTextBox keeps a find's selection when its text is replaced, and SelectionFont then fails.
            richTextBox.Select(0, 0);
            // A new document starts with an empty name, no code and an empty editor.
            if (Id == 0)
            {
                edName.EditValue = "";
                edId.EditValue = null;
                richTextBox.Clear();
            }
            else
            {
                edName.EditValue = doc[AppTable.AfficheType_TypeName].ToString();
                edId.EditValue = Id;
                // The stored content is assigned as RTF, so it is expected to be in the form that
                // ContentRtf writes.
                richTextBox.Rtf = doc[AppTable.AfficheType_Content].ToString();
            }
            // Clears both flags after filling the editor, so loading does not count as an edit and
            // the title carries no " *".
            richTextBox.Modified = false;
            Modified = false;
            UpdateTitle();
            UpdateFormatButtons();
            UpdateUndoRedoButtons();
        }

        private void DocumentEditForm_Shown(object sender, EventArgs e)
        {
            richTextBox.Focus();
        }

        private void rtbContent_SelectionChanged(object sender, EventArgs e)
        {
            UpdateFormatButtons();
        }

        private void rtbContent_ModifiedChanged(object sender, EventArgs e)
        {
            Modified = richTextBox.Modified;
            UpdateTitle();
            NotifyContentChanged();
        }

        private void SelectAllText()
        {
            richTextBox.Focus();
            richTextBox.SelectAll();
        }

        /// <summary>
        /// 选中文字的字体：字体框中的字体名和字号，未选时为选中文字原来的
        /// </summary>
        private Font SelectFont
        {
            get
            {
                // SelectionFont is null when the selection mixes fonts; the editor's own font is
                // then the fallback for both name and size.
                Font font = richTextBox.SelectionFont ?? richTextBox.Font;
                string name = Convert.ToString(fontNameEdit.EditValue);
                float size;
                // A size that does not parse or is not positive falls back to the current one:
                // with "abc" or "0" in the size box and 12 pt text, the result is 12 pt.
                if (!float.TryParse(Convert.ToString(fontSizeEdit.EditValue), out size) || size <= 0)
                    size = font.Size;
                // An empty name box keeps the current family, so a font is built even when nothing
                // was picked.
                return new Font(name == "" ? font.FontFamily.Name : name, size);
            }
        }

        private FontStyle GetSelectedFontStyle()
        {
            FontStyle style = FontStyle.Regular;
            if (boldItem.Down) style |= FontStyle.Bold;
            if (italicItem.Down) style |= FontStyle.Italic;
            if (underlineItem.Down) style |= FontStyle.Underline;
            return style;
        }

        /// <summary>
        /// 按选中文字的格式设置各格式按钮
        /// </summary>
        private void UpdateFormatButtons()
        {
            // When the selection mixes fonts SelectionFont is null, and the bold, italic and
            // underline toggles keep their previous state.
            Font font = richTextBox.SelectionFont;
            if (font != null)
            {
                boldItem.Down = font.Bold;
                italicItem.Down = font.Italic;
                underlineItem.Down = font.Underline;
            }
            // The bullet and alignment toggles always follow the selection; exactly one alignment
            // toggle ends up down.
            bulletItem.Down = richTextBox.SelectionBullet;
            alignLeftItem.Down = richTextBox.SelectionAlignment == HorizontalAlignment.Left;
            alignCenterItem.Down = richTextBox.SelectionAlignment == HorizontalAlignment.Center;
            alignRightItem.Down = richTextBox.SelectionAlignment == HorizontalAlignment.Right;
        }

        private void UpdateUndoRedoButtons()
        {
            // Both undo items follow CanUndo and fontOptionsItem follows CanRedo; call this after
            // any undo, redo or text change.
            undoItem.Enabled = largeUndoItem.Enabled = richTextBox.CanUndo;
            fontOptionsItem.Enabled = richTextBox.CanRedo;
        }

        /// <summary>
        /// 保存或打开文件后更新代码和标题
        /// </summary>
        private void UpdateText()
        {
            // edId is only filled once Id is nonzero, so a document that was never saved keeps an
            // empty code.
            if (Id != 0)
                edId.EditValue = Id;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            // The name plus " *" while modified: a name "Notice" with unsaved edits gives the
            // title "Notice *".
            Text = Convert.ToString(edName.EditValue) + (Modified ? " *" : "");
        }

        private void NotifyContentChanged()
        {
            // The status label shows the modified text while Modified is true and is blank
            // otherwise.
            statusLabel.Caption = Modified ? "已修改" : "";
        }

        /// <summary>
        /// 正文的 RTF。Mono 的 RichTextBox 把大于 127 的字符写成 \' 加不定长的十六进制码，读回时只取两位；
        /// 这里按正文中这些字符的次序改写为 RTF 的 \uN?。
        /// </summary>
        private string ContentRtf()
        {
            string rtf = richTextBox.Rtf;
            string text = richTextBox.Text;
            StringBuilder result = new StringBuilder();
            int next = 0;
            // Copies the RTF one character at a time, and next walks through Text in step with the
            // \' escapes, so the n-th escape is paired with the n-th character of Text above 127.
            for (int i = 0; i < rtf.Length; i++)
            {
                // A backslash followed by an apostrophe starts a hex escape; when Text has no
                // unmatched character above 127 left, the escape is copied unchanged.
                if (rtf[i] == '\\' && i + 1 < rtf.Length && rtf[i + 1] == '\'')
                {
                    // Characters up to 127 are written literally in the RTF and have no escape, so
                    // they are skipped here.
                    while (next < text.Length && text[next] <= 127)
                        next++;
                    if (next < text.Length)
                    {
                        char c = text[next++];
                        result.Append("\\u").Append((short)c).Append('?');
                        // Skips the apostrophe and as many hex digits as the character's code has;
                        // for 'é' (0xE9) i moves by 3 and the loop's increment then passes \'e9.
                        i += 1 + ((int)c).ToString("X").Length;
                        continue;
                    }
                }
                result.Append(rtf[i]);
                // Copies the character after any other backslash together with it, so an escaped
                // backslash followed by an apostrophe is never taken as the start of a hex escape.
                if (rtf[i] == '\\' && i + 1 < rtf.Length)
                    result.Append(rtf[++i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// 打印一页文字，未打完时接着打下一页
        /// </summary>
        private void PrintText(StringReader reader, PrintPageEventArgs e)
        {
            // Draws one page of unwrapped lines in the editor's font, in black, from the top-left
            // corner of the margins.
            Font font = richTextBox.Font;
            float y = e.MarginBounds.Top;
            string line;
            // The height check comes before ReadLine, so a line is only taken from the reader once
            // it fits on this page, and no line is lost at a page break.
            while (y + font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom && (line = reader.ReadLine()) != null)
            {
                e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                y += font.GetHeight(e.Graphics);
            }
            // Another page is requested while the reader still holds text; the next PrintPage call
            // continues from the same reader.
            e.HasMorePages = reader.Peek() != -1;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components together with the form when it is disposed
            // explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
