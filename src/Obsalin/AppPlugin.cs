/*
 * Adapts an account to IPlugin2: the constructor builds the plugin form and then a template form
 * that receives it, and the lifecycle methods forward to the plugin form.
 */
using System.Threading.Tasks;

namespace Obsalin
{
  public class AppPlugin : IPlugin2
  {
    public readonly Account Account;
    public readonly FrmBienesOnlineComAr FrmPlugin;
    public readonly FrmTemplate FrmTemplate;

    public AppPlugin(Account account, object frmMenu)
    {
      this.Account = account;
      this.FrmPlugin = new FrmBienesOnlineComAr(account, frmMenu);
      this.FrmTemplate = new FrmTemplate(account, frmMenu, this.FrmPlugin);
    }

    public string Name() => this.Account.Code + Module1.SERT("杷", 1166042970) + this.Account.Id;

    public FrmTemplate PluginForm() => this.FrmTemplate;

    /// <summary>
    /// Nothing is awaited, so FrmPlugin.Start runs synchronously and the returned task finishes
    /// once it returns.
    /// </summary>
    public async Task Start()
    {
      this.FrmPlugin.Start();
    }

    public void Stop() => this.FrmPlugin.Close();

    public void ResetCount() => this.FrmPlugin.ResetCount();
  }
}
