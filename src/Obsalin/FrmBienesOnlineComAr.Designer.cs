using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmBienesOnlineComAr
    {
        private UIComboBox Category;
        private NumericUpDown LimitResults;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnOtherOptions;
        private UICheckBox SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnExportToExcel;
        private ProgressBar Progres;
        private UILabel Waiting;
        private Microsoft.Web.WebView2.WinForms.WebView2 WebView;
        private System.Windows.Forms.Timer timerSaveSetting;
        private System.Windows.Forms.Timer timerSaveToDb;
        private System.Windows.Forms.Timer TimerWaiting;

        private void InitializeComponent()
        {
            Category = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
            LimitResults = new NumericUpDown { Minimum = 1, Maximum = 10000, Value = 10, Width = 70 };
            BtnProses = new UISymbolButton { Text = "Start", AutoSize = true };
            BtnContinue = new UISymbolButton { Text = "Continue", AutoSize = true, Visible = false };
            BtnOtherOptions = new UISymbolButton { Text = "Options", AutoSize = true };
            SaveToList = new UICheckBox { Text = "Save to list", AutoSize = true };
            BtnAddList = new UISymbolButton { Text = "Add list", AutoSize = true };
            BtnRefreshList = new UISymbolButton { Text = "Refresh lists", AutoSize = true };
            BtnActions = new UISymbolButton { Text = "Actions", AutoSize = true };
            BtnExportToExcel = new UISymbolButton { Text = "Export to Excel", AutoSize = true, Visible = false };
            Progres = new ProgressBar { Width = 120, Visible = false };
            Waiting = new UILabel { AutoSize = true, Visible = false };
            WebView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            Result = new Obsalin.Shared.Result { Dock = DockStyle.Fill };
            LogView = new ListBox { Dock = DockStyle.Bottom, Height = 110 };
            timerSaveSetting = new System.Windows.Forms.Timer { Interval = 10000 };
            timerSaveToDb = new System.Windows.Forms.Timer { Interval = 2000 };
            TimerWaiting = new System.Windows.Forms.Timer { Interval = 1000 };

            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            tools.Controls.AddRange(new Control[] { Category, LimitResults, BtnProses, BtnContinue, BtnOtherOptions, SaveToList, BtnAddList, BtnRefreshList, BtnActions, BtnExportToExcel, Progres, Waiting });
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(WebView);
            split.Panel2.Controls.Add(Result);

            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += BtnContinue_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            timerSaveSetting.Tick += timerSaveSetting_Tick;
            timerSaveToDb.Tick += timerSaveToDb_Tick;
            TimerWaiting.Tick += TimerWaiting_Tick;
            Load += FrmBienesOnlineComAr_Load;

            Text = "bienesonline.com.ar";
            ClientSize = new System.Drawing.Size(1100, 650);
            Controls.Add(split);
            Controls.Add(LogView);
            Controls.Add(tools);
        }
    }
}
