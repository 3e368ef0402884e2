/*
 * Code-behind for the admin contact page. On each load it requires a logged-in admin and sets the
 * section title, while the requests grid and its data source are declared in markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Catalog.Content
{
    public partial class Contacts : System.Web.UI.Page
    {
        public Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Contact");
        }
    }
}
