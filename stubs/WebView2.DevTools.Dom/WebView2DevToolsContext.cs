// Stand-in for WebView2.DevTools.Dom (not served here): queries the document that the stand-in
// CoreWebView2 loaded, and runs the caller's JavaScript functions on it with AngleSharp.Js.
using System;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Js;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
            => Task.FromResult(new WebView2DevToolsContext(coreWebView2));
    }

    public class WebView2DevToolsContext
    {
        readonly CoreWebView2 coreWebView2;

        public WebView2DevToolsContext(CoreWebView2 coreWebView2) => this.coreWebView2 = coreWebView2;

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            var element = coreWebView2.Document?.QuerySelector(selector);
            return Task.FromResult(element == null ? null : new HtmlElement(element));
        }

        public Task<HtmlElement[]> QuerySelectorAllAsync(string selector)
            => Task.FromResult((coreWebView2.Document?.QuerySelectorAll(selector).Select(e => new HtmlElement(e)) ?? Enumerable.Empty<HtmlElement>()).ToArray());
    }

    public class HtmlElement
    {
        const string Mark = "data-devtools-argument";
        static int count;

        internal readonly IElement Element;

        internal HtmlElement(IElement element) => Element = element;

        /// <summary>Calls the function with this element as its first argument, then the given ones.</summary>
        public Task<T> EvaluateFunctionAsync<T>(string function, params object[] args)
        {
            var marked = new[] { this }.Concat(args.OfType<HtmlElement>()).Distinct().ToList();
            string Argument(object value) => value is HtmlElement e
                ? $"document.querySelector('[{Mark}=\"{e.Element.GetAttribute(Mark)}\"]')"
                : JsonConvert.SerializeObject(value);
            // Unlike the library, which hands elements to the page without changing them, this
            // stub gives this element and each element argument a numbered data-devtools-argument
            // attribute. The script finds them again with querySelector, and finally removes the
            // marks even if the script throws.
            foreach (var e in marked) e.Element.SetAttribute(Mark, (++count).ToString());
            try
            {
                var call = $"({function})({string.Join(", ", new object[] { this }.Concat(args).Select(Argument))})";
                var result = Element.Owner.ExecuteScript(call);
                return Task.FromResult(result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T)));
            }
            finally
            {
                foreach (var e in marked) e.Element.RemoveAttribute(Mark);
            }
        }
    }
}
