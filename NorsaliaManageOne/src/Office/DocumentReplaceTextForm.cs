/*
 * Gives find and replace over a RichTextBox owned by the caller. Every search starts at the end of
 * the current selection, so Find, Replace and Replace All share the selection as their position.
 * Replace changes the text only when the selection equals the search text, then moves to the next
 * match. The match-case box drives both RichTextBox.Find and that comparison.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norsalia.ManageOne.Office
{
    public class DocumentReplaceTextForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.CheckEdit checkMatchCase;
        private Label labelFindText;
        private Label labelReplaceText;
        private RichTextBox richText;
        private DevExpress.XtraEditors.SimpleButton buttonClose;
        private DevExpress.XtraEditors.SimpleButton buttonFind;
        private DevExpress.XtraEditors.SimpleButton buttonReplace;
        private DevExpress.XtraEditors.SimpleButton buttonReplaceAll;
        private DevExpress.XtraEditors.TextEdit textFind;
        private DevExpress.XtraEditors.TextEdit textReplace;

        public DocumentReplaceTextForm(RichTextBox r, Rectangle rec)
        {
            richText = r;
            richText.SelectionStart = 0;
            InitializeComponent();
            StartPosition = FormStartPosition.Manual;
            // Centres the dialog on rec; for example, with rec at X 100 and 800 wide and a form
            // 360 wide, X = 100 + 220 = 320.
            Location = new Point(rec.X + (rec.Width - Width) / 2, rec.Y + (rec.Height - Height) / 2);
            // Sets the initial button state; the search text starts empty, so all three buttons
            // start disabled.
            TextChanged(null, null);
        }

        #region 事件处理

        private RichTextBoxFinds Options
        {
            get { return checkMatchCase.Checked ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None; }
        }

        private void CloseClick(object sender, EventArgs e)
        {
            Owner.Focus();
            Close();
        }

        private void TextChanged(object sender, EventArgs e)
        {
            buttonFind.Enabled = buttonReplace.Enabled = buttonReplaceAll.Enabled = textFind.Text != "";
        }

        // Selects the next match after the selection; false at the end of the text.
        private bool FindNext()
        {
            // Starting after the selection keeps a repeated Find from finding the same match
            // again. When the start is at the end of the text, no search runs and -1 reports the
            // end.
            int start = richText.SelectionStart + richText.SelectionLength;
            int at = start < richText.TextLength ? richText.Find(textFind.Text, start, Options) : -1;
            if (at != -1)
                richText.Select(at, textFind.Text.Length);
            return at != -1;
        }

        private void FindClick(object sender, EventArgs e)
        {
            if (!FindNext())
                Tools.ShowInfo("已搜索到文档末");
        }

        // Replaces the selection when it is the text searched for, then selects the next match.
        private void ReplaceClick(object sender, EventArgs e)
        {
            // ignoreCase is the inverse of the match-case box, matching the Find options. An empty
            // selection is never replaced.
            if (string.Compare(richText.SelectedText, textFind.Text, !checkMatchCase.Checked) == 0 && richText.SelectionLength > 0)
                richText.SelectedText = textReplace.Text;
            FindClick(sender, e);
        }

        private void ReplaceAllClick(object sender, EventArgs e)
        {
            int count = 0;
            // Moving the caret to the top makes Replace All cover the whole text. Each search
            // resumes after the inserted text, so replacement text that contains the search text
            // is not matched again.
            richText.Select(0, 0);
            while (FindNext())
            {
                richText.SelectedText = textReplace.Text;
                count++;
            }
            Tools.ShowInfo(string.Format("已替换 {0} 处", count));
        }

        #endregion

        private void InitializeComponent()
        {
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.buttonFind = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReplace = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReplaceAll = new DevExpress.XtraEditors.SimpleButton();
            this.checkMatchCase = new DevExpress.XtraEditors.CheckEdit();
            this.textFind = new DevExpress.XtraEditors.TextEdit();
            this.textReplace = new DevExpress.XtraEditors.TextEdit();
            this.labelFindText = new System.Windows.Forms.Label();
            this.labelReplaceText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(255, 12);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(92, 27);
            this.buttonFind.Text = "查找下一个(&F)";
            this.buttonFind.Click += new System.EventHandler(this.FindClick);
            // 
            // buttonReplace
            // 
            this.buttonReplace.Location = new System.Drawing.Point(255, 45);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(92, 27);
            this.buttonReplace.Text = "替换(&R)";
            this.buttonReplace.Click += new System.EventHandler(this.ReplaceClick);
            // 
            // buttonReplaceAll
            // 
            this.buttonReplaceAll.Location = new System.Drawing.Point(255, 78);
            this.buttonReplaceAll.Name = "buttonReplaceAll";
            this.buttonReplaceAll.Size = new System.Drawing.Size(92, 27);
            this.buttonReplaceAll.Text = "全部替换(&A)";
            this.buttonReplaceAll.Click += new System.EventHandler(this.ReplaceAllClick);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(255, 111);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(92, 27);
            this.buttonClose.Text = "关闭(&P)";
            this.buttonClose.Click += new System.EventHandler(this.CloseClick);
            // 
            // labelFindText
            // 
            this.labelFindText.Location = new System.Drawing.Point(12, 18);
            this.labelFindText.Size = new System.Drawing.Size(84, 19);
            this.labelFindText.Text = "查找的内容：";
            // 
            // textFind
            // 
            this.textFind.EditValue = "";
            this.textFind.Location = new System.Drawing.Point(97, 15);
            this.textFind.Name = "textFind";
            this.textFind.Size = new System.Drawing.Size(152, 20);
            this.textFind.EditValueChanged += new System.EventHandler(this.TextChanged);
            // 
            // labelReplaceText
            // 
            this.labelReplaceText.Location = new System.Drawing.Point(12, 51);
            this.labelReplaceText.Size = new System.Drawing.Size(84, 19);
            this.labelReplaceText.Text = "替换为：";
            // 
            // textReplace
            // 
            this.textReplace.EditValue = "";
            this.textReplace.Location = new System.Drawing.Point(97, 48);
            this.textReplace.Name = "textReplace";
            this.textReplace.Size = new System.Drawing.Size(152, 20);
            // 
            // checkMatchCase
            // 
            this.checkMatchCase.Location = new System.Drawing.Point(12, 84);
            this.checkMatchCase.Name = "checkMatchCase";
            this.checkMatchCase.Properties.Caption = "区分大小写(&C)";
            this.checkMatchCase.Size = new System.Drawing.Size(112, 19);
            // 
            // DocumentReplaceTextForm
            // 
            this.ClientSize = new System.Drawing.Size(359, 150);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.buttonReplace);
            this.Controls.Add(this.buttonReplaceAll);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelFindText);
            this.Controls.Add(this.textFind);
            this.Controls.Add(this.labelReplaceText);
            this.Controls.Add(this.textReplace);
            this.Controls.Add(this.checkMatchCase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "替换";
            this.ResumeLayout(false);
        }
    }
}
