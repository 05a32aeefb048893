using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.Services;
using Obsalin.Shared;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>The base of a plug-in form: its account, host menu, session, results, logs and browser.</summary>
    public class FrmWithCallBack : UIForm
    {
        protected ListBox LogView;

        public Account Account { get; protected set; }
        public object FrmMenu { get; protected set; }
        public string ToolName { get; protected set; }
        public AppSession Session { get; protected set; }
        public Result Result { get; protected set; }
        public Browser Browser { get; protected set; }
        public WebView2DevToolsContext Driver => Browser.Driver;
        public List<Log> Logs { get; } = new List<Log>();

        /// <summary>One file a plug-in, named as the plug-in's Name().</summary>
        protected string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sessions", Account.Code + Module1.SERT("杷", 1166042970) + Account.Id + ".json");

        /// <summary>The saved session, or a new one; its results and logs become this form's.</summary>
        protected void LoadSession()
        {
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(Account.Code, ToolName, new AppSettings());
            Result.Datas.AddRange(Session.Results);
            Result.RefreshData();
            Logs.AddRange(Session.Logs);
            foreach (var log in Logs) LogView.Items.Add(log.Message);
            Session.SetData(Result.Datas, Logs);
        }

        public void SaveSession(bool addLog)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (addLog) AddLog(SessionFile, nameof(SaveSession), false);
        }

        /// <summary>Keeps the log in the session and shows it; toConsole also writes it to the console.</summary>
        public void AddLog(string message, string type, bool toConsole)
        {
            Logs.Add(new Log { Time = DateTime.Now, Type = type, Message = message });
            LogView.Items.Add(message);
            LogView.TopIndex = LogView.Items.Count - 1;
            if (toConsole) App.Debug(message, type);
        }
    }

    /// <summary>The window the host shows: the plug-in form without its border, filling it.</summary>
    public class FrmTemplate : UIForm
    {
        public FrmTemplate(Account account, object frmMenu, FrmWithCallBack plugin)
        {
            Text = plugin.Text;
            ClientSize = plugin.ClientSize;
            plugin.TopLevel = false;
            plugin.FormBorderStyle = FormBorderStyle.None;
            plugin.Dock = DockStyle.Fill;
            Controls.Add(plugin);
            plugin.Show();
            plugin.FormClosed += (s, e) => Close();
        }
    }
}
