// Stand-in for Microsoft.Web.WebView2 (Edge's renderer, which runs on Windows only). It renders
// nothing: the control shows the address it holds, and CoreWebView2 loads each page with
// AngleSharp's loader into a document that AngleSharp.Js runs scripts on.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Js;

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        /// <summary>
        /// Completes at once and never fails, unlike WebView2, whose initialization runs
        /// asynchronously and throws when the runtime is missing.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(environment ?? new CoreWebView2Environment());
                CoreWebView2.NavigationCompleted += (s, e) => Invalidate();
            }
            return Task.CompletedTask;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var title = CoreWebView2?.Document?.Title;
            TextRenderer.DrawText(e.Graphics, CoreWebView2?.Source + Environment.NewLine + title, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// The headers argument is ignored, unlike WebView2, which puts them on the response.
        /// </summary>
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
            => new CoreWebView2WebResourceResponse { Content = content, StatusCode = statusCode, ReasonPhrase = reasonPhrase };
    }

    public class CoreWebView2WebResourceResponse
    {
        public Stream Content { get; set; }
        public int StatusCode { get; set; }
        public string ReasonPhrase { get; set; }
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; set; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; set; }
        public CoreWebView2WebResourceContext ResourceContext { get; set; }
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public int HttpStatusCode { get; set; }
    }

    public class CoreWebView2
    {
        readonly SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
        readonly IBrowsingContext browsing = BrowsingContext.New(Configuration.Default.WithDefaultLoader().WithJs());
        readonly System.Collections.Generic.List<Regex> filters = new System.Collections.Generic.List<Regex>();

        internal CoreWebView2(CoreWebView2Environment environment) => Environment = environment;

        public CoreWebView2Environment Environment { get; }
        public string Source { get; private set; } = "about:blank";

        /// <summary>The loaded page, for the stand-in of WebView2.DevTools.Dom.</summary>
        public IDocument Document { get; private set; }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        /// <summary>
        /// The resource context is ignored, and only the address a Navigate call loads is matched.
        /// WebView2 instead matches filters, by context, against every request the page makes,
        /// images and scripts included.
        /// </summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
            => filters.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));

        public void Navigate(string uri)
        {
            var address = new Uri(uri).AbsoluteUri;
            Source = address;
            Task.Run(() => Load(address));
        }

        async Task Load(string address)
        {
            var done = new CoreWebView2NavigationCompletedEventArgs();
            try
            {
                CoreWebView2WebResourceResponse response = null;
                if (filters.Any(f => f.IsMatch(address)))
                {
                    var args = new CoreWebView2WebResourceRequestedEventArgs { Request = new CoreWebView2WebResourceRequest { Uri = address }, ResourceContext = CoreWebView2WebResourceContext.Document };
                    await Raise(() => WebResourceRequested?.Invoke(this, args));
                    response = args.Response;
                }
                IDocument document;
                if (response != null)
                {
                    var body = response.Content == null ? "" : new StreamReader(response.Content).ReadToEnd();
                    document = await browsing.OpenAsync(r => r.Content(body).Address(address).Status(response.StatusCode));
                }
                else document = await browsing.OpenAsync(address);
                done.HttpStatusCode = (int)document.StatusCode;
                done.IsSuccess = done.HttpStatusCode < 400;
                await Raise(() => Document = document);
            }
            catch (Exception)
            {
                done.IsSuccess = false;
            }
            await Raise(() => NavigationCompleted?.Invoke(this, done));
        }

        Task Raise(Action action)
        {
            var raised = new TaskCompletionSource<bool>();
            context.Post(_ => { try { action(); raised.SetResult(true); } catch (Exception e) { raised.SetException(e); } }, null);
            return raised.Task;
        }
    }
}
