/*
 * Builds a JavaScript call from a function name and its arguments, each serialized to JSON and
 * comma-joined, then runs it in the WebView2 page; "setZoom", 15 becomes setZoom(15);.
 */
using System;
using System.Threading.Tasks;
using System.Security;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

public static class Extensions
{
    public static async Task<string> ExecuteScriptFunctionAsync(this WebView2 webView, string functionName, params object[] parameters)
    {
        string script = functionName + "(";
        for (int i = 0; i < parameters.Length; i++)
        {
            script += JsonConvert.SerializeObject(parameters[i]);
            if (i < parameters.Length - 1)
            {
                script += ", ";
            }
        }
        script += ");";
        return await webView.CoreWebView2.ExecuteScriptAsync(script);
    }
}
