/*
 * Helpers that drive the real forms for every test. Run posts each test to one STA thread running
 * a Windows Forms message loop, so each await in a test resumes on that thread. Open builds a
 * plug-in with every interval at zero and waits for its browser. Collect and StartSlowly press
 * BtnProses. Completed waits for a COMPLETED or CRITICAL log and then closes the message box that
 * follows. Get reaches private controls by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin.Tests
{
    /// <summary>The host's menu, as AppPlugin calls it.</summary>
    public class Menu
    {
        public string Count;
        /// <summary>
        /// Keeps only the last count the plug-in sends, ignoring the account.
        /// </summary>
        public void VisualMetroTileCount(Account account, string count) => Count = count;
    }

    /// <summary>Runs a test on a form thread with its message loop; the site is served by run.sh, at the address of App.config.</summary>
    public static class Ui
    {
        /// <summary>
        /// The loop starts once, on first use of Ui, and every test shares it.
        /// </summary>
        static readonly SynchronizationContext Loop = StartLoop();

        static SynchronizationContext StartLoop()
        {
            var ready = new TaskCompletionSource<SynchronizationContext>();
            var thread = new Thread(() =>
            {
                // The context is set before Application.Run and handed out before it, because Run
                // does not return while the loop lives.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ready.SetResult(SynchronizationContext.Current);
                Application.Run();
            }) { IsBackground = true };
            // Windows Forms needs its controls on a single-threaded apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks until the loop thread has published its context.
            return ready.Task.Result;
        }

        /// <summary>Runs the test on the one form thread that all tests share.</summary>
        public static void Run(Func<Task> test)
        {
            var done = new TaskCompletionSource<bool>();
            Loop.Post(async _ =>
            {
                try { await test(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
                // Open forms are closed after each test, whether it passed or failed, so the next
                // test's OpenForms searches find no leftovers. ToList copies the list first
                // because Close removes forms from it.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            }, null);
            // A test gets two minutes. GetResult then rethrows the test's own exception rather
            // than an AggregateException.
            if (!done.Task.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException();
            done.Task.GetAwaiter().GetResult();
        }

        public static async Task Until(Func<bool> condition, int seconds = 30)
        {
            // Checks every 100 ms, resuming on the caller's context, and throws once the limit, 30
            // s by default, has passed.
            for (var end = DateTime.Now.AddSeconds(seconds); !condition(); await Task.Delay(100))
                if (DateTime.Now > end) throw new TimeoutException("waited " + seconds + " s");
        }

        /// <summary>A plug-in as the host makes and shows it, for a new account, once its browser has started.</summary>
        public static async Task<AppPlugin> Open(Menu menu, Account account = null)
        {
            // A random Code gives each new account its own session file, which SessionFile finds
            // by that prefix.
            var plugin = new AppPlugin(account ?? new Account { Code = Guid.NewGuid().ToString("N"), Id = "7" }, menu);
            var cfg = plugin.FrmPlugin.Session.Cfg;
            // All six intervals are set to 0 so that runs wait nowhere. StartSlowly raises the
            // detail pair afterwards.
            cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
            plugin.PluginForm().Show();
            await Until(() => plugin.FrmPlugin.Driver != null);
            return plugin;
        }

        public static T Get<T>(object form, string name)
            => (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>Presses BtnProses and waits for the completion message, which it closes.</summary>
        public static async Task<string> Collect(FrmBienesOnlineComAr form, string category, int limit)
        {
            Get<ComboBox>(form, "Category").SelectedItem = category;
            Get<NumericUpDown>(form, "LimitResults").Value = limit;
            // Only log entries added after this count are searched for completion.
            var logs = form.Logs.Count;
            Get<Button>(form, "BtnProses").PerformClick();
            return await Completed(form, logs);
        }

        /// <summary>Presses BtnProses with 2 s between listings and waits until the first lead is in.</summary>
        public static async Task StartSlowly(FrmBienesOnlineComAr form, int limit)
        {
            form.Session.Cfg.IntervalDetailMin = form.Session.Cfg.IntervalDetailMax = 2;
            Get<NumericUpDown>(form, "LimitResults").Value = limit;
            Get<Button>(form, "BtnProses").PerformClick();
            // Returns while the run is still going, with exactly one lead in.
            await Until(() => form.Result.Datas.Count == 1);
        }

        public static string SessionFile(Account account)
            => System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sessions"), account.Code + "*").Single();

        public static async Task<string> Completed(FrmBienesOnlineComAr form, int logs)
        {
            // CRITICAL also ends the wait, so a failed run does not sit out the full 30 s. The
            // check below then throws with every log message.
            await Until(() => form.Logs.Skip(logs).Any(l => l.Type == StringLiteral.COMPLETED || l.Type == StringLiteral.CRITICAL));
            Assert(form.Logs.Skip(logs).All(l => l.Type != StringLiteral.CRITICAL), string.Join("\n", form.Logs.Select(l => l.Message)));
            Form box = null;
            // Any open form that is neither a FrmTemplate nor a FrmWithCallBack is taken to be the
            // completion box, and its AcceptButton closes it.
            await Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Obsalin.FrmTemplate || f is FrmWithCallBack))) != null);
            ((Button)box.AcceptButton).PerformClick();
            await Until(() => box.IsDisposed);
            // The last COMPLETED entry overall is returned, and one has just been found among the
            // new ones.
            return form.Logs.Last(l => l.Type == StringLiteral.COMPLETED).Message;
        }

        static void Assert(bool condition, string message)
        {
            if (!condition) throw new Exception(message);
        }
    }
}
