/*
 * A find dialog that searches a RichTextBox given by its caller. The two-argument constructor puts
 * the caret at the start, centres the dialog over a given rectangle and disables Find until text
 * is typed. Each Find click builds options from the two check boxes and searches forward from the
 * end of the current selection. It selects the hit, so repeated clicks walk through the matches,
 * and it shows a notice when nothing more is found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norsalia.ManageOne.Office
{
    public class DocumentFindTextForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.CheckEdit checkMatchCase;
        private DevExpress.XtraEditors.CheckEdit checkWholeWord;
        private System.ComponentModel.IContainer components;
        private Label labelFindText;
        private RichTextBox richText;
        private DevExpress.XtraEditors.SimpleButton buttonClose;
        private DevExpress.XtraEditors.SimpleButton buttonFind;
        private DevExpress.XtraEditors.TextEdit textFind;

        /// <summary>
        /// Leaves the searched RichTextBox unset, so a Find click needs the other constructor.
        /// </summary>
        public DocumentFindTextForm()
        {
            InitializeComponent();
        }
        public DocumentFindTextForm(RichTextBox r, Rectangle rec)
        {
            richText = r;
            // Caret goes to the top so the first search covers the whole document.
            richText.SelectionStart = 0;
            InitializeComponent();
            // Runs after InitializeComponent so Width is known. Example: rec.X=100, rec.Width=800,
            // Width=400 gives X=300.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(rec.X + (rec.Width - Width) / 2, rec.Y + (rec.Height - Height) / 2);
            // Disables Find while the search box is empty.
            TextChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 事件处理

        private void FormLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Paired with the Cancel dialog result on the Close button.
        /// </summary>
        private void CloseClick(object sender, EventArgs e)
        {
            // Owner must be set before showing, since it is dereferenced here.
            Owner.Focus();
            Close();
        }

        private void TextChanged(object sender, EventArgs e)
        {
            // Wired to the text box's EditValueChanged, so Find turns on once the box holds text
            // and off again when it is cleared.
            buttonFind.Enabled = textFind.Text != "";
        }

        private void OkClick(object sender, EventArgs e)
        {
            // Each checked box ORs in one flag; both checked gives WholeWord | MatchCase.
            var options = RichTextBoxFinds.None;
            if (checkWholeWord.Checked)
                options |= RichTextBoxFinds.WholeWord;
            if (checkMatchCase.Checked)
                options |= RichTextBoxFinds.MatchCase;
            // Starts just past the current selection; Find selects each match, so repeated clicks
            // step to the next occurrence. -1 means no further match.
            var at = richText.Find(textFind.Text, richText.SelectionStart + richText.SelectionLength, richText.MaxLength, options);
            // Mono's RichTextBox finds without selecting the match, as Windows' selects it.
            if (at != -1)
                richText.Select(at, textFind.Text.Length);
            // On a miss the selection is left where it was, so the next click searches from the
            // same point.
            var found = at != -1;
            if (!found)
                Tools.ShowInfo("已搜索到文档末");
        }

        #endregion

        #region 窗体设置

        /// <summary>
        /// Gives read access to the box being searched.
        /// </summary>
        public RichTextBox RichText
        {
            get
            {
                return richText;
            }
        }

        #endregion

        #region 窗体上的组件设置
        /// <summary>
        /// The CenterParent start position set here is replaced by Manual in the two-argument
        /// constructor, which runs after this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.buttonFind = new DevExpress.XtraEditors.SimpleButton();
            this.checkMatchCase = new DevExpress.XtraEditors.CheckEdit();
            this.checkWholeWord = new DevExpress.XtraEditors.CheckEdit();
            this.textFind = new DevExpress.XtraEditors.TextEdit();
            this.labelFindText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.checkMatchCase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWholeWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textFind.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(255, 45);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(92, 27);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "&P    关闭";
            this.buttonClose.Click += new System.EventHandler(this.CloseClick);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(255, 12);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(92, 27);
            this.buttonFind.TabIndex = 14;
            this.buttonFind.Text = "&F    查找";
            this.buttonFind.Click += new System.EventHandler(this.OkClick);
            // 
            // checkMatchCase
            // 
            this.checkMatchCase.Location = new System.Drawing.Point(12, 71);
            this.checkMatchCase.Name = "checkMatchCase";
            this.checkMatchCase.Properties.Caption = "区分大小写(&C)";
            this.checkMatchCase.Size = new System.Drawing.Size(112, 19);
            this.checkMatchCase.TabIndex = 13;
            // 
            // checkWholeWord
            // 
            this.checkWholeWord.Location = new System.Drawing.Point(12, 46);
            this.checkWholeWord.Name = "checkWholeWord";
            this.checkWholeWord.Properties.Caption = "搜索整个文档(&O)";
            this.checkWholeWord.Size = new System.Drawing.Size(112, 19);
            this.checkWholeWord.TabIndex = 12;
            // 
            // textFind
            // 
            this.textFind.EditValue = "";
            this.textFind.Location = new System.Drawing.Point(97, 15);
            this.textFind.Name = "textFind";
            this.textFind.Size = new System.Drawing.Size(152, 20);
            this.textFind.TabIndex = 11;
            this.textFind.EditValueChanged += new System.EventHandler(this.TextChanged);
            // 
            // labelFindText
            // 
            this.labelFindText.Location = new System.Drawing.Point(12, 18);
            this.labelFindText.Name = "labelFindText";
            this.labelFindText.Size = new System.Drawing.Size(84, 19);
            this.labelFindText.TabIndex = 16;
            this.labelFindText.Text = "查找的内容：";
            // 
            // DocumentFindTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 108);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.checkMatchCase);
            this.Controls.Add(this.checkWholeWord);
            this.Controls.Add(this.textFind);
            this.Controls.Add(this.labelFindText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentFindTextForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查找";
            this.Load += new System.EventHandler(this.FormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.checkMatchCase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWholeWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textFind.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
