/*
 * Users' home page: it sends visitors without a valid login session to the login page and everyone
 * else to Orders.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Users
{
    public partial class Default : System.Web.UI.Page
    {
        int _userID=0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A session counts as logged in only when LogedIn is "Yes" and UserID parses as an
            // integer; Response.Redirect ends the response, so the second redirect runs only for
            // such sessions.
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes" || Session["UserID"]==null || !int.TryParse(Session["UserID"].ToString(),out _userID))
            {
                Response.Redirect(Page.ResolveUrl("~/Users/Login.aspx"));
            }
            Response.Redirect("Orders.aspx");
        }
    }
}
