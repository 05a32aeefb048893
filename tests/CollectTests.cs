/*
 * Tests of collecting listings end to end, from the site that Ui says run.sh serves. Each test
 * opens a plug-in through Ui.Open, which sets every interval to zero, and changes Session.Cfg
 * where needed. It then presses BtnProses through Collect with a category and a limit, and checks
 * the leads in Result.Datas, the session counters, the logs and the menu tile. CekFilterLocal is
 * private and is reached only by reflection.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Obsalin.Tests.Ui;

namespace Obsalin.Tests
{
    public class CollectTests
    {
        [Fact]
        public void StartFillsTheGridWithTheListingsOfTheCategory() => Run(async () =>
        {
            // The menu is kept so that the tile count, which the plug-in pushes through
            // VisualMetroTileCount, can be checked after the run.
            var menu = new Menu();
            var form = (await Open(menu)).FrmPlugin;
            var message = await Collect(form, "casas", 3);

            Assert.Equal("bienesonline.com.ar has completed.", message);
            Assert.Equal("3", menu.Count);
            var leads = form.Result.Datas;
            Assert.Equal(new[] { "Casa en Palermo", StringLiteral.PUBLICIDAD, "Casa en Caballito" }, leads.Select(l => l.Name));
            // With no phone format set, phones are left as bare digits with no plus, and the third
            // listing gives no phone at all.
            Assert.Equal(new[] { "541148312200", "1147851234", null }, leads.Select(l => l.Phone));
            Assert.Equal("Av. Santa Fe 3200, Palermo, Buenos Aires", leads[0].Address);
            Assert.Equal(new[] { "http://www.inmobiliaria-norte.com.ar/", null, "http://www.propiedades-oeste.com.ar/" }, leads.Select(l => l.Website));
            Assert.EndsWith("/fotos/1001.jpg", leads[0].Photo);
            Assert.Equal(("-34.5889", "-58.4105"), (leads[0].Latitude, leads[0].Longitude));
            Assert.Null(leads[2].Latitude);
            // Every lead of a finished run ends with Progres at 2.
            Assert.All(leads, l => Assert.Equal(2, l.Progres));
            Assert.Equal(3, form.Session.JmlInsert);
            // After completion both the start button and the category box are enabled again.
            Assert.True(Get<Button>(form, "BtnProses").Enabled && Get<ComboBox>(form, "Category").Enabled);
        });

        [Fact]
        public void AChosenPhoneFormatPutsItsCallingCodeBeforeEveryPhone() => Run(async () =>
        {
            var form = (await Open(new Menu())).FrmPlugin;
            // The format is set after Open and before the run. Both phones gain +54, but
            // "541148312200" only gets a plus in front, so a number that already starts with the
            // code does not get it twice.
            form.Session.Cfg.PhoneFormat = "Argentina (+54)";
            await Collect(form, "casas", 2);

            Assert.Equal(new[] { "+541148312200", "+541147851234" }, form.Result.Datas.Select(l => l.Phone));
        });

        [Fact]
        public void ALimitBeyondThePageFollowsTheNextPageAndARepeatIsNotAddedTwice() => Run(async () =>
        {
            var form = (await Open(new Menu())).FrmPlugin;
            // A limit of 4 is one more than the first page gives here, so listing 1004 is taken
            // after moving on to page 2.
            await Collect(form, "casas", 4);
            Assert.EndsWith("/aviso/1004.html", form.Result.Datas.Last().Url);
            Assert.Equal(2, form.Session.Page);

            // The second run on the same form keeps the four earlier leads and meets them again.
            // Each repeat is logged once as SCRAPING_DUPLICATE and not added, so only listing five
            // is new: 5 leads, 5 distinct URLs.
            await Collect(form, "casas", 5);
            Assert.Equal(5, form.Result.Datas.Select(l => l.Url).Distinct().Count());
            Assert.Equal(5, form.Result.Datas.Count);
            Assert.Equal(4, form.Logs.Count(l => l.Type == StringLiteral.SCRAPING_DUPLICATE));
        });

        [Fact]
        public void StopGivesTheButtonsBackAndContinueGoesOnAfterReopening() => Run(async () =>
        {
            var menu = new Menu();
            var plugin = await Open(menu);
            var form = plugin.FrmPlugin;
            // StartSlowly leaves 2 s between listings, so the click below lands while the run is
            // still going and stops it.
            await StartSlowly(form, 4);
            Get<Button>(form, "BtnProses").PerformClick();

            Assert.False(form.Session.IsProcessing);
            Assert.Equal(CT.Current.Start, Get<Button>(form, "BtnProses").Text);
            Assert.True(Get<ComboBox>(form, "Category").Enabled && Get<Button>(form, "BtnOtherOptions").Enabled);
            plugin.Stop();

            // Reopening with the same Account loads its saved session: the one lead already taken
            // and 3 targets still left of the limit of 4.
            form = (await Open(menu, plugin.Account)).FrmPlugin;
            Assert.Single(form.Result.Datas);
            Assert.Equal(3, form.Session.Targets.Count);
            var continueButton = Get<Button>(form, "BtnContinue");
            Assert.True(continueButton.Visible);
            // The log count is taken before the click, so Completed only looks at entries from the
            // continued run.
            var logs = form.Logs.Count;
            continueButton.PerformClick();
            await Completed(form, logs);
            Assert.Equal(4, form.Result.Datas.Count);
            Assert.Empty(form.Session.Targets);
        });

        [Fact]
        public void AFilteredUrlIsNotLoaded() => Run(async () =>
        {
            var form = (await Open(new Menu())).FrmPlugin;
            // The patterns are joined by ╚, the same form the settings dialog saves.
            // CekFilterLocal is invoked by reflection after FilterUrls is set and before the run.
            form.Session.Cfg.FilterUrls = "*/aviso/1001.html╚*/nada";
            form.GetType().GetMethod("CekFilterLocal", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null);
            await Collect(form, "casas", 2);

            // Listing 1001 matches the first pattern, so it is not loaded. Its lead keeps the
            // PUBLICIDAD name and has no photo.
            Assert.Equal(new[] { StringLiteral.PUBLICIDAD, StringLiteral.PUBLICIDAD }, form.Result.Datas.Select(l => l.Name));
            Assert.Null(form.Result.Datas[0].Photo);
        });

        [Fact]
        public void SavingOnlyLeadsWithAPhoneDropsTheOneWithout() => Run(async () =>
        {
            var form = (await Open(new Menu())).FrmPlugin;
            form.Session.Cfg.IsSaveOnlyHasPhone = true;
            await Collect(form, "casas", 3);

            // The third listing has no phone, as the first test shows, so 2 leads are inserted and
            // 1 is counted as ignored.
            Assert.Equal(2, form.Result.Datas.Count);
            Assert.Equal((2, 1), (form.Session.JmlInsert, form.Session.JmlIgnored));
        });
    }
}
