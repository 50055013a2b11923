// Stand-in for Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException (never thrown: the stand-in is always there).
using System;

namespace Microsoft.Web.WebView2.Core
{
    public class WebView2RuntimeNotFoundException : Exception
    {
    }
}
