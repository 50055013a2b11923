// Stand-in for Microsoft.Web.WebView2.Core.CoreWebView2: the called members, served by the stand-in WebView2 control.
// CallDevToolsProtocolMethodAsync is a fixed answer (an empty JSON object): there are no developer tools here.
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        private readonly WinForms.WebView2 owner;

        internal CoreWebView2(WinForms.WebView2 owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Keeps the script for inspection and answers at once: "null" unless a test set an answer.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult(owner.ExecuteScript(javaScript));
        }

        /// <summary>
        /// No developer tools here: an empty JSON object.
        /// </summary>
        public Task<string> CallDevToolsProtocolMethodAsync(string methodName, string parametersAsJson)
        {
            return Task.FromResult("{}");
        }

        /// <summary>
        /// Loads the current page again.
        /// </summary>
        public void Reload()
        {
            owner.Navigate();
        }
    }
}
