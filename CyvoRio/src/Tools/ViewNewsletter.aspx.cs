/*
 * Displays a stored newsletter: it looks the row up by the query value, sends the visitor home
 * when none is found, and fills the title and body from the row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Tools
{
    public partial class ViewNewsletter : System.Web.UI.Page
    {
        /// <summary>
        /// Shows the newsletter whose GUID the link carries as NewsletterID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DataRow news = ASPMassNewsletter.Newsletter.GetNewsletterByGUID(Request.QueryString["NewsletterID"]);
            // The one-argument Redirect ends the response, so the lines below never run with a
            // null row.
            if (news == null) Response.Redirect("~/Default.aspx");
            PageTitlelbl.Text = news["NewsletterSubject"].ToString();
            // InnerHtml renders the stored content as markup.
            PageContent.InnerHtml = news["EmailContent"].ToString();
        }
    }
}
