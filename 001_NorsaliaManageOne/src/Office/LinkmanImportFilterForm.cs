namespace Norsalia.ManageOne.Office
{
    public partial class LinkmanImportFilterForm
    {
        // The constructor's proxy: nothing to do.
        private void f7hvUgM51gOaBM8fZUuc(object form) { }
    }
}
