/*
 * Works through the queued targets in the session: each target's URL is loaded in the embedded
 * browser, and the page's photo, phone, address, name, website and coordinates are read into a
 * Lead. Phone numbers are then normalized against Session.Cfg.PhoneFormat. Each lead whose URL is
 * new is added to Result, its target is removed from Session.Targets, and the session is saved and
 * progress shown. A random wait in seconds follows every page, and the loop returns early whenever
 * Session.IsProcessing turns false. After a full pass it stops scraping, clears LastProcess, waits
 * briefly for pending results and reopens the last URL.
 */
using Mapster;
using Newtonsoft.Json;
using Obsalin.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmBienesOnlineComAr : FrmWithCallBack
    {
        /// <summary>
        /// Being async void, callers cannot await this; every step sits inside the try so a failure
        /// is logged rather than escaping.
        /// </summary>
        public async void Start()
        {
            // intIndex is a step marker, not a counter: values are set out of order (8, 10 … 7,
            // 26, 22) so the catch log shows the last marker passed.
            int intIndex = 0;
            // LastProcess is cleared only after a full pass, so a session saved mid-run still
            // carries this marker.
            Session.LastProcess = StringLiteral.BIEN_ONLINE_COM_AR_LAST_PROCESS;
            // Holds the URL of the most recently loaded target so the browser can be sent back
            // there after the loop.
            string lastUrl = "";

            try
            {
                intIndex = 1;
                int current = 0;
                // Captured once; targets are removed from Session.Targets during the loop, so the
                // bar's maximum stays the starting count.
                int totalCount = Session.Targets.Count;

                // The progress bar is a UI control, so it is updated through Invoke on the form's
                // thread.
                Invoke(new Action(() =>
                {
                    Progres.Value = 0;
                    Progres.Maximum = totalCount;
                }));

                intIndex = 2;
                // ToList iterates a separate list, so RemoveAll on Session.Targets inside the loop
                // does not disturb the enumeration.
                List<LeadTarget> total = Session.Targets.ToList();

                foreach (var item in total)
                {
                    // Returning here skips the closing steps: StopScrape is not called and
                    // LastProcess stays set.
                    if (this.Session.IsProcessing == false) return;

                    intIndex = 3;
                    // Mapster builds a new Lead from the target's matching properties, so fields
                    // not found on the page keep the target's values.
                    var dto = item.Adapt<Lead>();
                    current++;
                    lastUrl = dto.Url;

                    // Shows the position out of the starting total, e.g. 3 of 20, with the
                    // target's name before it is read from the page.
                    AddLog(String.Format(StringLiteral.TEMP_INFO_DETAIL, CT.Current.GetDetail, current, totalCount, dto.Name), StringLiteral.START, true);

                    // Navigation waits up to 30000 ms, then a further half second before the page
                    // is queried.
                    await Browser.NavigateAndWaitAsync(dto.Url, 30000);
                    await Task.Delay(500);

                    // Checked again because navigation can take up to 30 seconds, during which
                    // processing may have been switched off.
                    if (this.Session.IsProcessing == false) return;

                    {
                        //Links
                        {
                            #region SELECTOR_PHOTO

                            intIndex = 8;

                            // Each field below is written only when its element is found; a null
                            // element leaves the existing value.
                            var elPhoto = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorPhoto, true);

                            if (elPhoto != null)
                            {
                                dto.Photo = await elPhoto.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetLink, elPhoto);
                            }

                            #endregion

                            #region SELECTOR_TELEFONO

                            intIndex = 10;

                            var elPhone = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorPhone, true);

                            if (elPhone != null)
                            {
                                dto.Phone = await elPhone.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetPhone, elPhone);
                            }

                            #endregion

                            #region SELECTOR_ADDRESS

                            intIndex = 11;

                            var elAddress = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorAddress, true);

                            if (elAddress != null)
                            {
                                dto.Address = await elAddress.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetInnerText, elAddress);

                                // After one literal is removed everywhere, only the last
                                // occurrence of each of three other literals is removed, in that
                                // order.
                                dto.Address = dto.Address
                                                .ReplaceByEmpty(StringLiteral.REPLACE_EMPTY)
                                                .ReplaceLast(StringLiteral.REPLACE_LAST4, "")
                                                .ReplaceLast(StringLiteral.REPLACE_LAST5, "")
                                                .ReplaceLast(StringLiteral.REPLACE_LAST6, "");
                            }

                            #endregion

                            #region SELECTOR_NAME

                            intIndex = 12;

                            var elTitle = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorName, true);

                            if (elTitle != null)
                            {
                                dto.Name = await elTitle.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetInnerText, elTitle);
                                dto.Name = dto.Name.ReplaceByEmpty(StringLiteral.REPLACE_EMPTY, StringLiteral.REPLACE_EMPTY);
                            }

                            // A page without a title element gets the StringLiteral.PUBLICIDAD
                            // name instead of the target's name.
                            if (elTitle == null) dto.Name = StringLiteral.PUBLICIDAD;
                            #endregion

                            #region SELECTOR_WEBSITE

                            intIndex = 14;

                            var elWebsite = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorWebsite, true);

                            if (elWebsite != null)
                            {
                                dto.Website = await elWebsite.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetResult, elWebsite);
                            }

                            #endregion

                            #region SELECTOR_COORDENATE

                            // No intIndex is set for this block, so a failure here is logged with
                            // marker 14.
                            var elScript = await Driver.FindElementSafe(BienesOnlineComArPanel.CssClassSelectorScript, true);

                            if (elScript != null)
                            {
                                var script = await elScript.EvaluateFunctionAsync<string>(ScrapingSelector.FunctionGetResult, elScript);
                                // Two-stage cut: the text between PatternAlternCoord and
                                // PatternCoordEnd is taken from the script, then latitude and
                                // longitude are each read between PatternValue and their own end
                                // pattern.
                                var coordValue = StringHelper.GetBetween(script,
                                    BienesOnlineComArPanel.PatternAlternCoord,
                                    ScrapingSelector.PatternCoordEnd);

                                dto.Latitude = StringHelper.GetBetween(coordValue, BienesOnlineComArPanel.PatternValue, BienesOnlineComArPanel.PatternLat);

                                dto.Longitude = StringHelper.GetBetween(coordValue, BienesOnlineComArPanel.PatternValue, BienesOnlineComArPanel.PatternLng);
                            }

                            #endregion

                            #region EXTRAS_DATA

                            intIndex = 15;

                            // Country is fixed, while search keyword and category come from the
                            // session rather than the page.
                            dto.Country = StringLiteral.TEXT_COUNTRY_ARGENTINA;
                            dto.Search = Session.SearchKeyword;
                            dto.Category = Session.Category;

                            #endregion
                        }

                        #region REGION_EXTRA_PHONES

                        intIndex = 16;

                        // phoneRegex is the part of the configured phone format between two
                        // markers; it is used below both as a regex fragment and as a literal
                        // prefix.
                        var phoneRegex = StringHelper.GetBetween(Session.Cfg.PhoneFormat, StringLiteral.REGION_PATTERN_VALUE1, StringLiteral.REGION_PATTERN_VALUE2);

                        intIndex = 17;

                        if (string.IsNullOrEmpty(dto.Phone) == false)
                        {
                            // When the phone does not match the pattern built from the prefix, the
                            // prefix is prepended to the phone's allowed characters.
                            if (Regex.IsMatch(dto.Phone, $"{StringLiteral.REGION_PATTERN_CHARS2}{phoneRegex}{StringLiteral.REGION_PATTERN_CHARS4}" + phoneRegex) == false)
                            {
                                var len = phoneRegex.Replace(StringLiteral.REGION_PATTERN_CHARS6, "").Length;

                                // The negated class keeps only digits, whitespace, hyphens, dots
                                // and parentheses; e.g. "Tel: 11-4000" becomes " 11-4000" before
                                // the prefix is added.
                                var regex = $"[^{len}\\-\\.\\d\\s\\(\\)]";
                                var result = Regex.Replace(dto.Phone, regex, "");
                                dto.Phone = phoneRegex + result;
                            }

                            // Six literals are then stripped from the result.
                            dto.Phone = dto.Phone.ReplaceByEmpty(StringLiteral.REGION_PATTERN_CHARS8, StringLiteral.REGION_PATTERN_CHARS9, StringLiteral.REGION_PATTERN_CHARS10, StringLiteral.REGION_PATTERN_CHARS11, StringLiteral.REGION_PATTERN_CHARS12, StringLiteral.REGION_PATTERN_CHARS13);

                            var patternRegex = StringLiteral.REGION_PATTERN_CHARS1 + phoneRegex;
                            // Finally the prefix, preceded by REGION_PATTERN_CHARS1, is replaced
                            // by REGION_PATTERN_EMPTY.
                            dto.Phone = Regex.Replace(dto.Phone, patternRegex, StringLiteral.REGION_PATTERN_EMPTY);
                        }

                        intIndex = 18;

                        // Phone2 is set by no selector here, so it only carries what the target
                        // mapped in; it follows the Phone steps with a partly different set of
                        // stripped literals.
                        if (string.IsNullOrEmpty(dto.Phone2) == false)
                        {
                            if (Regex.IsMatch(dto.Phone2, $"{StringLiteral.REGION_PATTERN_CHARS2}{phoneRegex}{StringLiteral.REGION_PATTERN_CHARS4}" + phoneRegex) == false)
                            {
                                var len = phoneRegex.Replace(StringLiteral.REGION_PATTERN_CHARS6, "").Length;

                                var regex = $"[^{len}\\-\\.\\d\\s\\(\\)]";
                                var result = Regex.Replace(dto.Phone2, regex, "");
                                dto.Phone2 = phoneRegex + result;
                            }

                            dto.Phone2 = dto.Phone2.ReplaceByEmpty(StringLiteral.REGION_PATTERN_CHARS16, StringLiteral.REGION_PATTERN_CHARS9, StringLiteral.REGION_PATTERN_CHARS17, StringLiteral.REGION_PATTERN_CHARS11, StringLiteral.REGION_PATTERN_CHARS18, StringLiteral.REGION_PATTERN_CHARS13);

                            var patternRegex2 = StringLiteral.REGION_PATTERN_CHARS1 + phoneRegex;
                            dto.Phone2 = Regex.Replace(dto.Phone2, patternRegex2, StringLiteral.REGION_PATTERN_EMPTY);
                        }

                        intIndex = 21;

                        // FormatPhone applies the configured format and initial-digit filter to
                        // each non-empty number.
                        if (string.IsNullOrEmpty(dto.Phone) == false) dto.Phone = StringHelper.FormatPhone(dto.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (string.IsNullOrEmpty(dto.Phone2) == false) dto.Phone2 = StringHelper.FormatPhone(dto.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);

                        // Equal numbers drop Phone2, and an empty Phone is replaced by Phone2;
                        // e.g. Phone "" and Phone2 "x" end as Phone "x", Phone2 null.
                        if (dto.Phone == dto.Phone2) dto.Phone2 = null;
                        if (string.IsNullOrEmpty(dto.Phone))
                        {
                            dto.Phone = dto.Phone2;
                            dto.Phone2 = null;
                        }

                        #endregion

                        #region DOUBLE_CHECK

                        intIndex = 7;

                        // Duplicates are matched by URL against results already stored, including
                        // those from earlier runs kept in Result.
                        var tempResult = Result.Datas.Where(x => x.Url == dto.Url).FirstOrDefault();

                        if (tempResult != null)
                        {
                            // The number formatted into this message is intIndex, which is 7 at
                            // this point, not the target's position.
                            var message = string.Format(StringLiteral.TEMP_INFO_REPEATED, intIndex, dto.Url, CT.Current.DuplicateData);
                            AddLog(message, StringLiteral.SCRAPING_DUPLICATE, true);

                            // A duplicate is still removed from the queue so a resumed session
                            // does not revisit it, but the progress bar is not advanced for it.
                            Session.Targets.RemoveAll(x => x.Id == item.Id);
                        }
                        else
                        {
                            intIndex = 26;

                            // The target is removed before the session is saved, so the saved
                            // queue never holds a target whose lead is already in Result; the menu
                            // tile is then updated with the new result count.
                            Session.Targets.RemoveAll(x => x.Id == item.Id);
                            Result.AddData(dto);
                            Session.LastUpdate = DateTime.Now;

                            SaveSession(false);

                            ((dynamic)FrmMenu).VisualMetroTileCount(Account, Result.Datas.Count.ToString());

                            intIndex = 27;

                            Invoke(new Action(() => Progres.Value = Progres.Value + 1));

                            intIndex = 28;

                            // In debug mode the whole lead is logged as JSON.
                            if (Session.IsDebug) AddLog(JsonConvert.SerializeObject(dto), StringLiteral.DEBUG, true);

                            if (this.Session.IsProcessing == false) return;
                        }

                        #endregion
                    }

                    #region WAIT_COMPLETED

                    intIndex = 22;

                    // The interval settings are in seconds; e.g. a drawn value of 5 shows a
                    // 5-second wait and delays 5000 ms.
                    var waitDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(waitDelay);
                    await Task.Delay(waitDelay * 1000);

                    #endregion
                }

                intIndex = 23;

                // Reached only after every target was visited; the save timer is turned off and
                // the session saved with LastProcess cleared.
                StopScrape();
                timerSaveSetting.Enabled = false;

                Session.LastProcess = string.Empty;
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);

                intIndex = 24;

                // Cuando el proceso termina de forma temprana puede quedar uno sin procesar; se dan 10 segundos de tolerancia antes de colocar el navegador en la última página.
                int timeout = 10000;
                // time counts 100 ms ticks, so timeout / 100 allows 100 ticks, about ten seconds,
                // ending early once no result has Progres below 2.
                int time = 0;
                while (time < timeout / 100)
                {
                    var count = Result.Datas.Where(x => x.Progres < 2).Count();
                    if (count == 0) break;

                    await Task.Delay(100);
                    time = time + 1;
                }

                intIndex = 25;

                // Navigate is not awaited; the completion message below does not wait for this
                // page to load.
                if (string.IsNullOrEmpty(lastUrl) == false) Browser.WebView.CoreWebView2.Navigate(lastUrl);

                #region SHOW_MESSAGE

                {
                    // The tool name is put into the translated completion text by a plain "{0}"
                    // replacement rather than string.Format.
                    var message = CT.Current.Completed.Replace("{0}", ToolName);
                    AddLog(message, StringLiteral.COMPLETED, true);
                    ShowSuccessDialog(message, true);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // The catch only logs; the targets not yet processed remain in Session.Targets.
                AddLog(String.Format(StringLiteral.ERROR_START_GOTO_NEXT_LINK, intIndex, ex.Message), StringLiteral.CRITICAL, true);
            }
        }
    }
}
