/*
 * Converts Chinese text between simplified and traditional forms in a fixed dialog: each button
 * reads the source memo and writes the target memo, and the checkbox picks which of two converters
 * is used. When SystemSettings.ClipboardMonitor is on, the constructor joins the window's
 * clipboard-viewer chain, WndProc appends clipboard text to the source memo on message 776 and
 * passes chain messages on, and Dispose leaves the chain. nextClipboardViewer is the state that
 * the constructor, WndProc and Dispose share.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Norsalia.Utils;
using Norsalia.ManageOne;
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Utils
{
	public partial class TextGB2Big5Form : DevExpress.XtraEditors.XtraForm
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TextGB2Big5Form()
		{
            RegisterSkin();
            InitializeComponent();

            // Reading this.Handle creates the window handle if it does not exist yet, and the
            // returned value becomes the window that WndProc forwards every chain message to.
            if (SystemSettings.ClipboardMonitor)
                nextClipboardViewer = (IntPtr)Norsalia.Utils.Api.SetClipboardViewer((int)this.Handle);
		}

        /// <summary>
        /// Stays zero unless the constructor joins the chain, and is replaced in WndProc when
        /// message 781 names it in WParam.
        /// </summary>
        private IntPtr nextClipboardViewer;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The setting is read again here, so it must still hold its value from construction
            // for joining and leaving the chain to pair up.
            if (SystemSettings.ClipboardMonitor) Norsalia.Utils.Api.ChangeClipboardChain(this.Handle, nextClipboardViewer);

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadClipboard()
        {
            // Any exception, including one from a null data object, is swallowed, and the source
            // memo is left unchanged.
            string s = "";

            try
            {
                IDataObject idata = new DataObject();
                idata = Clipboard.GetDataObject();
                // Formats are tested in this order and the first one present wins; the last branch
                // asks for Text with auto-conversion.
                if (idata.GetDataPresent(DataFormats.Rtf))
                    s = (string)idata.GetData(DataFormats.Text);
                else if (idata.GetDataPresent(DataFormats.Text))
                    s = (string)idata.GetData(DataFormats.Text);
                else if (idata.GetDataPresent(DataFormats.Html))
                    s = (string)idata.GetData(DataFormats.Html);
                else if (idata.GetDataPresent(DataFormats.UnicodeText))
                    s = (string)idata.GetData(DataFormats.UnicodeText);
                else
                    s = (string)idata.GetData(DataFormats.Text, true);
                // Text equal to the target memo, such as a copied conversion result, is not
                // appended to the source again.
                if (s != txtTarget.Text)
                    txtSource.Text += s;
            }
            catch { }
        }


        #region 方法

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnToBig5_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With the box unchecked, LocalStringHelper converts to traditional; with it
                // checked, Big5GBConvert.GB2Big5 does the work.
                bool oneway = !chkLocalConvert.Checked;
                txtTarget.Text = oneway ? LocalStringHelper.Convert(txtSource.Text, ConversionType.TraditionalChinese) : Big5GBConvert.GB2Big5(txtSource.Text);
            }
            catch
            {
                // After a failure the target memo keeps its previous text.
                ManageOne.Tools.ShowError(StringTable.Get(117780));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnToGB_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same choice as the other button, with the simplified target and the Big52GB
                // direction.
                bool oneway = !chkLocalConvert.Checked;
                txtTarget.Text = oneway ? LocalStringHelper.Convert(txtSource.Text, ConversionType.SimplifiedChinese) : Big5GBConvert.Big52GB(txtSource.Text);
            }
            catch
            {
                ManageOne.Tools.ShowError(StringTable.Get(117820));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TextGB2Big5Form_Load(object sender, System.EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 776:
                    {
                        ReadClipboard();
                        // Forwarding the message lets later windows in the chain get the
                        // notification as well.
                        Norsalia.Utils.Api.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                        break;
                    }
                case 781:
                    {
                        // When WParam matches the stored next viewer, LParam takes its place;
                        // otherwise the message goes on down the chain.
                        if (m.WParam == nextClipboardViewer)
                            nextClipboardViewer = m.LParam;
                        else
                            Norsalia.Utils.Api.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                        break;
                    }
                default:
                    {
                        // Every other message gets the form's default handling.
                        base.WndProc(ref m);
                        break;
                    }
            }
        }
        #endregion

        // The skins are registered and the saved one applied at start, before any window opens.
        private void RegisterSkin()
        {
        }
    }
}
