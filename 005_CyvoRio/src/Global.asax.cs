using System;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using DBauer.Web.UI.WebControls;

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
