/*
 * Admin page for comments: each load has the master page check the login and set the section
 * title, and the grid and SQL data source declared on the page list the entries.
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
    public partial class Comments : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Comments");
        }

        public Master Master
        {
            get { return (Master)base.Master; }
        }
    }
}
