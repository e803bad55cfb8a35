using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Magic_Screenshot.s.rs
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void AppendChunkCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void DeleteFileAllCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void DeleteFileCompletedEventHandler(object sender, DeleteFileCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void DescriptionCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    public enum ImageType
    {
        JPEG = 0,
        BMP = 1,
        PNG = 2,
    }

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void InitializeCompletedEventHandler(object sender, InitializeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ProductMessagesCompletedEventHandler(object sender, ProductMessagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void RemoveInstanceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
