using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using NorsaLia.XmlObjects;
using NorsaLia.Utils;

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
        private DevExpress.XtraBars.BarButtonItem btnBullets;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem btnAlignLeft;
        private DevExpress.XtraBars.BarButtonItem btnAlignCenter;
        private DevExpress.XtraBars.BarButtonItem btnAlignRight;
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
        private DevExpress.XtraBars.BarEditItem cbxFontName;
        private DevExpress.XtraBars.BarEditItem edName;
        private DevExpress.XtraBars.BarEditItem edId;
        private DevExpress.XtraBars.BarEditItem edFontColor;
        private DevExpress.XtraBars.BarLargeButtonItem btnSave;
        private DevExpress.XtraBars.BarStaticItem btnCanClose;
        private DevExpress.XtraBars.BarSubItem btnAlign;
        private DevExpress.XtraBars.BarSubItem btnView;
        private DevExpress.XtraBars.BarSubItem btnFile;
        private bool isFirst;
        DocumentFindTextForm dialogFind;
        DocumentReplaceTextForm dialogReplace;
        private System.ComponentModel.IContainer components;
        public int Id;
        private DevExpress.Utils.ImageCollection imagesDefault;
        private DevExpress.Utils.ImageCollection imagesSelect;
        private DevExpress.XtraBars.PopupControlContainer popupColor;
        private DevExpress.XtraBars.PopupMenu popToolStrip;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit chooseFontColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cboFontSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit cboLineSpace;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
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
        private System.Windows.Forms.RichTextBox rtbContent;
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
            // are attached, because both use rtbContent.
            InitializeComponent();
            InitializeEditor();
            // These handlers are attached after setup, so formatting applied during initialisation
            // does not set off the selection and modified-state handlers.
            rtbContent.SelectionChanged += new EventHandler(rtbContent_SelectionChanged);
            rtbContent.ModifiedChanged += new EventHandler(rtbContent_ModifiedChanged);
        }
        #endregion

        #region ¸÷ÖÖÊÂ¼þ
        /// <summary>
        /// Saves the editor's name, code and RTF body as one record of the AfficheType table, keyed
        /// by Id. An empty or null name cancels the save before anything is written, so no record
        /// is ever stored without a name.
        /// </summary>
        private void btnAdd_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SqlRecord doc = new SqlRecord(AppTable.AfficheType, Id);

            // ToString() is only called after the null check, so a null edit value never throws
            // here.
            if (edName.EditValue == null || edName.EditValue.ToString() == "")
            {
                Tools.ShowError("²åÈëÐÂ¼Ç¼Îó¹Ê, ´úÂë²»ÄÜÎª0!");
                return;
            }

            doc[AppTable.AfficheType_TypeName] = edName.EditValue;
            doc[AppTable.AfficheType_Id] = edId.EditValue;
            // The content is stored as Rtf, not Text, so bold, bullets, alignment and colour come
            // back when the record is loaded again.
            doc[AppTable.AfficheType_Content] = rtbContent.Rtf;
            doc[AppTable.AfficheType_MakeUserId] = AppObjects.CurrentUser.ToString();
            doc.Save();

            // An Id of zero means a new record. Once it is saved, Id becomes the table's largest
            // AfficheType_Id, so a second save of the same window targets that row and adds no
            // further record.
            if (Id == 0)
            {
                Id = (int)AppObjects.AccessDB.GetMaxValue(AppTable.AfficheType,
                    AppTable.AfficheType_Id);
            }

            UpdateText();
            // Saved is set only after the record is written and the text refreshed, so a caller
            // reading it sees true only after a completed save.
            Saved = true;
        }
        private void btnCut_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            rtbContent.Cut();
        }
        /// <summary>
        /// Only one find or replace window is open at a time. Both are closed before a new one is
        /// made, and the new one is owned by this form so it stays above the editor and closes with
        /// it.
        /// </summary>
        private void btnSearch_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (dialogReplace != null) dialogReplace.Close();
            if (dialogFind != null) dialogFind.Close();
            dialogFind = new DocumentFindTextForm(rtbContent, this.MdiParent);
            AddOwnedForm(dialogFind);
            dialogFind.Show();
        }
        private void btnSelectAll_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectAllText();
        }
        private void btnBullets_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The bullet follows the button's Down state instead of toggling the current
            // selection, so the button and the text stay in agreement.
            rtbContent.SelectionBullet = btnBullets.Down;
            UpdateFormatButtons();
        }
        private void btnBold_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A new Font is built from SelectFont and the style worked out from the buttons,
            // because SelectionFont only takes a whole Font object and cannot have a single style
            // flag switched on its own.
            rtbContent.SelectionFont = new Font(SelectFont, GetSelectedFontStyle());
        }
        private void btnAlign_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The three checks run in order, so if more than one button is down, the last one down
            // (right, then center, then left) decides the alignment.
            if (btnAlignLeft.Down)
                rtbContent.SelectionAlignment = HorizontalAlignment.Left;
            if (btnAlignCenter.Down)
                rtbContent.SelectionAlignment = HorizontalAlignment.Center;
            if (btnAlignRight.Down)
                rtbContent.SelectionAlignment = HorizontalAlignment.Right;
            UpdateFormatButtons();
        }
        /// <summary>
        /// Follows the same single-dialog rule as the search handler. The replace window gets the
        /// same RichTextBox, so its changes land directly in this editor's content.
        /// </summary>
        private void btnReplace_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (dialogReplace != null) dialogReplace.Close();
            if (dialogFind != null) dialogFind.Close();
            dialogReplace = new DocumentReplaceTextForm(rtbContent, this.MdiParent);
            AddOwnedForm(dialogReplace);
            dialogReplace.Show();
        }
        private void btnOpen_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "´«Í³ÎÄ±¾ÎÄµµ (*.doc)|*.doc|ËùÓÐÎÄ¼þ (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The first two filter choices both load RichText. Only a filter index outside 1
                // and 2 would load plain text, and this filter list offers only those two.
                if (openFileDialog1.FilterIndex == 1)
                    rtbContent.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.RichText);
                else if (openFileDialog1.FilterIndex == 2)
                    rtbContent.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.RichText);
                else
                    rtbContent.LoadFile(openFileDialog1.FileName, RichTextBoxStreamType.PlainText);
            }
            // The text is refreshed even when the dialog is cancelled, so the display is updated
            // after every press of Open, not only after a load.
            UpdateText();
        }
        private void btnPrint_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.IO.StringReader StringReader = new StringReader(rtbContent.Text);

            PrintDocument pd = new PrintDocument();

            PrintDialog pdl = new PrintDialog();
            pdl.Document = pd;

            // Cancelling the print dialog returns before Print, so nothing is sent to the printer.
            if (pdl.ShowDialog() != DialogResult.OK) return;

            pd.Print();
        }
        private void btnClose_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
        private void btnUndo_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The undo and redo buttons are refreshed after each step so that they are enabled
            // only while the RichTextBox has something left to undo or redo.
            rtbContent.Undo();
            UpdateUndoRedoButtons();
        }
        private void btnRedo_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            rtbContent.Redo();
            UpdateUndoRedoButtons();
        }
        private void btnCopy_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            rtbContent.Copy();
        }
        private void btnDelete_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Assigning an empty string removes the selection as a single edit, which can be
            // undone. With no selection it does nothing.
            rtbContent.SelectedText = "";
        }
        private void btnFontColor_ColorChanged(object sender, EventArgs e)
        {
            // The cast assumes the colour editor always holds a Color. A null or other type would
            // throw here.
            rtbContent.SelectionColor = (Color)edFontColor.EditValue;
        }
        /// <summary>
        /// Paste can change the text without a key press, so the modified flag, title, format
        /// buttons and change notice are all brought up to date straight after it.
        /// </summary>
        private void btnPaste_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            rtbContent.Paste();
            this.Modified = rtbContent.Modified;
            UpdateTitle();
            UpdateFormatButtons();
            NotifyContentChanged();
        }
        /// <summary>
        /// Every text change can alter what can be undone, so the undo and redo buttons are
        /// refreshed here.
        /// </summary>
        private void rtbContent_TextChanged(object sender, EventArgs e)
        {
            UpdateUndoRedoButtons();
        }
        #endregion

        /// <summary>
        /// Only the designer's container is disposed here. The find and replace windows are owned
        /// forms and close along with this one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
