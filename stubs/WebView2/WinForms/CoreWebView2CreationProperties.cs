// Stand-in for Microsoft.Web.WebView2.WinForms.CoreWebView2CreationProperties (only ever set to null here).
namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties
    {
    }
}
