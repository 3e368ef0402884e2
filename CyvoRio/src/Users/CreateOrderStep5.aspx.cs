using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Users
{
    /// <summary>
    /// Payment of one of the user's orders, shown by the payment form control.
    /// </summary>
    public class CreateOrderStep5 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the control, so a visitor who is not logged in never reaches the order.
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes")
            {
                Response.Redirect(this.Page.ResolveUrl("~/Users/Login.aspx"));
            }
            // Only the user's own orders are paid here.
            int orderID;
            if (int.TryParse(Request.QueryString["OrderID"] ?? Request.Form["invoice"], out orderID)
                && ASPMassFrontend.Orders.GetOrderDetails(orderID)["UserID"].ToString() != Session["UserID"].ToString())
            {
                Response.Redirect("Orders.aspx");
            }
            this.Title = "Payment";
            Master.AddToRoot("User Account", "/Users/Default.aspx");
            Master.AddToRoot("Payment", "");
        }

        public Users Master
        {
            get { return (Users)base.Master; }
        }
    }
}
