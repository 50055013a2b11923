// Stand-in for Microsoft.Web.WebView2.WinForms.WebView2 (the Edge browser control), which needs the Edge runtime
// and ends the program under Mono. A browser without a script engine: it records the scripts it is given and
// reports a local page as that page would report itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private Uri source;
        private readonly Dictionary<string, string> answers = new Dictionary<string, string>();

        /// <summary>
        /// Every script given to ExecuteScriptAsync, in order.
        /// </summary>
        public List<string> Scripts { get; } = new List<string>();

        public CoreWebView2 CoreWebView2 { get; private set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; }
        public double ZoomFactor { get; set; }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(this);
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Setting the address it already shows does nothing, as with the real control.
        /// </summary>
        public Uri Source
        {
            get { return source; }
            set
            {
                if (source != null && source.AbsoluteUri == value.AbsoluteUri)
                {
                    return;
                }
                source = value;
                if (CoreWebView2 != null)
                {
                    Navigate();
                }
            }
        }

        /// <summary>
        /// Later answers of ExecuteScriptAsync for calls of this page function: a JSON text.
        /// </summary>
        public void SetScriptAnswer(string functionName, string json)
        {
            answers[functionName] = json;
        }

        /// <summary>
        /// Delivers a message as if the page had posted it (a marker click posts the marker's id).
        /// </summary>
        public void PostWebMessageFromPage(string message)
        {
            Post(() => WebMessageReceived?.Invoke(this, new CoreWebView2WebMessageReceivedEventArgs(message)));
        }

        /// <summary>
        /// Loads Source. No network here: only a local page that exists loads, and it reports itself
        /// ready ("KidouOK"); a missing local page reports failure ("KidouNG").
        /// </summary>
        internal void Navigate()
        {
            bool isFile = source.IsFile;
            bool exists = isFile && File.Exists(source.LocalPath);
            Post(() => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(exists)));
            if (isFile)
            {
                PostWebMessageFromPage(exists ? "KidouOK" : "KidouNG");
            }
        }

        internal string ExecuteScript(string javaScript)
        {
            Scripts.Add(javaScript);
            string answer;
            int paren = javaScript.IndexOf('(');
            return answers.TryGetValue(paren < 0 ? javaScript : javaScript.Substring(0, paren), out answer) ? answer : "null";
        }

        /// <summary>
        /// Events come later on the UI thread, as a real browser raises them.
        /// </summary>
        private void Post(Action action)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
