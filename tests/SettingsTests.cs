/*
 * Tests of the settings dialog opened from BtnOtherOptions. OpenSettings posts the click and polls
 * Application.OpenForms for the dialog. Press clicks one of its buttons and waits until it is
 * disposed, so the values have been written back, or not, before the checks. The tests cover how
 * OK writes the boxes into Session.Cfg, that the password is kept encrypted, and that Reset fills
 * in defaults which Cancel then discards.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static Obsalin.Tests.Ui;

namespace Obsalin.Tests
{
    public class SettingsTests
    {
        static async Task<FrmBienesOnlineComArSetting> OpenSettings(FrmBienesOnlineComAr form)
        {
            // The click is posted rather than run here, so this method reaches its polling loop
            // first. Because Run's awaits resume on the form thread, Until can poll while the
            // click is still being handled.
            form.BeginInvoke(new Action(Get<Button>(form, "BtnOtherOptions").PerformClick));
            FrmBienesOnlineComArSetting dialog = null;
            // The assignment inside the condition keeps the dialog that was found, so it can be
            // returned.
            await Until(() => (dialog = Application.OpenForms.OfType<FrmBienesOnlineComArSetting>().FirstOrDefault()) != null);
            return dialog;
        }

        static async Task Press(Form dialog, IButtonControl button)
        {
            button.PerformClick();
            // Returning only once the dialog is disposed ensures OK or Cancel has finished before
            // the caller reads Cfg.
            await Until(() => dialog.IsDisposed);
        }

        [Fact]
        public void OkWritesTheBoxesBackAndThePasswordIsKeptEncrypted() => Run(async () =>
        {
            var form = (await Open(new Menu())).FrmPlugin;
            form.Session.Cfg.Username = "ana";
            var dialog = await OpenSettings(form);
            Assert.Equal("ana", Get<TextBox>(dialog, "Username").Text);
            Assert.Equal(CT.Current.Options, dialog.Text);
            Assert.Equal(CT.Current.GetList, Get<Label>(dialog, "LblIntervalList").Text);

            Get<TextBox>(dialog, "Password").Text = "secreto";
            Get<ComboBox>(dialog, "PhoneFormat").SelectedItem = "Argentina (+54)";
            Get<TextBox>(dialog, "IntervalDetailMax").Text = "3";
            // The two lines of the box are saved with ╚ in place of the line break, as the check
            // below shows.
            Get<TextBox>(dialog, "FilterUrls").Text = "*/aviso/1001.html\r\n*/aviso/1002.html";
            await Press(dialog, dialog.AcceptButton);

            var cfg = form.Session.Cfg;
            Assert.Equal(("Argentina (+54)", 3, "*/aviso/1001.html╚*/aviso/1002.html"), (cfg.PhoneFormat, cfg.IntervalDetailMax, cfg.FilterUrls));
            // Neither Cfg nor the session file holds the clear password. Reopening the dialog
            // shows it decrypted as "secreto" again.
            Assert.NotEqual("secreto", cfg.Password);
            Assert.DoesNotContain("secreto", File.ReadAllText(SessionFile(form.Account)));

            dialog = await OpenSettings(form);
            Assert.Equal("secreto", Get<TextBox>(dialog, "Password").Text);
            await Press(dialog, dialog.CancelButton);
        });

        [Fact]
        public void ResetShowsTheDefaultsAndCancelKeepsTheOldValues() => Run(async () =>
        {
            var form = (await Open(new Menu())).FrmPlugin;
            form.Session.Cfg.Username = "ana";
            form.Session.Cfg.IsSaveOnlyHasPhone = true;
            var dialog = await OpenSettings(form);
            // Reset fills the boxes with the values of a new AppSettings, without touching Cfg.
            Get<Button>(dialog, "BtnReset").PerformClick();

            Assert.Equal("", Get<TextBox>(dialog, "Username").Text);
            Assert.False(Get<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked);
            Assert.Equal(new AppSettings().IntervalDetailMax.ToString(), Get<TextBox>(dialog, "IntervalDetailMax").Text);
            await Press(dialog, dialog.CancelButton);

            // After Cancel the old values remain. IntervalDetailMax is 0 because Open set every
            // interval to 0, not the default shown after Reset.
            Assert.Equal(("ana", true, 0), (form.Session.Cfg.Username, form.Session.Cfg.IsSaveOnlyHasPhone, form.Session.Cfg.IntervalDetailMax));
        });
    }
}
