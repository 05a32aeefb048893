/*
 * A settings dialog that copies the session's AppSettings into its text boxes, combo box and check
 * box, and copies them back when CheckData accepts the form. On load, SetCfg fills the controls
 * from Session.Cfg; only then is SdhInit set, so later edits to the phone format or phone-prefix
 * box rebuild the preview label through SetFilterPhoneInitial. Some handlers and
 * SetFilterPhoneInitial write into Session.Cfg at once, before OK. CheckData parses the six
 * interval boxes first and writes nothing unless all six are whole numbers.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmBienesOnlineComArSetting : UIEditForm
    {
        AppSession Session;
        /// <summary>
        /// Stays false while SetCfg fills the boxes during load, so the change handlers do not
        /// rebuild the preview from half-filled controls.
        /// </summary>
        bool SdhInit = false;

        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblDash1;
        private UITextBox IntervalListMax;
        private UILabel LblDash2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblDash3;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;


        public FrmBienesOnlineComArSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            // Tab pages take the form's back color so they match the dialog.
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            App.TranslateForms.Add(this);
            // Shows the current language's texts right away; the form is registered first in
            // App.TranslateForms.
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Goes straight into the session settings without waiting for OK.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmBienesOnlineComArSetting_Load(object sender, EventArgs e)
        {
            // Order matters: fill every box first, then open the guard, then build the preview
            // once from the complete values.
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Fills the boxes with the values of a fresh AppSettings. Session.Cfg is otherwise
            // written when CheckData accepts, though the change handlers may write parts of it
            // sooner.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so an empty stored password leaves the box empty instead of keeping
            // earlier text, for example after Reset.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            // Decrypted only when a value is stored, using the same key string that CheckData
            // encrypts with, so a saved password round-trips.
            if (String.IsNullOrEmpty(cfg.Password) == false)
                Password.Text = cfg.Password.DecryptRSA("⢘⢍⢛⢊⢸⣘⣚⢍⣛⢥⢀⢿⢠⢢⣘⢽⢚⢀⢴⢢");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            // Gets the stored string as it is; CheckData builds that string by joining the
            // non-blank lines with a separator.
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {

            // The window title and the first tab both use the Options text.
            Text = CT.Current.Options;
            TabOptions.Text = CT.Current.Options;
            TabFilters.Text = CT.Current.Filters;

            LblLogin.Text = CT.Current.Login;

            LblUsername.Text = CT.Current.Username;
            LblPassword.Text = CT.Current.Password;
            LblOptions.Text = CT.Current.Options;

            IsSaveOnlyHasPhone.Text = CT.Current.IsSaveOnlyHasPhone;
            LblInterval.Text = CT.Current.Interval;
            LblIntervalList.Text = CT.Current.GetList;
            LblIntervalNextPage.Text = CT.Current.NextPage;
            LblIntervalDetail.Text = CT.Current.GetDetail;
            LblSecond1.Text = CT.Current.Seconds;
            LblSecond2.Text = CT.Current.Seconds;
            LblSecond3.Text = CT.Current.Seconds;
            LblFilterUrls.Text = CT.Current.FilterBlockedUrls;
            BtnReset.Text = CT.Current.ResetDefault;
        }
        /// <summary>
        /// Cleans the prefix text and saves it to the session. When both a format and prefixes are
        /// present, it takes the part of the format between two markers and builds one sample per
        /// prefix from the split text, joining them. Two prefixes give two joined samples. Errors
        /// go to App.Debug, and the label is still set.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string e = "";
            try
            {
                // The removal is written back into the box before the text is saved, so box and
                // settings agree.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("ᥴ", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (PhoneFormat.Text.IsNotEmpty() && FilterPhoneInitial.Text.IsNotEmpty())
                {
                    var x = StringHelper.GetBetween(PhoneFormat.Text, "ᑾ", "\uE1BB");
                    if (FilterPhoneInitial.Text.IsNotEmpty())
                    {
                        string[] a = FilterPhoneInitial.Text.Split("ㄹ", StringSplitOptions.None);
                        List<string> l = new List<string>();
                        foreach (string i in a) l.Add(x + i + "ﮮﮮ");
                        e = String.Join("亠京", l);
                    }

                }
            }
            catch (Exception ex)
            { App.Debug("䷍䷻䷪䷘䷷䷲䷪䷻䷬䷎䷶䷱䷰䷻䷗䷰䷷䷪䷷䷿䷲䶤䶾" + ex.Message, "圻圌圌圑圌"); }
            // Runs even when e is empty or an exception was caught, so the label always ends with
            // the translated caption.
            FilterPhoneInitialInfo.Text = e + "놴놺" + CT.Current.PhoneInitial;
        }

        /// <summary>OK: writes every box back into the session's settings; fails on an interval that is not a whole number.</summary>
        protected override bool CheckData()
        {
            var intervals = new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax }
                .Select(box => int.TryParse(box.Text, out var seconds) ? seconds : (int?)null).ToArray();
            // Nothing is written when any box fails. "5" is accepted, while "5.5" or an empty box
            // returns false and leaves Session.Cfg unchanged.
            if (intervals.Contains(null)) return false;
            var cfg = Session.Cfg;
            cfg.Username = Username.Text;
            // An empty box stores an empty string; otherwise the text is encrypted with the key
            // SetCfg decrypts with.
            cfg.Password = Password.Text == "" ? "" : Password.Text.EncryptRSA("⢘⢍⢛⢊⢸⣘⣚⢍⣛⢥⢀⢿⢠⢢⣘⢽⢚⢀⢴⢢");
            cfg.PhoneFormat = PhoneFormat.Text;
            cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
            cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
            // Indexes 0 to 5 follow the order of the boxes in the array above.
            cfg.IntervalListMin = intervals[0].Value;
            cfg.IntervalListMax = intervals[1].Value;
            cfg.IntervalNextPageMin = intervals[2].Value;
            cfg.IntervalNextPageMax = intervals[3].Value;
            cfg.IntervalDetailMin = intervals[4].Value;
            cfg.IntervalDetailMax = intervals[5].Value;
            // Blank and whitespace-only lines are dropped before the rest are joined into one
            // string.
            cfg.FilterUrls = string.Join("╚", FilterUrls.Lines.Where(line => line.Trim() != ""));
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
