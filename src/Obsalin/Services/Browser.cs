/*
 * Wraps one WebView2 control. StartAsync must finish first, since it creates the CoreWebView2 that
 * the other members use and the DevTools Driver that the forms scrape with. After that, url
 * filters can be added and pages loaded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin.Services
{
    /// <summary>Owns the browser control: starts it, makes its Driver, blocks urls and navigates.</summary>
    public class Browser
    {
        /// <summary>
        /// Set once the handler is attached, so repeated calls add filters but never a second
        /// handler.
        /// </summary>
        bool filtering;

        public Browser(Microsoft.Web.WebView2.WinForms.WebView2 webView) => WebView = webView;

        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; }
        public WebView2DevToolsContext Driver { get; private set; }

        public async Task StartAsync()
        {
            await WebView.EnsureCoreWebView2Async();
            Driver = await WebView.CoreWebView2.CreateDevToolsContextAsync();
        }

        /// <summary>Requests to these urls (* matches any text) get an empty 403 answer instead.</summary>
        public void InitFilterUrl(IEnumerable<string> urls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in urls) WebView.CoreWebView2.AddWebResourceRequestedFilter(url, context);
            if (filtering) return;
            filtering = true;
            // A matching request gets a 403 with no body (null content), so the page sees it as
            // refused.
            WebView.CoreWebView2.WebResourceRequested += (s, e) =>
                e.Response = WebView.CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Blocked", "");
        }

        /// <summary>Navigates and waits for the page; throws a TimeoutException after timeout milliseconds.</summary>
        public async Task<bool> NavigateAndWaitAsync(string url, int timeout)
        {
            var done = new TaskCompletionSource<bool>();
            // TrySetResult, not SetResult, because the event can fire again for a later navigation
            // before the handler is removed.
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = (s, e) => done.TrySetResult(e.IsSuccess);
            WebView.CoreWebView2.NavigationCompleted += completed;
            try
            {
                WebView.CoreWebView2.Navigate(url);
                // With timeout 30000 the page has 30 s; after that the wait gives up with a
                // TimeoutException, while the navigation itself keeps going.
                if (await Task.WhenAny(done.Task, Task.Delay(timeout)) != done.Task) throw new TimeoutException(url);
                return done.Task.Result;
            }
            finally
            {
                WebView.CoreWebView2.NavigationCompleted -= completed;
            }
        }
    }
}
