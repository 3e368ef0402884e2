/*
 * Signs an administrator in by checking user name and password with Maintenance.IsAdminPassword
 * and storing the result in the AdminLogedIn session value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;
using GarlaRix;

namespace CyvoRio.Admin
{
    /// <summary>
    /// Admin login page
    /// </summary>
  public partial class Login : System.Web.UI.Page
  {
    protected void Page_Load(object sender, EventArgs e)
    {
      Title = "Admin :: Login";
      // Runs on every request, postbacks included, so opening or posting this page ends any admin
      // session before the click handler sets a new flag.
      Session.Clear();
    }

    protected void Loginbtn_Click(object sender, EventArgs e)
    {
      if (Maintenance.IsAdminPassword(Passwordtb.Text, UserNametb.Text) == true)
      {
        Session.Add("AdminLogedIn", "Yes");
        Response.Redirect(@"~/Admin/Default.aspx");

      }
      else
      {
        Session["AdminLogedIn"] = "No";
      }
    }
  }
}
