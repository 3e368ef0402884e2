/*
 * Admin page that shows one product request, chosen by the RequestID query value, and queues a
 * reply to it. It follows the same pattern as the contact page: validate the id, load the row into
 * the controls only on the first request, and hand the reply to ReplyToProductRequest. Unlike the
 * contact page, it reloads the row after replying.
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
    public partial class Request : System.Web.UI.Page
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
            // A missing or non-integer RequestID redirects to the list. The redirect ends the
            // request, so _reqID holds a parsed value for the rest of the page.
            if (string.IsNullOrEmpty(this.Request.QueryString["RequestID"])
            || !int.TryParse(this.Request.QueryString["RequestID"], out _reqID))
            {
                Response.Redirect("Requests.aspx");
            }

            if (!this.IsPostBack)
            {
                this.SetDetails();
            }
            this.Master.SetSectionName("Requests");
        }

        private void SetDetails()
        {
            // A null row means no request has this id, and the user is sent back to the list.
            _request = GarlaRix.Content.GetProductRequest(_reqID);
            if (_request==null)
            {
                Response.Redirect("Requests.aspx");
            }
            this.DestEmailtb.Text = _request["Email"].ToString();
            this.DestNametb.Text = _request["FullName"].ToString();
            this.Subjecttb.Text = _request["Subject"].ToString();
            this.Questiontb.Text = _request["Question"].ToString();
            this.OtherInfo.Text = string.Format("Date: {0:r} | IP: {1}", _request["Date"],_request["IP"]);
            this.Responsetb.Value = _request["Request"].ToString();

            // The status texts are appended in order with no separator. The flag values are
            // compared as the strings "True" and "False".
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


        private int _reqID=0;
        protected DataRow _request;
        protected void SendResponse_Click(object sender, EventArgs e)
        {
            GarlaRix.Content.ReplyToProductRequest(_reqID, Responsetb.Value,Subjecttb.Text);
            // After the reply is stored, SetDetails reloads the row so the fields and status
            // reflect what was saved.
            this.SetDetails();
            this.Master.AddMessage("Reply added. It will be send to destination in few minutes.");
        }
    }
}
