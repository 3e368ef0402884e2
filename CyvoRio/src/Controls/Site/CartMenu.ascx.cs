using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Controls.Site
{
    /// <summary>
    /// Cart box: the product last added to the session's order.
    /// </summary>
    public partial class CartMenu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UpdateLastProduct();
        }

        /// <summary>
        /// Reads the order from Session["OrderID"], as the product page stores it. With no order,
        /// or no product in it, the box says the cart is empty.
        /// </summary>
        public void UpdateLastProduct()
        {
            int orderID = 0;
            DataRow lastProduct = null;
            if (Session["OrderID"] != null && int.TryParse(Session["OrderID"].ToString(), out orderID) && orderID > 0)
            {
                lastProduct = ASPMassFrontend.Orders.GetLastProductInOrder(orderID);
            }

            if (lastProduct != null)
            {
                int productID = int.Parse(lastProduct["ProductID"].ToString());
                LastProducthl.Text = ASPMassFrontend.Products.GetProductName(productID);
                LastProducthl.NavigateUrl = "~/Products/Product.aspx?ProductID=" + productID.ToString();
                Quantitylbl.Text = lastProduct["Quantity"].ToString();
                LastProductPlaceHolder.Visible = true;
                EmptyCartlbl.Visible = false;
            }
            else
            {
                LastProductPlaceHolder.Visible = false;
                EmptyCartlbl.Visible = true;
            }
        }
    }
}
