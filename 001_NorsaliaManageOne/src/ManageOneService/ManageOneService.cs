using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Norsalia.ManageOne.ManageOneService
{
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
