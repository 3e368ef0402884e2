/*
 * Shows the thank-you text after registration, picking wording for an account that can log in at
 * once or one awaiting an activation email.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ASPMassFrontend;
using ASPMAssBase;
namespace CyvoRio.Users
{
    public partial class Joined : System.Web.UI.Page
    {
        /// <summary>
        /// Casts the page's master to Front; any other master type makes the cast throw.
        /// </summary>
        public Front Master { get { return (Front)base.Master; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "Join";
            // Must read the same "ActivateNewUsers" key as the registration handler, so the
            // message matches the account state.
            if (Configuration.GetKeyBool("ActivateNewUsers"))
            {
                JoinedStatuslbl.Text = "Thank your for joining our site. You may now login with the email and password suplied on the preceding page.";
            }
            else
            {
                // Inactive new accounts are sent an activation letter during registration, so this
                // text announces that email.
                JoinedStatuslbl.Text = "Thank your for joining our site. You will receive an email shortly with an activation link.";
            }
        }
    }
}
