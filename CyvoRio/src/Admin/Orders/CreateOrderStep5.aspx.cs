using System;
using System.Web.UI;

namespace CyvoRio.Admin.Orders
{
    /// <summary>
    /// Last step of creating an order in the back office: the payment form of the order's
    /// provider, shown by the storefront's payment form control for the OrderID in the query string.
    /// </summary>
    public class CreateOrderStep5 : System.Web.UI.Page
    {
        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Create Order");
        }
    }
}
