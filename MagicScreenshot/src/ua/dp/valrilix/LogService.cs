using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Magic_Screenshot.ua.dp.valrilix
{
    /// <summary>
    /// Proxy of the log web service; its address is the setting
    /// Magic_Screenshot_ua_dp_valrilix_LogService.
    /// </summary>
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "LogServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class LogService : SoapHttpClientProtocol
    {
        private SendOrPostCallback ClickSimpleOperationCompleted;

        public LogService()
        {
            this.Url = global::Magic_Screenshot.Properties.Settings.Default.Magic_Screenshot_ua_dp_valrilix_LogService;
        }

        public event ClickSimpleCompletedEventHandler ClickSimpleCompleted;

        [SoapDocumentMethod("http://tempuri.org/ClickSimple", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ClickSimple(string message)
        {
            object[] results = this.Invoke("ClickSimple", new object[] { message });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ToolFeedBack", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ToolFeedBack(string name, string email, string subject, string text)
        {
            this.Invoke("ToolFeedBack", new object[] { name, email, subject, text });
        }

        public void ClickSimpleAsync(string message)
        {
            this.ClickSimpleAsync(message, null);
        }

        public void ClickSimpleAsync(string message, object userState)
        {
            if ((this.ClickSimpleOperationCompleted == null))
                this.ClickSimpleOperationCompleted = new SendOrPostCallback(this.OnClickSimpleOperationCompleted);
            this.InvokeAsync("ClickSimple", new object[] { message }, this.ClickSimpleOperationCompleted, userState);
        }

        private void OnClickSimpleOperationCompleted(object arg)
        {
            if ((this.ClickSimpleCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ClickSimpleCompleted(this, new ClickSimpleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
