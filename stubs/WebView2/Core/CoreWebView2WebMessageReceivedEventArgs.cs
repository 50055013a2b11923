// Stand-in for Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs.
using System;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string message;

        internal CoreWebView2WebMessageReceivedEventArgs(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// Returns the text unchecked, whereas the real class throws ArgumentException when the
        /// page posted a non-string.
        /// </summary>
        public string TryGetWebMessageAsString()
        {
            return message;
        }
    }
}
