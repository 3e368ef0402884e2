/*
 * Admin page for the requests section: each load checks that the user is logged in and sets the
 * section name, and RequestsGW and RequestsDS have no code-behind here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using CyvoRio.Admin;

namespace CyvoRio.Admin.Catalog.Content
{
    public partial class Requests : System.Web.UI.Page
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
            this.Master.SetSectionName("Requests");
        }
    }
}
