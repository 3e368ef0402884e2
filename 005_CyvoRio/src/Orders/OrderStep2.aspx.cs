using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Orders
{
    /// <summary>
    /// Checkout step with the order's address fields.
    /// </summary>
    public partial class OrderStep2 : System.Web.UI.Page
    {
        /// <summary>
        /// The session's order, stored in Session["OrderID"] by the product page; 0 when there is
        /// none.
        /// </summary>
        public int OrderID
        {
            get
            {
                int orderID = 0;
                if (Session["OrderID"] != null)
                {
                    int.TryParse(Session["OrderID"].ToString(), out orderID);
                }
                return orderID;
            }
        }
    }
}
