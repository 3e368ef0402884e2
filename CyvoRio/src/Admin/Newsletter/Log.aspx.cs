using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Newsletter
{
    public partial class Log : System.Web.UI.Page
    {
        /// <summary>
        /// The login check runs before anything else on the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Newsletter Log");
        }

        /// <summary>
        /// Gives typed access to the admin master page's CheckLogedIn and SetSectionName.
        /// </summary>
        public Master Master
        {
            get { return (Master)base.Master; }
        }
    }
}
