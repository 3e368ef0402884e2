using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Orders
{
    /// <summary>
    /// Checkout step with the session's order lines, where a line can be removed.
    /// </summary>
    public class OrderStep1 : System.Web.UI.Page
    {
        public Front Master
        {
            get { return (Front)base.Master; }
        }

        /// <summary>
        /// A signed-in user whose session holds no order gets back the open order, as the product
        /// page would; the lines are read by the markup from Session["OrderID"].
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            int userID = 0;
            if (Session["OrderID"] == null && Session["UserID"] != null && int.TryParse(Session["UserID"].ToString(), out userID) && userID > 0)
            {
                Session["OrderID"] = ASPMassFrontend.Orders.GetOrSetOrderID(userID);
            }
            Master.SetTitle("Cart");
        }
    }
}
