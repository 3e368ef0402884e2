/*
 * Admin page that shows one site contact message, chosen by the ContactID query value, and queues
 * a reply to it. The stored row is read only on the first request and copied into the form
 * controls. On postback those controls keep their values, and the send button passes the editor
 * text and subject to ReplyToSiteContact.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Content
{
    public partial class Contact : System.Web.UI.Page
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
            // A missing or non-integer ContactID sends the user back to the list.
            // Response.Redirect ends the request here, so _contactID is always parsed by the time
            // anything below runs.
            if (string.IsNullOrEmpty(this.Request.QueryString["ContactID"])
            || !int.TryParse(this.Request.QueryString["ContactID"], out _contactID))
            {
                Response.Redirect("Requests.aspx");
            }

            if (!this.IsPostBack)
            {
                this.SetDetails();
            }
            this.Master.SetSectionName("Contact");
        }

        private void SetDetails()
        {
            // _request is set only here, so it stays null on postbacks.
            _request = GarlaRix.Content.GetSiteContact(_contactID);
            if (_request == null)
            {
                Response.Redirect("Requests.aspx");
            }
            this.DestEmailtb.Text = _request["Email"].ToString();
            this.DestNametb.Text = _request["FullName"].ToString();
            this.Subjecttb.Text = _request["Subject"].ToString();
            this.Questiontb.Text = _request["Question"].ToString();
            // Format "r" renders the date in RFC1123 form, for example "Mon, 02 Jan 2006 15:04:05
            // GMT".
            this.OtherInfo.Text = string.Format("Date: {0:r} | IP: {1}", _request["Date"], _request["IP"]);
            this.Responsetb.Value = _request["Request"].ToString();

            // The flags are tested as their string forms "True" and "False". Each matching message
            // is appended to the label in this order with no separator, so several can appear
            // together.
            if (_request["IsRead"].ToString().Equals("False"))
            {
                Statuslbl.Text += "This is an unread message.";
            }
            if (_request["Responded"].ToString().Equals("True"))
            {
                Statuslbl.Text += "You have already responded to this message.";
            }
            if (_request["ResponsePending"].ToString().Equals("True"))
            {
                Statuslbl.Text += "The response is waiting to be send by the sistem.";
            }

        }

        private int _contactID = 0;
        protected DataRow _request;
        protected void SendResponse_Click(object sender, EventArgs e)
        {
            // The reply is only recorded here. The message tells the admin that delivery happens
            // later.
            GarlaRix.Content.ReplyToSiteContact(_contactID, this.Responsetb.Value, this.Subjecttb.Text);
            this.Master.AddMessage("Reply added. It will be send to destination in few minutes.");
        }
    }
}
