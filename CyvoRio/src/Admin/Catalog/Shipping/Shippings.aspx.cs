/*
 * Admin list of shipping methods. Every load requires a login, and the Add button creates a
 * shipping method named from the text box and then opens that method's own page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Catalog.Shipping
{
    public partial class Shippings : System.Web.UI.Page
    {
        public Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Shipping");
        }

        protected void Add_Click(object sender, EventArgs e)
        {
            Int32 id = GarlaRix.AdminShipping.AddnewShipping(NewName.Text);
            // The new record's ID goes into the query string, and passing true ends the response
            // here.
            Response.Redirect("Shipping.aspx?ShippingID=" + id, true);
        }
    }
}
