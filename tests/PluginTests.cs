/*
 * Tests of AppPlugin as the host drives it: its name, Stop closing its windows, ResetCount
 * clearing counters and the tile, and a host Start. The last test copies the session file while a
 * run is in progress and writes it back after stopping. This lets a reopened plug-in resume a run
 * that was saved in the middle.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Obsalin.Tests.Ui;

namespace Obsalin.Tests
{
    public class PluginTests
    {
        [Fact]
        public void NameJoinsTheAccountAndStopClosesThePluginWithItsWindow() => Run(async () =>
        {
            var plugin = await Open(new Menu());
            Assert.StartsWith(plugin.Account.Code, plugin.Name());
            Assert.EndsWith(plugin.Account.Id, plugin.Name());
            // FrmPlugin is hosted inside the form that PluginForm returns.
            Assert.Same(plugin.FrmPlugin.Parent, plugin.PluginForm());

            plugin.Stop();
            Assert.True(plugin.FrmPlugin.IsDisposed && plugin.PluginForm().IsDisposed);
        });

        [Fact]
        public void ResetCountZeroesTheCountersResultsAndTile() => Run(async () =>
        {
            var menu = new Menu();
            var plugin = await Open(menu);
            await Collect(plugin.FrmPlugin, "departamentos", 1);
            Assert.Equal("1", menu.Count);

            plugin.ResetCount();
            // ResetCount also pushes "0" to the tile through the menu.
            Assert.Equal("0", menu.Count);
            Assert.Empty(plugin.FrmPlugin.Session.Results);
            Assert.Equal(0, plugin.FrmPlugin.Session.JmlInsert);
        });

        [Fact]
        public void HostStartCompletesWithNoTargetsAndGoesOnWithARunSavedWhileProcessing() => Run(async () =>
        {
            var menu = new Menu();
            var plugin = await Open(menu);
            var form = plugin.FrmPlugin;
            // Start is posted to the form's message loop. With no targets yet the run completes at
            // once, and Completed with 0 scans every log entry.
            form.BeginInvoke(new System.Action(() => plugin.Start()));
            await Completed(form, 0);
            await StartSlowly(form, 3);
            var file = SessionFile(plugin.Account);
            var savedWhileProcessing = File.ReadAllText(file);
            Get<Button>(form, "BtnProses").PerformClick();
            plugin.Stop();
            // Writing back the copy made during processing makes the reopened plug-in find a
            // session that was saved as still running. Start then goes on with it to 3 leads.
            File.WriteAllText(file, savedWhileProcessing);

            plugin = await Open(menu, plugin.Account);
            var logs = plugin.FrmPlugin.Logs.Count;
            await plugin.Start();
            await Completed(plugin.FrmPlugin, logs);
            Assert.Equal(3, plugin.FrmPlugin.Result.Datas.Count);
            Assert.Equal("3", menu.Count);
        });
    }
}
