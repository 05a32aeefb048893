using AngleSharp.Html.Parser;
using AngleSharp.Io;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Serenity;
using Serenity.Data;
using SunnyUI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmBienesOnlineComAr : FrmWithCallBack
    {
    }
}
