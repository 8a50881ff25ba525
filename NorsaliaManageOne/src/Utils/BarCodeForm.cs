/*
 * Lays out a barcode preview above a two-column field grid. Every editor pushes its value into
 * BarCodeControl as it changes, so the preview follows the typing. The type list comes from
 * BarCodeControl's own enumerator, and the file field's buttons choose a path and write the image
 * there.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Norsalia.BarCode;

namespace Norsalia.ManageOne.Utils
{
	/// <summary>
	/// 条码：类型、数据、附加码和标题，条码图像保存为 PNG 文件
	/// </summary>
	public class BarCodeForm : XtraForm
	{
		private BarCodeControl barCodeControl;
		private ComboBoxEdit typeCombo;
		private TextEdit dataEdit;
		private TextEdit addOnEdit;
		private TextEdit captionEdit;
		private ButtonEdit fileEdit;

		public BarCodeForm()
		{
			barCodeControl = new BarCodeControl { Dock = DockStyle.Fill, Name = "barCodeControl" };
			typeCombo = new ComboBoxEdit { Name = "typeCombo" };
			typeCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			BarCodeTypeEnumerator types = BarCodeControl.EnumerateBarCodeTypes();
			while (types.MoveNext())
				typeCombo.Properties.Items.Add(types.Current);
			// The combo's items are the BarCodeTypeInfo objects added above, so EditValue casts
			// back to one.
			typeCombo.SelectedIndexChanged += delegate { barCodeControl.BarCodeType = ((BarCodeTypeInfo)typeCombo.EditValue).BarCodeType; };
			dataEdit = new TextEdit { Name = "dataEdit" };
			dataEdit.EditValueChanged += delegate { barCodeControl.Data = dataEdit.Text; };
			addOnEdit = new TextEdit { Name = "addOnEdit" };
			addOnEdit.EditValueChanged += delegate { barCodeControl.AddOnData = addOnEdit.Text; };
			captionEdit = new TextEdit { Name = "captionEdit" };
			captionEdit.EditValueChanged += delegate { barCodeControl.Caption = captionEdit.Text; };
			fileEdit = new ButtonEdit { Name = "fileEdit" };
			// Index 0 is the default button that picks a path; index 1 is the captioned save
			// button.
			fileEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Glyph, "保存") });
			fileEdit.ButtonClick += new ButtonPressedEventHandler(fileEdit_ButtonClick);
			TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, Height = 150 };
			// Captions take a fixed 70-pixel column and editors the rest; controls fill the grid
			// row by row, one caption and one editor per row.
			fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
			fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			string[] captions = { "类型", "数据", "附加码", "标题", "图像文件" };
			Control[] editors = { typeCombo, dataEdit, addOnEdit, captionEdit, fileEdit };
			for (int i = 0; i < editors.Length; i++)
			{
				fields.Controls.Add(new LabelControl { Text = captions[i], Anchor = AnchorStyles.Left });
				editors[i].Dock = DockStyle.Fill;
				fields.Controls.Add(editors[i]);
			}
			ClientSize = new System.Drawing.Size(420, 340);
			Controls.Add(barCodeControl);
			Controls.Add(fields);
			Text = "条码";
			// Set last, after the handler is attached, so the change event pushes the first type
			// into the preview.
			typeCombo.SelectedIndex = 0;
		}

		// Button 0 picks the file; the other saves the image in it.
		private void fileEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Index == 0)
			{
				using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG 图像(*.png)|*.png" })
					if (dialog.ShowDialog() == DialogResult.OK)
						fileEdit.Text = dialog.FileName;
				return;
			}
			// A blank path saves nothing and shows no message.
			if (fileEdit.Text.Trim() == "")
				return;
			barCodeControl.SaveImage(ImageFormat.Png, 2, 120, true, false, null, fileEdit.Text);
			// Shown only if SaveImage returns without throwing.
			Tools.ShowInfo("条码图像已保存。");
		}
	}
}
