using System;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Io;
using Mapster;
using Newtonsoft.Json;
using Obsalin.Framework;

namespace Obsalin
{
    public partial class FrmBienesOnlineComAr : FrmWithCallBack
    {
        /// <summary>
        /// Seconds still shown in Waiting. TimerWaiting counts it down once a second.
        /// </summary>
        int WaitingLeft;

        public FrmBienesOnlineComAr(Account account, object frmMenu)
        {
            Account = account;
            FrmMenu = frmMenu;
            // The controls must exist before the lines below fill them.
            InitializeComponent();
            // The form title set in InitializeComponent becomes the name in the completion
            // message.
            ToolName = Text;
            Category.Items.AddRange(BienesOnlineComArPanel.Categories);
            Browser = new Obsalin.Services.Browser(WebView);
            LoadSession();
            // IndexOf gives -1 for a saved category not in the list, so the first category is used
            // instead.
            Category.SelectedIndex = Math.Max(0, Category.Items.IndexOf(Session.Category));
            // NumericUpDown throws if the saved limit is outside 1 to 10000.
            LimitResults.Value = Session.TargetLimit;
            BtnProses.Text = CT.Current.Start;
            // LastProcess stays non-empty only while a run has not finished, so Continue shows
            // only then.
            BtnContinue.Visible = Session.LastProcess != "";
        }

        private async void FrmBienesOnlineComAr_Load(object sender, EventArgs e)
        {
            await Browser.StartAsync();
            CekFilterLocal();
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            // The one button toggles between starting and stopping a run.
            if (BtnProses.Text == CT.Current.Stop)
            {
                StopScrape();
                BtnContinue.Visible = Session.LastProcess != "";
                return;
            }
            Session.Category = Category.Text;
            Session.TargetLimit = (int)LimitResults.Value;
            StartProcessing();
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            // Category and limit are not read from the controls here, so the session's values
            // carry on.
            Session.LastProcess = "";
            StartProcessing();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            // The dialog edits Session.Cfg directly, so this copy is what a cancel restores.
            var cfg = Session.Cfg.Adapt<AppSettings>();
            using (var frm = new FrmBienesOnlineComArSetting(Session))
            {
                frm.ShowDialog(this);
                if (!frm.IsOK)
                {
                    Session.Cfg = cfg;
                    return;
                }
            }
            // The settings are saved and the url filters rebuilt only after OK.
            SaveSession(false);
            CekFilterLocal();
        }

        /// <summary>With no targets left, collects up to TargetLimit of the category's listings, page by page; then Start.</summary>
        async void GetDetail()
        {
            try
            {
                if (Session.Targets.Count == 0)
                {
                    // ListIds dedups hrefs only within this collection, so it starts empty along
                    // with the targets.
                    Session.ListIds.Clear();
                    Session.Page = 1;
                    var url = BienesOnlineComArPanel.CategoryUrl(Session.Category);
                    while (Session.IsProcessing)
                    {
                        AddLog(string.Format(StringLiteral.TEMP_INFO_PAGE, CT.Current.GetList, Session.Page, url), StringLiteral.START, true);
                        await Browser.NavigateAndWaitAsync(url, 30000);
                        foreach (var link in await Driver.QuerySelectorAllAsync(BienesOnlineComArPanel.CssClassSelectorListing))
                        {
                            if (Session.Targets.Count >= Session.TargetLimit) break;
                            var href = await link.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetLink, link);
                            if (Session.ListIds.Contains(href)) continue;
                            Session.ListIds.Add(href);
                            Session.Targets.Add(new LeadTarget { Id = href, Url = href, Name = await link.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetInnerText, link) });
                        }
                        // Each page turn waits twice: once after reading the list and once before
                        // the next page.
                        await Wait(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);

                        var next = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorNextPage, true);
                        // An empty url means there is no next link or the limit is reached. Either
                        // one ends the loop.
                        url = next == null || Session.Targets.Count >= Session.TargetLimit ? "" : await next.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetLink, next);
                        if (url == "") break;
                        Session.Page++;
                        await Wait(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                    }
                    // The session is saved even when a stop cut the paging short, so the targets
                    // found so far are kept.
                    SaveSession(false);
                }
                // After a stop, no listing is visited.
                if (Session.IsProcessing) Start();
            }
            catch (Exception ex)
            {
                // Any failure, including a 30 s navigation timeout, ends the run.
                AddLog(string.Format(StringLiteral.ERROR_START_GOTO_NEXT_LINK, nameof(GetDetail), ex.Message), StringLiteral.CRITICAL, true);
                StopScrape();
            }
        }

        Task Wait(int min, int max)
        {
            var seconds = new RandomGenerator().RandomNumber(min, max);
            ShowWaiting(seconds);
            // With 5 seconds the delay is 5000 ms.
            return Task.Delay(seconds * 1000);
        }

        /// <summary>Stops processing on the form's thread and saves the leads not saved yet.</summary>
        void StopScrape()
        {
            // Invoke runs the block on the form's thread. Called from that thread, it runs inline.
            Invoke(new Action(() =>
            {
                StopProcessing();
                SaveLeads();
            }));
        }

        void ShowWaiting(int seconds)
        {
            WaitingLeft = seconds;
            Waiting.Text = string.Format(CT.Current.Waiting, seconds);
            // With zero or fewer seconds the label is hidden and the timer is not started.
            Waiting.Visible = seconds > 0;
            if (seconds > 0) TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // The count drops before the test. With 3 seconds the label shows 2, then 1, and the
            // third tick stops it.
            if (--WaitingLeft <= 0) StopWaiting();
            else Waiting.Text = string.Format(CT.Current.Waiting, WaitingLeft);
        }

        public void ResetCount()
        {
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            Result.Datas.Clear();
            Result.RefreshData();
            ((dynamic)FrmMenu).VisualMetroTileCount(Account, "0");
            SaveSession(false);
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e) => SaveSession(false);

        private void timerSaveToDb_Tick(object sender, EventArgs e) => SaveLeads();

        /// <summary>Marks the leads not saved yet as saved; with IsSaveOnlyHasPhone, one without a phone is dropped instead.</summary>
        void SaveLeads()
        {
            // A copy is taken because the loop removes leads from Result.Datas.
            var leads = Result.Datas.Where(x => x.Progres < 2).ToList();
            if (leads.Count == 0) return;
            foreach (var lead in leads)
            {
                // A dropped lead counts as ignored and is never marked saved.
                if (Session.Cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(lead.Phone))
                {
                    Result.Datas.Remove(lead);
                    Session.JmlIgnored++;
                    continue;
                }
                Session.JmlInsert++;
                // Progres 2 keeps the next tick from counting the lead again. Start's final wait
                // also looks for none below 2.
                lead.Progres = 2;
            }
            Result.RefreshData();
            SaveSession(false);
        }
    }
}
