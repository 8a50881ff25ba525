using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Norsalia.ManageOne.ManageOneService
{
    /// <summary>
    /// 程序网站的 Web 服务：货币换算、序列号验证和最新版本号；地址为设置 NorsaliaManageOneUrl。
    /// </summary>
    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    [WebServiceBinding(Name = "ManageOneServiceSoap", Namespace = "http://tempuri.org/")]
    public class ManageOneService : SoapHttpClientProtocol
    {
        private SendOrPostCallback CheckSnStatusOperationCompleted;
        private SendOrPostCallback GetCurrencyOperationCompleted;
        private SendOrPostCallback GetLastBuildVersionOperationCompleted;

        public ManageOneService()
        {
            Url = SystemSettings.NorsaliaManageOneUrl;
        }

        public event CheckSnStatusCompletedEventHandler CheckSnStatusCompleted;
        public event GetCurrencyCompletedEventHandler GetCurrencyCompleted;
        public event GetLastBuildVersionCompletedEventHandler GetLastBuildVersionCompleted;

        [SoapDocumentMethod("http://tempuri.org/CheckSnStatus")]
        public bool CheckSnStatus(string sn)
        {
            object[] results = Invoke("CheckSnStatus", new object[] { sn });
            return (bool)results[0];
        }

        public void CheckSnStatusAsync(string sn)
        {
            CheckSnStatusAsync(sn, null);
        }

        public void CheckSnStatusAsync(string sn, object userState)
        {
            if (CheckSnStatusOperationCompleted == null)
                CheckSnStatusOperationCompleted = new SendOrPostCallback(OnCheckSnStatusOperationCompleted);
            InvokeAsync("CheckSnStatus", new object[] { sn }, CheckSnStatusOperationCompleted, userState);
        }

        private void OnCheckSnStatusOperationCompleted(object arg)
        {
            if (CheckSnStatusCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                CheckSnStatusCompleted(this, new CheckSnStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/GetCurrency")]
        public string GetCurrency(string currency)
        {
            object[] results = Invoke("GetCurrency", new object[] { currency });
            return (string)results[0];
        }

        public void GetCurrencyAsync(string currency)
        {
            GetCurrencyAsync(currency, null);
        }

        public void GetCurrencyAsync(string currency, object userState)
        {
            if (GetCurrencyOperationCompleted == null)
                GetCurrencyOperationCompleted = new SendOrPostCallback(OnGetCurrencyOperationCompleted);
            InvokeAsync("GetCurrency", new object[] { currency }, GetCurrencyOperationCompleted, userState);
        }

        private void OnGetCurrencyOperationCompleted(object arg)
        {
            if (GetCurrencyCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetCurrencyCompleted(this, new GetCurrencyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/GetLastBuildVersion")]
        public string GetLastBuildVersion()
        {
            object[] results = Invoke("GetLastBuildVersion", new object[0]);
            return (string)results[0];
        }

        public void GetLastBuildVersionAsync()
        {
            GetLastBuildVersionAsync(null);
        }

        public void GetLastBuildVersionAsync(object userState)
        {
            if (GetLastBuildVersionOperationCompleted == null)
                GetLastBuildVersionOperationCompleted = new SendOrPostCallback(OnGetLastBuildVersionOperationCompleted);
            InvokeAsync("GetLastBuildVersion", new object[0], GetLastBuildVersionOperationCompleted, userState);
        }

        private void OnGetLastBuildVersionOperationCompleted(object arg)
        {
            if (GetLastBuildVersionCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetLastBuildVersionCompleted(this, new GetLastBuildVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    public class CheckSnStatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal CheckSnStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (bool)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    public class GetCurrencyCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetCurrencyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.4918")]
    public class GetLastBuildVersionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetLastBuildVersionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }
}
