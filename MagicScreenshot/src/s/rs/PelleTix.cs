using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Magic_Screenshot.s.rs
{
    /// <summary>
    /// Proxy of the upload web service; its address is the setting Magic_Screenshot_s_rs_PelleTix.
    /// Initialize returns the link where the file will be served, and the other operations name
    /// the upload by that link.
    /// </summary>
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PelleTixSoap", Namespace = "http://tempuri.org/")]
    public partial class PelleTix : SoapHttpClientProtocol
    {
        public PelleTix()
        {
            this.Url = global::Magic_Screenshot.Properties.Settings.Default.Magic_Screenshot_s_rs_PelleTix;
        }

        [SoapDocumentMethod("http://tempuri.org/Initialize", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Initialize(ImageType imageType)
        {
            object[] results = this.Invoke("Initialize", new object[] { imageType });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AppendChunk", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void AppendChunk(string link, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] buffer)
        {
            this.Invoke("AppendChunk", new object[] { link, buffer });
        }

        [SoapDocumentMethod("http://tempuri.org/Description", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Description(string link, string description)
        {
            this.Invoke("Description", new object[] { link, description });
        }

        [SoapDocumentMethod("http://tempuri.org/DeleteFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DeleteFile(string link)
        {
            object[] results = this.Invoke("DeleteFile", new object[] { link });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/DeleteFileAll", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DeleteFileAll(string[] links)
        {
            this.Invoke("DeleteFileAll", new object[] { links });
        }

        [SoapDocumentMethod("http://tempuri.org/RemoveInstance", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RemoveInstance(string link)
        {
            this.Invoke("RemoveInstance", new object[] { link });
        }
    }
}
