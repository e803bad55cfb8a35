using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Magic_Screenshot.s.rs
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class DeleteFileCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DeleteFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class InitializeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal InitializeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public partial class ProductMessagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ProductMessagesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ProductMessage[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((ProductMessage[])(this.results[0]));
            }
        }
    }
}
