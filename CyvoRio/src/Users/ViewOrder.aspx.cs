/*
 * Shows one order to its owner. Page_Load runs the same session check as the account page, reads
 * OrderID from the query string, loads the order row, and redirects to Orders.aspx if the order's
 * UserID differs from the session user. It then points the products data source at the order, and
 * GetOrderDetails fills the money labels, shipping method, status and state. For OrderState "2" a
 * payment picker appears; choosing a method stores it on the order and shows a button that leads
 * to CreateOrderStep5.aspx. ViewProductDetails_Click loads a product detail control under the
 * clicked grid row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;
using ASPMAssBase;
using CyvoRio.Controls.Orders;
using DBauer.Web.UI.WebControls;


namespace CyvoRio.Users
{
    public partial class ViewOrder : System.Web.UI.Page
    {
        protected int _orderID = 0;
        /// <summary>
        /// The order row loaded in Page_Load and read by GetOrderDetails; the ownership check
        /// depends on it being set first.
        /// </summary>
        protected DataRow _orderDetails;
        protected int _userID = 0;
        /// <summary>
        /// Totals parsed from the order row; each stays 0 when its column does not parse.
        /// </summary>
        private decimal baseTotal = 0, discountTotal=0, taxesTotal=0, subTotal=0,
                        weightTotal=0, shippingCharges=0, shippingDiscounts=0,
                        shippingTax=0, shippingTotal=0, overalTax=0, finalPrice=0;
        /// <summary>
        /// paymentID stays 0 until a stored PaymentID or a selected drop-down value is parsed into
        /// it; shippingMethodID comes from ShippingID.
        /// </summary>
        private int shippingMethodID, paymentID = 0;
        private DataTable paymentDetails;
        private DataRow _orderStatusRow = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Security Check
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes" || Session["UserID"] == null
                || !int.TryParse(Session["UserID"].ToString(), out _userID))
            {
                // Response.Redirect(url) ends the response, so nothing below runs for requests
                // that fail the check.
                Response.Redirect(this.Page.ResolveUrl("~/Users/Login.aspx"));
                // End
            }
            this.Title = "View Order";
            // A UserID of "0" passes the parse but is still sent to the login page.
            if (_userID == 0)
            {
                Response.Redirect("/Users/Login.aspx");
            }

            // Get the OrderID /QueryString parameter
            SetOrderID();

            // Collect Order Details
            _orderDetails = ASPMassFrontend.Orders.GetOrderDetails(_orderID);
            // Ownership is compared as strings; for example UserID 7 in the row and 7 in the
            // session give "7" == "7".
            if (_orderDetails["UserID"].ToString() != _userID.ToString())
            {
                Response.Redirect("Orders.aspx");
            }

            // Update the ProductsGrid datasource
            ProductsOrdersDS.SelectParameters["OrderID"].DefaultValue = _orderID.ToString();

            // Show Order Details
            GetOrderDetails();

            Master.AddToRoot("User Account", "/Users/Default.aspx");
            Master.AddToRoot("View Order", "");
        }

        private void SetOrderID()
        {
            // A missing or non-numeric OrderID sends the user back to the order list.
            if (Request.QueryString["OrderID"] == null || !int.TryParse(Request.QueryString["OrderID"], out _orderID))
            {
                Response.Redirect("Orders.aspx");
            }
        }

        private void GetOrderDetails()
        {
            // Each TryParse uses the current culture; a column that fails to parse leaves its
            // field at 0.
            decimal.TryParse(_orderDetails["BaseTotal"].ToString(), out baseTotal);
            decimal.TryParse(_orderDetails["DiscountTotal"].ToString(), out discountTotal);
            decimal.TryParse(_orderDetails["TaxesTotal"].ToString(), out taxesTotal);
            decimal.TryParse(_orderDetails["SubTotal"].ToString(), out subTotal);
            decimal.TryParse(_orderDetails["Weight"].ToString(), out weightTotal);
            int.TryParse(_orderDetails["ShippingID"].ToString(), out shippingMethodID);
            decimal.TryParse(_orderDetails["ShippingPrice"].ToString(), out shippingCharges);
            decimal.TryParse(_orderDetails["ShippingDiscount"].ToString(), out shippingDiscounts);
            decimal.TryParse(_orderDetails["ShippingTax"].ToString(), out shippingTax);
            decimal.TryParse(_orderDetails["ShippingTotal"].ToString(), out shippingTotal);
            decimal.TryParse(_orderDetails["OveralTaxes"].ToString(), out overalTax);
            decimal.TryParse(_orderDetails["FinalPrice"].ToString(), out finalPrice);
            // {0:C} formats each amount as currency for the current culture.
            BaseTotallbl.Text = string.Format("{0:C}", baseTotal);
            DiscountTotallbl.Text = string.Format("{0:C}", discountTotal);
            TaxesTotallbl.Text = string.Format("{0:C}", taxesTotal);
            Subtotallbl.Text = string.Format("{0:C}", subTotal);
            // Weight is shown as a plain decimal, without currency formatting.
            Wightlbl.Text = weightTotal.ToString();
            ShippingCostlbl.Text = string.Format("{0:C}", shippingCharges);
            ShippingDiscountlbl.Text = string.Format("{0:C}", shippingDiscounts);
            ShippingTaxlbl.Text = string.Format("{0:C}", shippingTax);
            ShippingTotallbl.Text = string.Format("{0:C}", shippingTotal);
            OveralTaxeslbl.Text = string.Format("{0:C}", overalTax);
            FinalPricelbl.Text = string.Format("{0:C}", finalPrice);

            // Expects the shipping method to return at least one row and reads ShippingName from
            // the first.
            ShippingMethodlbl.Text = ASPMassFrontend.Shipping.GetShipping(shippingMethodID).Rows[0]["ShippingName"].ToString();

            int _orderStatus = 0;
            int.TryParse(_orderDetails["OrderStatusID"].ToString(), out _orderStatus);
            _orderStatusRow = ASPMassFrontend.Orders.GetOrderStatusName(_orderStatus);
            // When no status row is found, the status label keeps its markup text.
            if (_orderStatusRow != null)
            {
                OrderStatus.Text = _orderStatusRow["OrderStatusName"].ToString();
                OrderStatus.ToolTip = _orderStatusRow["OrderStatusDetails"].ToString();
            }
            OrderState.Text = ASPMassFrontend.Orders.GetOrderStateName(_orderDetails["OrderState"].ToString());

            // Only OrderState "2" shows the payment table; every other state hides it together
            // with the drop-down.
            if (_orderDetails["OrderState"].ToString() == "2")
            {
                PaymentMethodsDD.Visible = PaymentTable.Visible = true;
                // A stored PaymentID loads its payment details. Otherwise, on the first load only,
                // the list is bound and given a "Select Payment" entry with value 0 at the top, so
                // postbacks keep the user's choice.
                if (int.TryParse(_orderDetails["PaymentID"].ToString(), out paymentID))
                {
                    paymentDetails = ASPMassFrontend.Payment.GetPayment(paymentID);
                }
                else
                {
                    if (!IsPostBack)
                    {
                        PaymentMethodsDD.DataBind();
                        PaymentMethodsDD.Items.Insert(0, new ListItem("Select Payment", "0"));
                    }
                }
                // A positive paymentID shows the proceed button; on the first load it also marks
                // the list item whose value matches and clears the others.
                if (paymentID > 0)
                {
                    if (!IsPostBack)
                    {
                        foreach (ListItem item in PaymentMethodsDD.Items)
                        {
                            if (item.Value == paymentID.ToString())
                                item.Selected = true;
                            else item.Selected = false;
                        }
                    }
                    ProceedToPaymentbtn.Visible = true;
                }
            }
            else
                PaymentTable.Visible=PaymentMethodsDD.Visible = false;
        }

        protected void ViewProductDetails_Click(object sender, EventArgs e)
        {
            Panel productPanel;
            // The button's parent holds the OrderProductDetails panel and its grandparent is the
            // GridViewRow, so a change in the template nesting would break these casts.
            LinkButton detailsBtn = (LinkButton)sender;
            GridViewRow row;
            int prodIndex = -1;
            int productID;
            int stackID;

            // Get the panel and the Control that will store the product
            productPanel = (Panel)detailsBtn.Parent.FindControl("OrderProductDetails");
            row = (GridViewRow)detailsBtn.Parent.Parent;

            // First clean the panel
            productPanel.Controls.Clear();
            // Make visible the panel
            productPanel.Visible = true;

            // Get the New value for the Product Index
            int.TryParse(row.DataItemIndex.ToString(), out prodIndex);

            // Get the ProductID and StackID of the selected product
            int.TryParse(ProductsOrderGV.DataKeys[prodIndex].Values[0].ToString(), out productID);
            // DataKeys values 0 and 1 are read as ProductID and StackID, indexed by the row's
            // DataItemIndex.
            int.TryParse(ProductsOrderGV.DataKeys[prodIndex].Values[1].ToString(), out stackID);

            // The control is added only during this click's postback and is not created again on
            // later requests.
            Controls.Orders.Product _productControl = (Controls.Orders.Product)LoadControl("~/Controls/Orders/Product.ascx");
            _productControl.ProductID = productID;
            _productControl.StackID = stackID;
            _productControl.OrderID = this._orderID;

            // Add the newly created control to the panel's controls collection
            productPanel.Controls.Add(_productControl);

            // Refreshes the UpdatePanel so the new detail control is sent back in the partial
            // postback.
            ProductsOrderPanel.Update();
        }

        protected void PaymentMethodsDD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means nothing is selected. The "Select Payment" entry, value 0, hides the
            // button without saving, and a positive value is saved to the order right away.
            if (PaymentMethodsDD.SelectedIndex > -1)
            {
                if (int.TryParse(PaymentMethodsDD.SelectedValue, out paymentID))
                {
                    if (paymentID > 0)
                    {
                        ASPMassFrontend.Orders.UpdateOrderPaymentID(this._orderID, this.paymentID);
                        ProceedToPaymentbtn.Visible = true;
                    }
                    else    ProceedToPaymentbtn.Visible = false;
                }
            }
        }

        protected void ProceedToPaymentbtn_Click(object sender, EventArgs e)
        {
            // Passes the OrderID to step 5; the true argument ends the current response.
            Response.Redirect("CreateOrderStep5.aspx?OrderID=" + _orderID.ToString(), true);
        }

        #region Master
        /// <summary>
        /// Returns the page's master cast to Users, so AddToRoot can be called; the cast throws
        /// under any other master.
        /// </summary>
        public Users Master
        {
            get
            {
                return (Users)base.Master;
            }
        }
        #endregion
    }
}
