using System;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using DBauer.Web.UI.WebControls;
using ASPMassFrontend;

namespace CyvoRio
{
    /// <summary>
    /// Summary description for Global
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started
            Response.Cookies["ASP.NET_SessionId"].Expires = DateTime.Now.AddDays(1);
            Session.Timeout = 1440;
            // Every new session starts logged out, with user ID 0.
            Session["LogedIn"] = "No";
            Session["UserID"] = 0;
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Code that runs at the beginning of every request
            // Friendly URLs of pages that are not files: /{URL}.aspx, /{CategoryURL}/{ProductURL}.aspx
            // and /{URL}/{page}[/{Sort}].aspx go to the page of the URL's type.
            if (!Request.Path.EndsWith(".aspx") || System.IO.File.Exists(Request.PhysicalPath))
                return;
            string[] parts = Request.Path.Substring(1, Request.Path.Length - 6).Split('/');
            URL.URLType type;
            int id = URL.GetURL(parts[0], out type), pageID;
            string query = "&URL=" + parts[0];
            if (parts.Length > 1 && int.TryParse(parts[1], out pageID))
                query += "&PageID=" + pageID + (parts.Length > 2 ? "&Sort=" + parts[2] : "");
            else if (parts.Length > 1)
            {
                query = "&CategoryID=" + id;
                id = URL.GetURL(parts[1], out type);
            }
            // The pages in URLType order: Category, Manufacturer, Product.
            string[] pages = { "~/Categories/Category.aspx?CategoryID=", "~/Manufacturers/Manufacturer.aspx?ManufacturerID=", "~/Products/Product.aspx?ProductID=" };
            if (type != URL.URLType.Unknown)
                Context.RewritePath(pages[(int)type] + id + query, false);
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // Code that runs whenever the user is authentificated
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // Code that runs in case of an error
        }

        protected void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends.
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer
            // or SQLServer, the event is not raised.
            Session["LogedIn"] = "No";
        }

        protected void Application_End(object sender, EventArgs e)
        {
            // Code that runs on application shutdown
        }
    }
}
