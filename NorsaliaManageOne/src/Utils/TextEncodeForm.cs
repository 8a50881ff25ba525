/*
 * Encrypts or decrypts the text in sourceMemo with the key typed into keyEdit, using
 * CryptoHelper.DesEncrypt or DesDecrypt, and writes the outcome to resultMemo. When
 * SystemSettings.ClipboardMonitor is on, the constructor adds the window to the clipboard viewer
 * chain and WndProc handles the chain messages. On each clipboard change, OnClipboardChanged
 * appends the copied text to sourceMemo, and Dispose later removes the window from the chain. The
 * same setting is read both when registering and when removing, so it must stay unchanged while
 * the form exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Norsalia.Utils;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Utils
{
    //文本加密工具
    public partial class TextEncodeForm : XtraForm
    {
        //密钥文本框
        private ButtonEdit keyEdit;
        //容器
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Handle of the window after this one in the viewer chain. It is returned on registration,
        /// messages are forwarded to it, and it is replaced when that window leaves the chain.
        /// </summary>
        private IntPtr nextClipboardViewer;
        private LabelControl keyLabel;
        private LabelControl sourceLabel;
        private LabelControl resultLabel;
        private MemoEdit sourceMemo;
        private MemoEdit resultMemo;

        public TextEncodeForm()
        {
            Startup.InitRuntime();
            InitializeComponent();
            // Reading Handle creates the window handle if it does not exist yet, so the form can
            // be registered before it is shown.
            if (SystemSettings.ClipboardMonitor)
            {
                //进行剪切板监视
                nextClipboardViewer = (IntPtr)Api.SetClipboardViewer((int)Handle);
            }
        }

        private void keyEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 0 and 1 are the two buttons added to keyEdit in InitializeComponent, in that
            // order.
            if (e.Button.Index == 0)
            {
                //加密
                if (keyEdit.Text.Length < 8)
                {
                    //密码小于8
                    Tools.ShowError(StringTable.Get(78484));//在加密前请设置密钥，长度至少8位
                    return;
                }
                // Both directions read sourceMemo and overwrite resultMemo, so decrypting means
                // putting the ciphertext into the source box first.
                resultMemo.Text = CryptoHelper.DesEncrypt(sourceMemo.Text, keyEdit.Text);
            }
            else if (e.Button.Index == 1)
            {
                // 解密
                if (keyEdit.Text.Length < 8)
                {
                    Tools.ShowError(StringTable.Get(78508));//在解密前请设置密钥，长度至少8位
                    return;
                }
                resultMemo.Text = CryptoHelper.DesDecrypt(sourceMemo.Text, keyEdit.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the window from the chain using the saved successor. This runs before
            // base.Dispose destroys the handle.
            if (SystemSettings.ClipboardMonitor)
                Api.ChangeClipboardChain(Handle, nextClipboardViewer);
            if (disposing)
                //销毁
                if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            sourceMemo = new MemoEdit();
            keyEdit = new ButtonEdit();
            resultMemo = new MemoEdit();
            keyLabel = new LabelControl();
            sourceLabel = new LabelControl();
            resultLabel = new LabelControl();
            sourceMemo.Properties.BeginInit();
            keyEdit.Properties.BeginInit();
            resultMemo.Properties.BeginInit();
            SuspendLayout();
            // 
            // sourceMemo
            // 
            sourceMemo.Location = new Point(12, 31);
            sourceMemo.Name = StringTable.Get(78532);
            sourceMemo.Size = new Size(525, 133);
            sourceMemo.TabIndex = 1;
            //
            // keyEdit
            //
            keyEdit.Location = new Point(12, 192);
            keyEdit.Name = StringTable.Get(78554);
            keyEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, StringTable.Get(78576), -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, (Image)null),
                new EditorButton(ButtonPredefines.Glyph, StringTable.Get(78584), -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, (Image)null)});
            keyEdit.Properties.MaxLength = 8;
            keyEdit.Properties.PasswordChar = '●';
            keyEdit.Size = new Size(245, 20);
            keyEdit.TabIndex = 3;
            //点击事件的绑定
            keyEdit.ButtonClick += new ButtonPressedEventHandler(keyEdit_ButtonClick);
            //
            // resultMemo
            //
            resultMemo.Location = new Point(12, 237);
            resultMemo.Name = StringTable.Get(78592);
            resultMemo.Size = new Size(525, 134);
            resultMemo.TabIndex = 5;
            //
            // keyLabel
            //
            keyLabel.Location = new Point(12, 173);
            keyLabel.Name = StringTable.Get(78610);
            keyLabel.Size = new Size(123, 13);
            keyLabel.TabIndex = 2;
            keyLabel.Text = StringTable.Get(78640);
            //
            // sourceLabel
            //
            sourceLabel.Location = new Point(12, 12);
            sourceLabel.Name = StringTable.Get(78672);
            sourceLabel.Size = new Size(157, 13);
            sourceLabel.TabIndex = 0;
            sourceLabel.Text = StringTable.Get(78702);
            // 
            // resultLabel
            //
            resultLabel.Location = new Point(12, 218);
            resultLabel.Name = StringTable.Get(78736);
            resultLabel.Size = new Size(181, 13);
            resultLabel.TabIndex = 4;
            resultLabel.Text = StringTable.Get(78766);
            //
            // TextEncodeForm
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(549, 383);
            Controls.Add(resultLabel);
            Controls.Add(sourceLabel);
            Controls.Add(keyLabel);
            Controls.Add(keyEdit);
            Controls.Add(resultMemo);
            Controls.Add(sourceMemo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Get(78804);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.Get(78836);
            Load += new EventHandler(TextEncodeForm_Load);
            sourceMemo.Properties.EndInit();
            keyEdit.Properties.EndInit();
            resultMemo.Properties.EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnClipboardChanged()
        {
            string text;
            try
            {
                IDataObject data = Clipboard.GetDataObject();
                // The first format found decides what is read. If nothing yields a string, text is
                // null, and concatenation then appends nothing.
                if (data.GetDataPresent(DataFormats.Rtf))
                {
                    // Richtext
                    text = (string)data.GetData(DataFormats.Text);
                }
                else if (data.GetDataPresent(DataFormats.Text))
                {
                    // Plain Text
                    text = (string)data.GetData(DataFormats.Text);
                }
                else if (data.GetDataPresent(DataFormats.Html))
                {
                    // html
                    text = (string)data.GetData(DataFormats.Html);
                }
                else if (data.GetDataPresent(DataFormats.UnicodeText))
                {
                    // unicode text
                    text = (string)data.GetData(DataFormats.UnicodeText);
                }
                else
                {
                    text = (string)data.GetData(DataFormats.Text, true);
                }
                // Skips text equal to the current result, so copying the result out of resultMemo
                // does not append it back into the source.
                if (text != resultMemo.Text)
                {
                    // Appends rather than replaces, so successive copies build up in the source
                    // memo.
                    sourceMemo.Text = sourceMemo.Text + text;
                }
            }
            catch
            {
            }
        }

        private void TextEncodeForm_Load(object sender, EventArgs e)
        {
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x308:
                    OnClipboardChanged();
                    // Passes the notification on so that later viewers in the chain also see the
                    // change.
                    Api.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                case 0x30D:
                    // If the window leaving is our successor, LParam becomes the new successor.
                    // Otherwise the message is forwarded down the chain.
                    if (m.WParam == nextClipboardViewer)
                    {
                        nextClipboardViewer = m.LParam;
                    }
                    else
                    {
                        Api.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    }
                    break;
                default:
                    // Only the two clipboard cases above skip base.WndProc; every other message
                    // gets normal form handling.
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
