using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Admin.Orders {
    public partial class UserOrders : System.Web.UI.Page {

        public CyvoRio.Admin.Master Master {
            get { return (CyvoRio.Admin.Master)base.Master; }
        }

        /// <summary>
        /// Page Load Event.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The eventargs.</param>
        protected void Page_Load(object sender, EventArgs e) {
            // The login check runs before anything else on the page is set up.
            Master.CheckLogedIn();
            Master.SetSectionName("Users");
        }
    }
}
