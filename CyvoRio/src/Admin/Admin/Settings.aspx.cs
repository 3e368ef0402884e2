/*
 * Admin settings page that, on each load, uses its master page to check the login and set the
 * section heading.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Admin.Administration
{
    public partial class Settings : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs before the section name is set.
            Master.CheckLogedIn();
            Master.CheckLogedIn();
            Master.SetSectionName("Settings");
        }

        public Master Master
        {
            get
            {
                // A master page of any other type makes this cast throw InvalidCastException.
                return (Master)base.Master;
            }
        }
    }
}
