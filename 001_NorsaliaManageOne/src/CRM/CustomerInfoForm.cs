using System.Web;
using Norsalia.ManageOne.Utils;
using System.Windows.Forms;
using Norsalia.ManageOne.CRM;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace Norsalia.ManageOne.CRM
{
    public partial class CustomerInfoForm : XtraForm
    {
        private void setSexComboBox(ImageComboBoxEdit e)
        {
            e.Properties.Items.Clear();
            // ImageIndex -1 shows no image for this blank entry.
            e.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, -1));
            // Selecting index 0 only works because exactly one item was just added; an empty list
            // would leave nothing to select.
            e.SelectedIndex = 0;
        }
    }
}
