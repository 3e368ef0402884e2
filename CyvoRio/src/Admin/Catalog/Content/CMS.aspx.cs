/*
 * Admin page for creating content pages. Page_Load runs the login check and attaches client-side
 * keyup handlers, so that typing a page name fills the URL field through makeUrlFromTo. The add
 * button inserts a page only when no existing page uses that URL, then redirects to the editor for
 * the new page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Content
{
    public partial class CMS : System.Web.UI.Page
    {
        public new Admin.Master Master
        {
            get
            {
                return (Admin.Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            PageNametb.Attributes.Add("onkeyup", "makeUrlFromTo('" + PageNametb.ClientID + "','" + PageURLrb.ClientID + "');");
            PageURLrb.Attributes.Add("onkeyup", "resetCheckStatus()");
            this.Master.SetSectionName("Content");
        }
        protected void AddNewPagebtn_Click(object sender, EventArgs e)
        {
           // A lookup that returns zero rows counts as the URL being free. Any match skips the
           // insert and reports an error through the master page.
           if (GarlaRix.Content.GetPageDataByURL(PageURLrb.Text).Rows.Count == 0)
            {
                int id = GarlaRix.Content.AddNewContentPage(PageURLrb.Text, PageNametb.Text, PageDesctb.Text);
                Response.Redirect("CMSPage.aspx?PageID=" + id.ToString());

            }
            else
            {
                Master.AddError("The PageURL is already in use.");
            }
        }
    }
}
