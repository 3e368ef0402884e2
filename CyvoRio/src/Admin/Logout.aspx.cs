/*
 * Admin logout page: on load it clears all session data and redirects to the admin login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "Admin :: Logout";

            // The session is cleared before the redirect, because Response.Redirect ends the
            // request.
            Session.Clear();
            Response.Redirect("~/Admin/Login.aspx");
        }
    }
}
