using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmBienesOnlineComArSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            T Add<T>(TabPage tab, T control, int x, int y, int width, string text = null) where T : Control
            {
                control.SetBounds(x, y, width, control.Height);
                if (text != null) control.Text = text;
                tab.Controls.Add(control);
                return control;
            }

            LblLogin = Add(TabOptions, new UILabel(), 10, 10, 300);
            LblUsername = Add(TabOptions, new UILabel(), 20, 38, 110);
            Username = Add(TabOptions, new UITextBox(), 130, 35, 200);
            LblPassword = Add(TabOptions, new UILabel(), 20, 66, 110);
            Password = Add(TabOptions, new UITextBox { UseSystemPasswordChar = true }, 130, 63, 200);

            LblOptions = Add(TabOptions, new UILabel(), 10, 100, 300);
            IsSaveOnlyHasPhone = Add(TabOptions, new UICheckBox(), 20, 125, 310);
            LblPhoneFormat = Add(TabOptions, new UILabel(), 20, 156, 110, "Phone format");
            PhoneFormat = Add(TabOptions, new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 130, 153, 200);
            PhoneFormat.Items.AddRange(new object[] { "Argentina (+54)", "Uruguay (+598)", "Paraguay (+595)", "Chile (+56)", "Brasil (+55)" });
            LblFilterPhoneInitial = Add(TabOptions, new UILabel(), 20, 186, 110, "Phone initials");
            FilterPhoneInitial = Add(TabOptions, new UITextBox(), 130, 183, 200);
            FilterPhoneInitialInfo = Add(TabOptions, new UILabel(), 130, 210, 400);

            LblInterval = Add(TabOptions, new UILabel(), 10, 240, 300);
            LblIntervalList = Add(TabOptions, new UILabel(), 20, 268, 110);
            IntervalListMin = Add(TabOptions, new UITextBox(), 130, 265, 50);
            LblDash1 = Add(TabOptions, new UILabel(), 185, 268, 15, "-");
            IntervalListMax = Add(TabOptions, new UITextBox(), 200, 265, 50);
            LblSecond1 = Add(TabOptions, new UILabel(), 255, 268, 80);
            LblIntervalNextPage = Add(TabOptions, new UILabel(), 20, 298, 110);
            IntervalNextPageMin = Add(TabOptions, new UITextBox(), 130, 295, 50);
            LblDash2 = Add(TabOptions, new UILabel(), 185, 298, 15, "-");
            IntervalNextPageMax = Add(TabOptions, new UITextBox(), 200, 295, 50);
            LblSecond2 = Add(TabOptions, new UILabel(), 255, 298, 80);
            LblIntervalDetail = Add(TabOptions, new UILabel(), 20, 328, 110);
            IntervalDetailMin = Add(TabOptions, new UITextBox(), 130, 325, 50);
            LblDash3 = Add(TabOptions, new UILabel(), 185, 328, 15, "-");
            IntervalDetailMax = Add(TabOptions, new UITextBox(), 200, 325, 50);
            LblSecond3 = Add(TabOptions, new UILabel(), 255, 328, 80);
            BtnReset = Add(TabOptions, new UISymbolButton(), 130, 360, 200);

            LblFilterUrls = Add(TabFilters, new UILabel(), 10, 10, 500);
            FilterUrls = Add(TabFilters, new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 10, 35, 520);
            FilterUrls.Height = 320;

            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            Load += FrmBienesOnlineComArSetting_Load;

            ClientSize = new System.Drawing.Size(560, 460);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(Tab1);
            Tab1.BringToFront();
        }
    }
}
