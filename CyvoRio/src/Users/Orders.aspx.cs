/*
 * Customer page listing the signed-in user's orders. Page_Load sends anyone without a valid
 * session to the login page, then sets the title and the breadcrumb. GetViewOrderLink turns an
 * order's state code into the action link markup for that order.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Users
{
    public partial class Orders : System.Web.UI.Page
    {
        private int _userID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // All four checks must pass. Because || stops early, TryParse runs only when the
            // session values exist, and it sets _userID as a side effect.
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes" || Session["UserID"] == null || !int.TryParse(Session["UserID"].ToString(), out _userID))
            {
                // Response.Redirect ends the response by default, so the lines below do not run
                // for a rejected visitor.
                Response.Redirect(this.Page.ResolveUrl("~/Users/Login.aspx"));
            }

            this.Title = "Orders";
            Master.AddToRoot("User Account", "/Users/Default.aspx");
            Master.AddToRoot("View Orders", "");
        }

        protected string GetViewOrderLink(string orderID, string orderState)
        {
            string os = orderState;

            // "0" links to the order step page with no ID. "1", "2" and "3" all link to the order
            // view with the ID. Any other code shows "...".
            switch (os)
            {
                case "0":
                    {
                        return string.Format("<a href=\"/Orders/OrderStep1.aspx\">Edit</a>");
                    }
                case "1":
                    {
                        // unpaid order
                        return string.Format("<a href=\"/Users/ViewOrder.aspx?OrderID={0}\">View</a>", orderID);
                    }
                case "2":
                    {
                        // commpleted order
                        return string.Format("<a href=\"/Users/ViewOrder.aspx?OrderID={0}\">View</a>", orderID);
                    }
                case "3":
                    {
                        // canceled order
                        return string.Format("<a href=\"/Users/ViewOrder.aspx?OrderID={0}\">View</a>", orderID);
                    }
                default:
                    {
                        return "...";
                    }
            }
        }

        /// <summary>
        /// Casts to the Users master type so AddToRoot can build the breadcrumb.
        /// </summary>
        public Users Master
        {
            get { return (Users)base.Master; }
        }
    }
}
