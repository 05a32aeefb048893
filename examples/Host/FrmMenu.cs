// The host's part, which is not here: its menu shows a tile for the plug-in and calls AppPlugin.
using System;
using System.Windows.Forms;
using Obsalin;

namespace Host
{
    public class FrmMenu : Form
    {
        readonly Label tile = new Label { Dock = DockStyle.Top, Height = 70, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, BackColor = System.Drawing.Color.SteelBlue, ForeColor = System.Drawing.Color.White };
        readonly AppPlugin plugin;

        public FrmMenu(Account account)
        {
            Text = "Menu";
            ClientSize = new System.Drawing.Size(320, 190);
            // The form passes itself as the plug-in's host menu, so the plug-in gets this form
            // along with the account.
            plugin = new AppPlugin(account, this);
            tile.Text = plugin.Name();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
            // Each pair is a button's caption and its action, and the loop gives every button a
            // Click handler that calls that action, so adding a row adds a button.
            foreach (var (text, click) in new (string, Action)[]
            {
                ("Open", () => plugin.PluginForm().Show()),
                ("Start", () => plugin.Start()),
                ("Stop", plugin.Stop),
                ("Reset count", plugin.ResetCount),
            })
            {
                var button = new Button { Text = text, AutoSize = true };
                button.Click += (s, e) => click();
                buttons.Controls.Add(button);
            }
            Controls.Add(buttons);
            // The tile is added after the fill panel because Windows Forms docks the last-added
            // control first, so the top tile takes its 70 pixels and the buttons fill what is
            // left.
            Controls.Add(tile);
        }

        public void VisualMetroTileCount(Account account, string count) => tile.Text = plugin.Name() + Environment.NewLine + count;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmMenu(new Account { Code = "demo", Id = "1" }));
        }
    }
}
