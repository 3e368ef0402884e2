namespace CyvoRio.Admin
{
  public partial class Login
  {
    protected global::System.Web.UI.WebControls.TextBox UserNametb;
    protected global::System.Web.UI.WebControls.TextBox Passwordtb;
    protected global::System.Web.UI.WebControls.Button Loginbtn;
  }
}
