/*
 * Logs the visitor out by clearing every value in the session, then redirecting to the site root;
 * the page's Master property returns the master page cast to Front.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Users
{
    public class Logout : System.Web.UI.Page
    {


        public Front Master
        {
            get
            {
                return (Front)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // RemoveAll empties the session's values but does not abandon the session itself.
            Session.RemoveAll();
            //lets redirect to the homepage...
            Response.Redirect("/");

        }
    }
}
