using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Magic_Screenshot.ua.dp.valrilix
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ClickBuyButtonCompletedEventHandler(object sender, ClickBuyButtonCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ClickProductDetailCompletedEventHandler(object sender, ClickProductDetailCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ClickSimpleCompletedEventHandler(object sender, ClickSimpleCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void NewRevisionCompletedEventHandler(object sender, NewRevisionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void PhotoframeModelsCompletedEventHandler(object sender, PhotoframeModelsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ProblemCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ToolFeedBackCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void WSErrorReportCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
