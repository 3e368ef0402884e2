/*
 * Shows the CMS page stored under the "contact" URL and stores contact form submissions. On every
 * request Page_Load inserts the stored Content column as HTML and sets the title and the root
 * line. Submitbtn_Click records the form fields together with the client IP address, then replaces
 * the form with a confirmation message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;

namespace CyvoRio.Cms
{
    public partial class Contact : System.Web.UI.Page
    {
        DataRow _pageContent;

        /// <summary>
        /// The master page
        /// </summary>
        public Front Master
        {
            get
            {
                return (Front)base.Master;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            _pageContent = ASPMassFrontend.Content.GetPageDataByURL("contact");

            PageContent.InnerHtml = _pageContent["Content"].ToString();

            Master.SetTitle("Contact");
            Master.AddToRoot("Contact", "");
        }

        protected void Submitbtn_Click(object sender, EventArgs e)
        {
            ASPMassFrontend.Contact.AddContact(YourEmailtb.Text, FullNametb.Text, Subjecttb.Text, Messagetb.Text, Request.UserHostAddress);

            ContactTable.Visible = false;
            ResultTable.Visible = true;
            Resulttb.Text = "Your request was successfully sent.";
        }
    }
}
