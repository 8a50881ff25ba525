/*
 * Holds a null-tolerant integer conversion and two layout helpers. FieldPanel docks a scrolling
 * TableLayoutPanel into a page, and Field appends a caption label and then the editor, so in a
 * two-column panel each pair fills one row.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne
{
    public static class UiUtils
    {
        /// <summary>
        /// 转为整数；null 或 DBNull 为 0。
        /// </summary>
        public static int ObjectToInt(object value)
        {
            // Other values go through Convert.ToInt32, which throws on text that is not a number.
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// 页面上的字段表：标题和编辑框依次排列，每行 columns 格。
        /// </summary>
        public static TableLayoutPanel FieldPanel(Control page, int columns)
        {
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = columns, AutoScroll = true, Padding = new Padding(6) };
            page.Controls.Add(panel);
            return panel;
        }

        /// <summary>
        /// 在字段表中加入标题和宽为 width 的编辑框。
        /// </summary>
        public static T Field<T>(TableLayoutPanel panel, string caption, T editor, int width) where T : Control
        {
            panel.Controls.Add(new LabelControl { Text = caption, Anchor = AnchorStyles.Left });
            editor.Width = width;
            panel.Controls.Add(editor);
            return editor;
        }
    }
}
