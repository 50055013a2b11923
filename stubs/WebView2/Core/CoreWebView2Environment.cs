// Stand-in for Microsoft.Web.WebView2.Core.CoreWebView2Environment: the stand-in browser is always there.
// GetAvailableBrowserVersionString is a fixed answer ("stand-in"): the program only needs it not to throw.
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        public static string GetAvailableBrowserVersionString()
        {
            return "stand-in";
        }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }
}
