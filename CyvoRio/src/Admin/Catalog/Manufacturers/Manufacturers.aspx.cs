/*
 * Lists manufacturers and adds new ones, each with a URL that must not already be in use.
 * Page_Load wires a client script call onto the name and URL boxes, so any edit runs it.
 * CheckURLbtn_Click checks the URL on the server and records the outcome in UrlOK, CheckResulttb
 * and the button image. Button1_Click runs its own checks again before adding, then opens the new
 * manufacturer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using CyvoRio;
using CyvoRio.Admin;
using CyvoRio.Admin.Users;
using GarlaRix;


namespace CyvoRio.Admin.Catalog.Manufacturers
{
    public partial class Manufacturers : System.Web.UI.Page
    {
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Manufacturers");

            //we make sure that the url is ok, if not we clear the bits
            string canExecuteScript = "SetValueURL('{0}',{1},'{2}','{3}','{4}')";
            // The call receives the UrlOK id, the value 0, the check button id, the verify icon
            // URL and the result label id, so it targets the same fields that CheckURLbtn_Click
            // sets.
            string canExecuteScriptClient = String.Format(canExecuteScript,
                                UrlOK.ClientID, 0,
                                CheckURLbtn.ClientID, CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"),
                                CheckResulttb.ClientID);

            // Each key press in the name box first runs makeUrlFromTo with the name and URL box
            // ids, then the reset call.
            ManufacturerName.Attributes.Add("onkeyup",
                "makeUrlFromTo('" + ManufacturerName.ClientID + "','" + ManufacturerURL.ClientID + "');"
                + canExecuteScriptClient);
            ManufacturerName.Attributes.Add("onchange",
                canExecuteScriptClient);
            ManufacturerURL.Attributes.Add("onkeyup",
                canExecuteScriptClient);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string name =  ManufacturerName.Text;
            string URL = ManufacturerURL.Text;
            int result = 0;
            // Both texts need at least 3 characters. With a 2-character name, such as "ab",
            // nothing happens.
            if (URL.Length >= 3 &&  name.Length >=3)
            {
                //lets see if the url already exists
                int urlid = AdminURL.URLExists(URL);
                // URLExists returning 0 means the URL is free. Any other value leaves the
                // manufacturer unadded and only rebinds the list.
                if (urlid == 0)
                {
                    result = AdminManufacturers.AddNewManufacturer(name, URL);
                    // A result of 0 or less adds no redirect, and the page just posts back.
                    if (result>0)
                    Response.Redirect("Manufacturer.aspx?ManufacturerID=" + result);
                }
                else ManufacturersList.DataBind();
            }

        }

        protected void CheckURLbtn_Click(object sender, EventArgs e)
        {
            // Three outcomes: a URL shorter than 3 characters gives the error icon, a URL in use
            // gives the not-ok icon, and either way UrlOK becomes "0". Only a free URL sets UrlOK
            // to "1".
            if (ManufacturerURL.Text.Length >= 3)
            {
                int result = AdminURL.URLExists(ManufacturerURL.Text);
                if (result == 0)
                {
                    CheckResulttb.Text = "The url is available";
                    CheckURLbtn.ImageUrl = "~/Images/icons/ok.gif";
                    UrlOK.Value = "1";
                }
                else
                {
                    CheckResulttb.Text = "The url is already in use";
                    CheckURLbtn.ImageUrl = "~/Images/icons/notok.gif";
                    UrlOK.Value = "0";
                }
            }
            else
            {
                CheckResulttb.Text = "The url must have at least 3 characters";
                CheckURLbtn.ImageUrl = "~/Images/icons/error.gif";
                UrlOK.Value = "0";
            }
        }
    }
}
