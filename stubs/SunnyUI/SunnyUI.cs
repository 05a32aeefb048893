// Stand-in for SunnyUI (not served here): each control is a plain subclass of the Windows Forms
// control of its kind, with only the members that this project calls.
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public class UIForm : Form
    {
        /// <summary>Shows the message in a message box; a modal one waits until it is closed.</summary>
        public void ShowSuccessDialog(string message, bool modal)
        {
            if (!modal)
            {
                BeginInvoke(new Action(() => ShowSuccessDialog(message, true)));
                return;
            }
            using (var box = new Form { Text = Text, ClientSize = new System.Drawing.Size(360, 120), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                box.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
                box.Controls.Add(ok);
                box.AcceptButton = ok;
                box.ShowDialog(TopLevelControl);
            }
        }
    }

    /// <summary>A form with OK and Cancel below its content; OK closes it only when CheckData passes.</summary>
    public class UIEditForm : UIForm
    {
        protected readonly Button btnOK = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        protected readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public UIEditForm()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) =>
            {
                if (!CheckData()) return;
                IsOK = true;
                DialogResult = DialogResult.OK;
            };
        }

        public bool IsOK { get; private set; }

        protected virtual bool CheckData() => true;
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
}
