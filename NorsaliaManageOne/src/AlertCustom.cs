/*
 * A balloon filled by one label with 8-pixel padding, kept in textLabel for code in the assembly
 * to set; it starts at 240 by 90 pixels.
 */
using System.Windows.Forms;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 提醒气泡：右下角弹出的一段文字
    /// </summary>
    public class AlertCustom : DevComponents.DotNetBar.Balloon
    {
        // The alert's text.
        internal Label textLabel;

        public AlertCustom()
        {
            textLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
            Controls.Add(textLabel);
            Size = new System.Drawing.Size(240, 90);
        }
    }
}
