/*
 * Payment admin page whose code only requires an admin login and marks "Payment" as the current
 * section in the master page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Catalog.Payment
{
    public partial class Payments : System.Web.UI.Page
    {
        /// <summary>
        /// Casts to the site's Master type so its helpers can be called; the cast throws with any
        /// other master.
        /// </summary>
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Payment");
        }
    }
}
