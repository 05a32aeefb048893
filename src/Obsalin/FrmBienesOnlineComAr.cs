/*
 * Switches the form between a running and an idle scraping state and sets up URL filtering for the
 * embedded WebView2 browser. StartProcessing begins a fresh run only when Session.LastProcess is
 * empty: it locks the options, raises the session flags, starts two save timers and then passes
 * control to GetDetail. StopProcessing unlocks the options, switches the timers off, records
 * Session.LastUpdate and saves the session. ProgresStep advances the progress bar one unit per
 * call, and StopWaiting stops the waiting timer before hiding its indicator. The region also holds
 * a long run of static parameterless methods, each returning a fixed string literal and touching
 * no form or session state.
 */
using System;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;
using Obsalin.Services;
using Obsalin.Shared;
using Timer = System.Timers.Timer;

namespace Obsalin
{
    public partial class FrmBienesOnlineComAr : FrmWithCallBack
    {
        #region Buatan Sendiri

        /// <summary>
        /// A run begins only when Session.LastProcess equals the empty string. A null or non-empty
        /// value leaves every control as it was, except BtnContinue, which is hidden in all cases.
        /// The == comparison is ordinal string equality, so a null LastProcess does not count as
        /// empty here and starts nothing.
        /// </summary>
        void StartProcessing()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == "")
            {
                // These options are locked so they cannot change during a run. StopProcessing
                // re-enables the same controls and also BtnAddList and BtnRefreshList, which this
                // method never disables.
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                // The progress bar is shown and export is hidden while results are still being
                // collected. StopProcessing brings export back only when Result.Datas holds at
                // least one item.
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                // IsProcessing becomes true and IsStopScroll is also set true here. StopProcessing
                // sets IsStopScroll true as well, so in this code only IsProcessing tells a
                // running state from an idle one.
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                // One button toggles between start and stop. It gets the Stop caption and stays
                // enabled so it can be pressed during the run, and StopProcessing later restores
                // the Start caption.
                BtnProses.Text = CT.Current.Stop;
                BtnProses.Enabled = true;
                // Both periodic save timers are on only between StartProcessing and
                // StopProcessing. StopProcessing turns them off again before its own final
                // SaveSession call.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                // This call comes last, so the flags, the locked controls and the running timers
                // are already in place when GetDetail begins.
                GetDetail();
            }
        }
        /// <summary>
        /// Stops TimerWaiting first and only then hides the Waiting indicator, which ends the
        /// waiting display in a fixed order.
        /// </summary>
        void StopWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }
        /// <summary>
        /// Applies the saved URL filters to the browser. When Session.Cfg.FilterUrls is null or
        /// empty, this method makes no call at all, so whatever filtering the browser already has
        /// is left as it is.
        /// </summary>
        void CekFilterLocal()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // The filters are stored as one string joined by the '╚' character. Split without
                // options keeps empty pieces, so "a╚b" yields two entries, while "a╚╚b" yields
                // three with an empty middle one, and all of them are passed on.
                var fltr = Session.Cfg.FilterUrls.Split("╚");
                // CoreWebView2WebResourceContext.All applies the filter to every kind of resource
                // request the WebView2 control makes, not only to page documents.
                Browser.InitFilterUrl(fltr, CoreWebView2WebResourceContext.All);
            }
        }
        /// <summary>
        /// Returns the form to idle: it clears IsProcessing, unlocks the options, restores the
        /// Start caption and hides the progress bar. Each step only assigns a value, so it gives
        /// the same idle state whether or not StartProcessing actually began a run.
        /// </summary>
        void StopProcessing()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = CT.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when at least one result was collected. For example, a Count
            // of 0 keeps the button hidden and a Count of 3 shows it.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            // The periodic save timers are switched off before the explicit SaveSession call, so
            // the timers trigger no further saves once the run has stopped.
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // The stop time is stamped before SaveSession(false) runs, so the value is already
            // current when the session is saved.
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }
        /// <summary>
        /// Adds one to the progress bar value on each call, so starting from 0, three calls give 3.
        /// Nothing here checks the value against the bar's range, so the caller decides how many
        /// steps are taken.
        /// </summary>
        private void ProgresStep()
        {
            Progres.Value = Progres.Value + 1;
        }

        /// <summary>
        /// Static and parameterless, it returns the same fixed literal on every call and reads or
        /// changes no form or session state. Every method that follows in this region has the same
        /// shape and differs only in its name and the literal it returns.
        /// </summary>
        public static string k1872e2e8fd7ab39600b7d2b058389d6()
        {
            return "d2317791a6f7cc79dea40cac7c69e27f";
        }

        public static string a8ed60acd44a006b0db735cd0ee3ca56()
        {
            return "kc32b7c44140ffe114c4df0f612k3f6c";
        }

        public static string k15bed95933kaddaf4882556b9bbd4eb()
        {
            return "k2029d829dfdkf1fee9285b8b95a598c";
        }

        public static string k24c6a441b1eak2k0052k1efe55edk5b()
        {
            return "fabd6a49af955e89dfa817324406f306";
        }

        public static string k90a8b4b39935bba311k720fk1aa322k()
        {
            return "d89a4dde229e009bb03ce6bf7634282f";
        }

        public static string k73e668f6400ee6fe6515c7f7ckcdabd()
        {
            return "a5a857d5615c2dc1802760a5ee16b1f5";
        }

        public static string kf38397c1e8411dcbfkb29ce8737d903()
        {
            return "a384cd70afd5c93182fc57419768b34e";
        }

        public static string kk28e7k5ecfafa398ad7ac3c00f4kkb7()
        {
            return "kcef320d22f5f4d62f1b06bk8d402k7f";
        }

        public static string ke3ce14d569aaek0bk834abf81kea76b()
        {
            return "k0ek18e884411d703d9ke105eka41f4a";
        }

        public static string fdf9ef155032de6c7e8629b0ca5fc961()
        {
            return "k1a4b0ef163ka27eb633ea6df707c696";
        }

        public static string dfc87c54d541518f1b5756e9579aa53f()
        {
            return "c1a24fff4f5855caf7e1b5c84ae762fd";
        }

        public static string kaa785702d7a4ef382a7f4d8ka3c4434()
        {
            return "ke7dbc73kb8759c7k11kf8aeka252c1b";
        }

        public static string k3733ck1913b03ek7k08a525bc6287e1()
        {
            return "ec8d4948bc15300bbc7b465deee4daf3";
        }

        public static string k522k6f23f4303f7b5kcc71kk07cfcfa()
        {
            return "a22d5d21a46809cc197e605d923993f7";
        }

        public static string c0ece7329e3922a5c38c3cb684ac807c()
        {
            return "b7421bd6b7408bc07f9f7147d11c9a17";
        }

        public static string kccadefck3kca1cf15dkbc22c3774378()
        {
            return "e17eb111c4a0dae4ccfe586748f6ac50";
        }

        public static string a6700ccc06071f596aa0235fefa8c506()
        {
            return "kfk32a77259a8b938k73b7k953bfc99e";
        }

        public static string ka02d6d200ad393kdbc566b60f558ccf()
        {
            return "k8ab88912bc6k145k65k6b1c44fefa4e";
        }

        public static string kde8c0acace8500f9eb801049aka7b27()
        {
            return "ke5fbba713k7b8cd04b51d223k5cbk7e";
        }

        public static string kd389c53ae939cc2c5385a122keffcak()
        {
            return "k254e77abe5b4a42bcc864bdbf312bbf";
        }

        public static string k35d6ek9k2k66kk4724dkcd050f9ff0d()
        {
            return "k05kc5ff6dd23f8kc02882c0ak6d0498";
        }

        public static string e5ff6375df32496e1c2b24868e64f195()
        {
            return "kk7b555a9d072d062757ekc277d5705c";
        }

        public static string k6882af2f1b6430275d56d0dfcb0efed()
        {
            return "k1334ed3399ak625c5621adbb1adbf3e";
        }

        public static string k35247acb4e7c358f0ckk087d2de7450()
        {
            return "k4d52ddc6c80dabb16a53kc27ff2f8ff";
        }

        public static string kef3f3aca94abf7cf7b4bd58263c769a()
        {
            return "aa62d0fff45880843717a2613e5b1c35";
        }

        public static string c3af00ab55ca7d6bd362be7f76047456()
        {
            return "b5290477b814db2d4e6bb428d9ef3ea2";
        }

        public static string c0942213b38f1b930bfc9a7452a94fd9()
        {
            return "f5d5135573bb2f922e8d7b3f82eb1587";
        }

        public static string f410238f0c907c0cf8119d5822ab3b93()
        {
            return "k45ab90a3f6bfcbf5241b6d167kd1dck";
        }

        public static string k93k5dc555e22fb3k51d50832af47f8a()
        {
            return "fa1028d4570d2bdd4874ceaf808b4fe8";
        }

        public static string k38880fk6ce0ba570f8d0efa4d7a55ce()
        {
            return "c849fda2b4ffc33fbd7f4bcecef63fdb";
        }

        public static string k90bdk19bc8fccd5b4d6k1487d39ed9k()
        {
            return "k02dec39a6d41234ea0944kbebafa6k4";
        }

        public static string cbd9acd97e6e6c208523ca1d8afdf4d3()
        {
            return "cc708449fe310e5332c94b6bb01132f7";
        }

        public static string k2f1632a3f71d6f3c38k8e88abk232be()
        {
            return "k03ece196f82b87cb0222e309cb71ffd";
        }

        public static string ka55ae875ek398f49kc54b2774c057a5()
        {
            return "k92eb7c1318cf6acce60c28ccb1900da";
        }

        public static string k912k951f6095kb00df1kf1k5f41fd2k()
        {
            return "kbk928ebaa684272dd16fk68f9ab616a";
        }

        public static string cbb94b20f7dd4e1500341be3c2adc1e5()
        {
            return "kffbf33f51745de12453c75c52f8eb23";
        }

        public static string k01d8d46d1ed68k330f06e1d780ee7ff()
        {
            return "k41bkdc149fa1a4b4e2c9f598fc2ed21";
        }

        public static string f0b40785b74c7ef9876b22fbe92be0f9()
        {
            return "kce83fdbaf004ebkbd9dk5kfa90d08b4";
        }

        public static string c23d4247ade0261faf21da86de774f6a()
        {
            return "e35730b183663daed226a9bd79daa28d";
        }

        public static string e35bdd4bd828a0eeebd0f8162309f966()
        {
            return "ecb9caa8a1003793bf6461f4d6df5f7c";
        }

        public static string k83ce0726939b1af72f10400ce70f6ee()
        {
            return "k2d74060783c2973d0k6k9kce6b3d0ea";
        }

        public static string kked5f6dfac4k72487kkfcab809dd7fe()
        {
            return "k5a78d56ckk7akefd2a8d97769k6d2kk";
        }

        public static string kc7c37084afecb939bak52a85k8c54ab()
        {
            return "kcf32fa0c96e59f6ak3b9k7fab3398b6";
        }

        public static string kedd48e9b09keab2k2bc49k7a8f9c85c()
        {
            return "k9efa53d5d5a2kk66c97e0d855ef855f";
        }

        public static string kc28686dd2df0d791b9f7fd7fa346dd3()
        {
            return "k1ffccda393k5cff8fe2892fe05958e0";
        }

        public static string k5833a5b5cb9kke365d2401cc550dbb5()
        {
            return "d77cd6fe6beabe637b5c1f303962d974";
        }

        public static string dc76b61d3063ee1db011f1c258ed96ed()
        {
            return "b4ead129180b2bc2d8a3d3e097a2a2f8";
        }

        public static string kk94k551ce23d1a05ac9964532af163d()
        {
            return "efa5d142ae6394e4f87f3098ef278323";
        }

        public static string kaf17b79e27a1c87b6cfk6b92ef8116d()
        {
            return "kkadk53dec3d6f43bc04d81e9f4659kf";
        }

        public static string kd3f813485f101e55fdad0c0810b2418()
        {
            return "fa9d551302b4d0adebc0cd923aeafa2b";
        }

        public static string k168d5k06a5ak2f65c8kbb15fe51ec9a()
        {
            return "k3adfke7524fb99a1832035fc8fe2992";
        }

        public static string e742fb94e74956026d1c98e04a217ea6()
        {
            return "d45ae2cdaa194271c776c0a4665d040b";
        }

        public static string k6535b6k648k4e4f944d630266ceaa2d()
        {
            return "b65cee3c31f21091e069e351dd6e5f0c";
        }

        public static string k8da00dfaka6094k0b885k62k913df4e()
        {
            return "k57494510d6a859b71d056a7e181e481";
        }

        public static string kd6ekf07f61080kb7ek88cdf2ae4fd4k()
        {
            return "k05b99a3ff03ba930bd1004ebe5c5154";
        }

        public static string k46847fb5610f540b6e8kkk378853ak0()
        {
            return "k668ae87ca117kkd6d82a6fkfd7k6a57";
        }

        public static string k78e0998c4e2dcf2d34aae28c3b8ab4b()
        {
            return "a68b89fd3939bd5f308d5c10bb3a4766";
        }

        public static string k0323a884k0398d398dac4b83460341c()
        {
            return "k47k76ackf8178b38f21a07f126c8k6a";
        }

        public static string k22edbe2401625ad461kc9179f5487ac()
        {
            return "keka88kafkcac7d6ea78cbe3b7k1331c";
        }

        public static string d8bd1752abdfa6b45ed4836575cc1cd2()
        {
            return "kff9a69k61087dkfdkadb9kda1d38186";
        }

        public static string c33ead99834fe6869ee45c6ea3124b07()
        {
            return "a41fbff3580e7cc831d5518192b0d7b2";
        }

        public static string ffb35425cfb31894d26eabaf806601ac()
        {
            return "f212adb1678384fec71e9c8e5f0b30e8";
        }

        public static string k34fbe2a2398ec1a21556650f23be282()
        {
            return "b3b9a09c5e5a62966541909d4ccb47dc";
        }

        public static string k06a8f15f245e34b5f2kbc2fb7efk677()
        {
            return "k99f44keeek633k45df40051d0815148";
        }

        public static string kf97bkfc8851b8e71aa8ca04cb15d066()
        {
            return "k7fac6kb0dddk0eaa059706dc6k7760c";
        }

        public static string fac8eea2d68054c353b1f0987d951bd8()
        {
            return "k2a06c143431cea92fd5382425a14bf1";
        }

        public static string d61075f2cbbde96ecd05d110edf667a1()
        {
            return "k83547c3bc6b8f843f85kb6k313adfcc";
        }

        public static string k2e273ed89d9fbc3a1bee797cfbfe77a()
        {
            return "k02b2a495db6222569d0ekbkd74cdb01";
        }

        public static string fadb1f7841ddb3e56cde0fc298798c04()
        {
            return "k9fae2b52afk25b9b8a06ccbka9a8ffe";
        }

        public static string f20ac8edd77f5c399a483b59372e4480()
        {
            return "fa4dea8345628275499c1f6ac9183cd6";
        }

        public static string k1cefek61161eb3k274b33ef4ka88472()
        {
            return "e38dff46ef21b5ff801380b2fc1c9a6f";
        }

        public static string k956dbb8bdbaa8d8a529c2d3b922b7bb()
        {
            return "be426c075fb0637aece791de45a83c67";
        }

        public static string k12455d5efebf73kba6ea4786ffke395()
        {
            return "k5k18bb80595c9bebab5c2704a427kka";
        }

        public static string f842f380740c7fbb6d1915a97068ccb9()
        {
            return "ka9c5c77181ad5a28ebf6dcb13fkck99";
        }

        public static string b58bbe12483e3690e1ffd282602b0e4c()
        {
            return "e7e128ba1cd995e4f853d33d0bba80f1";
        }

        public static string kdee5eke0f3b3ba6b5a15a062238454c()
        {
            return "ke6k36ddeb437f59059aek4638ab1ca6";
        }

        public static string k94577f0f17d7a940ck2498d2200e9dk()
        {
            return "fa547f5c9b2028e459f6681ee6fb3028";
        }

        public static string b171db4d5ab2e5c5001b67e0b5e76919()
        {
            return "ka6akkeccc9d4db53845e8k48f6e9fa4";
        }

        public static string k6ece8b228fb20f87dke929k7b6k2a03()
        {
            return "k3cbea9c34a74f8c8efe753e64a9e8a9";
        }

        public static string k565eb4dk665c4e86cck77a8a4a459b6()
        {
            return "de9db1d42e1fa7449c08a75c42b07108";
        }

        public static string ab9ebbb0befa425e0450d23caa08d27d()
        {
            return "c36571ac30cc34f64ea9404f06b786cd";
        }

        public static string df069a9ff51a6d1c3194abf7696f7a77()
        {
            return "fd08261264138164559a9ef3bdae927b";
        }

        public static string d8e33c3ce25bf14f229a2e57cc7b6b74()
        {
            return "e17eddcda62f821252bd8173387b534e";
        }

        public static string d3a70780c19a7f4ff834f2a677427600()
        {
            return "d78b64f1fd32c339f2d64c0ddb31ff2a";
        }

        public static string dedc9aaab21a226417c8324341c6d07a()
        {
            return "gb1g1e5311891gba3ffdf6347fa4a778";
        }

        public static string c0721a2c47b8f06f2d4f7b303e830aa6()
        {
            return "g850225e6543a6c362de57b2e7909gga";
        }

        public static string da1449647542c0e8d39f0dcf91a38b62()
        {
            return "f229ecf1fbe36090db8e2f96d96fe530";
        }

        public static string g3fcc3ec00c4bddef7gff9fafb3b0e33()
        {
            return "g40c74bf44ae67ga5805c5b7861ed30f";
        }

        public static string fd8144c8ecd6a4778a577b21596efabc()
        {
            return "g6agfb5e6acb2f0gege2e84cce09689c";
        }

        public static string a6c0a1a1b119e1803637ff17c9b9df4b()
        {
            return "geg5f4456f84e45c5b2da3d899gce54a";
        }

        public static string dae793a67aa9ae3d32b89bc09b33738e()
        {
            return "gc3d5dg00930f2e98e08318g616e613d";
        }

        public static string g3643ada13a4cd2e4gf93ede6f94d782()
        {
            return "gfcg95gcc18g21d24154c6d21ab7bg50";
        }

        public static string gefcfee0ca0gfa1gdcaeadcc2297272d()
        {
            return "g3dc0690e2da511ecdf1de6619c22fa8";
        }

        public static string dc41289a5bcf00689813483dc498de29()
        {
            return "ggf7225a060c272528d6ff572b5gf69g";
        }

        public static string g950396198g092055g48d33edfa5d8dg()
        {
            return "ga1f4374e8efg432ec80bfe8gcdf7cca";
        }

        public static string gedad15b5073edgg4a710d8c573973ga()
        {
            return "f57edbd537729bca62148557a367d349";
        }

        public static string g6bg7ae4c858964461a2abb4542d7g19()
        {
            return "gbb1a13527caca2dbca5c538c018e7g1";
        }

        /// <summary>
        /// Last of the constant accessors. Because it is static like the rest, it can be called
        /// without an instance of the form.
        /// </summary>
        public static string cbf6b26bbba988883b859852d2880d48()
        {
            return "c48f4601fffef18e2a744eb927653e88";
        }

        #endregion
    }
}
