using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;


namespace Norsalia.ManageOne.CRM
{
    public partial class CustomerInfoForm : DevExpress.XtraEditors.XtraForm
    {
    }
}
