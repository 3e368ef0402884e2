/*
 * Shows a content page chosen by the Page query value. It loads the page row by URL and writes the
 * row's content and title into the page and the master layout.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Cms
{
    public class Page : System.Web.UI.Page
    {
        private DataRow _pageContent;

        protected Label PageTitlelbl;
        protected HtmlTableCell PageContent;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Request.QueryString["Page"]))
            {
                _pageContent = ASPMassFrontend.Content.GetPageDataByURL(Request.QueryString["Page"]);
                // A missing query value or an unknown page sends the browser to the error page.
                // Response.Redirect ends the request there, so the lines below run only with a
                // loaded row.
                if (_pageContent == null)
                {
                    Response.Redirect(this.Page.ResolveUrl("~/Errors/Error.aspx"));
                }
            }
            else
            {
                Response.Redirect(this.Page.ResolveUrl("~/Errors/Error.aspx"));
            }
            // The content is written as HTML. The title fills the label and the master's title,
            // and it is passed to AddToRoot with an empty URL.
            PageContent.InnerHtml = _pageContent["Content"].ToString();
            PageTitlelbl.Text = _pageContent["PageTitle"].ToString();
            Master.SetTitle(_pageContent["PageTitle"].ToString());
            Master.AddToRoot(_pageContent["PageTitle"].ToString(), "");
        }

        public new Front Master
        {
            get { return (Front)base.Master; }
        }
    }
}
