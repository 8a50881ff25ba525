using System.CodeDom.Compiler;

namespace Norsalia.ManageOne.ManageOneService
{
    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    public delegate void CheckSnStatusCompletedEventHandler(object sender, CheckSnStatusCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    public delegate void GetCurrencyCompletedEventHandler(object sender, GetCurrencyCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    public delegate void GetLastBuildVersionCompletedEventHandler(object sender, GetLastBuildVersionCompletedEventArgs e);
}
