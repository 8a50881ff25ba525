using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;

using Norsalia.ManageOne.Controls;
using Norsalia.ManageOne.PMS;
using Norsalia.ManageOne.MSN;

namespace Norsalia.ManageOne.CRM
{
    public partial class CustomerInfoForm : DevExpress.XtraEditors.XtraForm
    {
    }
}
