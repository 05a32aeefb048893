using System;
using System.Configuration;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin.Framework
{
    /// <summary>The functions run on an element (its first argument), in a browser's JavaScript.</summary>
    public static class ScrapingSelector
    {
        public const string FunctionGetLink = "function (e) { return e.href || e.src; }";
        public const string FunctionGetPhone = "function (e) { return (e.getAttribute('href') || '').replace('tel:', '') || e.textContent.trim(); }";
        public const string FunctionGetInnerText = "function (e) { return (e.innerText || e.textContent).trim(); }";
        public const string FunctionGetResult = "function (e) { return e.href || e.textContent; }";
        public const string PatternCoordEnd = ");";
    }

    /// <summary>The site's address, categories, selectors and patterns.</summary>
    public static class BienesOnlineComArPanel
    {
        /// <summary>The appSetting BienesOnlineComArUrl, else the site itself.</summary>
        public static string BaseUrl = ConfigurationManager.AppSettings["BienesOnlineComArUrl"] ?? "https://www.bienesonline.com.ar";
        public static readonly string[] Categories = { "casas", "departamentos" };

        public static string CategoryUrl(string category) => $"{BaseUrl.TrimEnd('/')}/{category}/";

        public const string CssClassSelectorListing = "ul.avisos a.aviso";
        public const string CssClassSelectorNextPage = "a.siguiente";
        public const string CssClassSelectorPhoto = "img.foto-principal";
        public const string CssClassSelectorPhone = ".telefono";
        public const string CssClassSelectorAddress = "p.direccion";
        public const string CssClassSelectorName = "h1.titulo";
        public const string CssClassSelectorWebsite = "a.sitio-web";
        public const string CssClassSelectorScript = "div.mapa script";
        // The map's script reads: mostrarMapa({ valor: "-34.58", eje: "lat" }, { valor: "-58.41", eje: "lng" });
        public const string PatternAlternCoord = "mostrarMapa(";
        public const string PatternValue = "valor: \"";
        public const string PatternLat = "\", eje: \"lat\"";
        public const string PatternLng = "\", eje: \"lng\"";
    }

    public static class DriverExtensions
    {
        /// <summary>The first element that matches, or null; never throws. Unless silent, a failure goes to the console.</summary>
        public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string selector, bool silent)
        {
            try
            {
                return await driver.QuerySelectorAsync(selector);
            }
            catch (Exception ex)
            {
                if (!silent) App.Debug(selector + ": " + ex.Message, nameof(FindElementSafe));
                return null;
            }
        }
    }
}
