/*
 * Fourth step of creating an order in the admin area. It reads the OrderID query value, loads the
 * order's stored totals through GarlaRix.AdminOrders.GetOrderDetails, and shows them as currency
 * labels along with the shipping method name. If the order row already has a PaymentID, that
 * payment is fetched and preselected; otherwise the drop-down is bound with a "Select Payment"
 * placeholder. Choosing a payment saves it to the order and reveals the button that redirects to
 * step 5, and a link in each product grid row loads a Product control into that row. The handlers
 * rely on the orderID that Page_Load parses, which runs before them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CyvoRio.Admin.Controls.Orders;

namespace CyvoRio.Admin.Orders {
    public class CreateOrderStep4 : System.Web.UI.Page {
        protected int orderID;

		/// <summary>
		/// Every amount starts at zero and stays zero when the matching order column is empty or
		/// not a number, because GetOrderDetails reads them with TryParse.
		/// </summary>
		private decimal baseTotal = new decimal(0);
		private decimal discountTotal = new decimal(0);
		private decimal taxesTotal = new decimal(0);
		private decimal subTotal = new decimal(0);
		private decimal weightTotal = new decimal(0);
		private decimal shippingCharges = new decimal(0);
		private decimal shippingDiscounts = new decimal(0);
		private decimal shippingTax = new decimal(0);
		private decimal shippingTotal = new decimal(0);
		private decimal overalTax = new decimal(0);
		private decimal finalPrice = new decimal(0);
		private DataRow orderDetails;
		private int shippingMethodID;
		/// <summary>
		/// Zero means no payment chosen; set from the order row or from the drop-down.
		/// </summary>
		private int paymentID = 0;
		private DataTable paymentDetails;

		protected ScriptManager ScriptManager1;
		protected Label OrderIDlbl;
		protected UpdatePanel ProductsOrderPanel;
		protected GridView ProductsOrderGV;
		protected SqlDataSource ProductsOrdersDS;
		protected Label BaseTotallbl;
		protected Label DiscountTotallbl;
		protected Label TaxesTotallbl;
		protected Label Subtotallbl;
		protected Label ShippingMethodlbl;
		protected Label Wightlbl;
		protected Label ShippingDiscountlbl;
		protected Label ShippingCostlbl;
		protected Label ShippingTaxlbl;
		protected Label ShippingTotallbl;
		protected Label OveralTaxeslbl;
		protected Label FinalPricelbl;
		protected DropDownList PaymentMethodsDD;
		protected SqlDataSource PaymentMethodsDS;
		protected Button ProceedToPaymentbtn;

        /// <summary>
        /// Hides Page.Master with the admin master type so CheckLogedIn and SetSectionName can be
        /// called.
        /// </summary>
        public Master Master
        {
            get { return (CyvoRio.Admin.Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e) {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Create Order");

			// A missing or empty OrderID sends the user back to step 1 to begin a new order.
			if (string.IsNullOrEmpty(Request.QueryString["OrderID"])) {
				Response.Redirect("CreateOrderStep1.aspx?OrderID=New");
			} else {
				// A non-numeric OrderID writes a message and ends the response, so nothing below
				// runs for it.
				if(!int.TryParse(Request.QueryString["OrderID"], out orderID)) {
					Response.Write("Unable to parse orderid");
					Response.End();
				}
			}
			OrderIDlbl.Text = orderID.ToString();
            
			GetOrderDetails();
        }

		private void GetOrderDetails() {
			orderDetails = GarlaRix.AdminOrders.GetOrderDetails(orderID);

			// Each TryParse leaves 0 when the value does not parse, e.g. an empty DiscountTotal
			// column shows as a zero amount.
			decimal.TryParse(orderDetails["BaseTotal"].ToString(), out baseTotal);
			decimal.TryParse(orderDetails["DiscountTotal"].ToString(), out discountTotal);
			decimal.TryParse(orderDetails["TaxesTotal"].ToString(), out taxesTotal);
			decimal.TryParse(orderDetails["SubTotal"].ToString(), out subTotal);
			decimal.TryParse(orderDetails["Weight"].ToString(), out weightTotal);
			
			int.TryParse(orderDetails["ShippingID"].ToString(), out shippingMethodID);
			decimal.TryParse(orderDetails["ShippingPrice"].ToString(), out shippingCharges);
			decimal.TryParse(orderDetails["ShippingDiscount"].ToString(), out shippingDiscounts);
			decimal.TryParse(orderDetails["ShippingTax"].ToString(), out shippingTax);
			decimal.TryParse(orderDetails["ShippingTotal"].ToString(), out shippingTotal);
			
			decimal.TryParse(orderDetails["OveralTaxes"].ToString(), out overalTax);
			decimal.TryParse(orderDetails["FinalPrice"].ToString(), out finalPrice);

			// A parseable PaymentID loads the payment record; an empty one leaves paymentID at 0
			// and prepares the drop-down instead.
			if (Int32.TryParse(orderDetails["PaymentID"].ToString(), out paymentID)) {
				paymentDetails = GarlaRix.AdminPayment.GetPayment(paymentID);
			} else {
				if (!IsPostBack) {
					PaymentMethodsDD.DataBind();
					// The placeholder sits at index 0 with value 0, which
					// PaymentMethodsDD_SelectedIndexChanged treats as no payment. This happens
					// only on the first request, so postbacks do not add it twice.
					PaymentMethodsDD.Items.Insert(0, new ListItem("Select Payment","0"));
				}
			}

			if (paymentID > 0) {
				if (!IsPostBack) {
					// On first load the item matching the stored payment is selected and every
					// other item is cleared, so at most one stays selected.
					foreach (ListItem l in PaymentMethodsDD.Items) {
						if (l.Value == paymentID.ToString()) l.Selected = true; 
						else l.Selected = false;
					}
				}
				ProceedToPaymentbtn.Visible = true;
			}
			
			// "{0:C}" formats with the current culture's currency symbol and decimals.
			BaseTotallbl.Text = string.Format("{0:C}", baseTotal);
			DiscountTotallbl.Text = string.Format("{0:C}", discountTotal);
			TaxesTotallbl.Text = string.Format("{0:C}", taxesTotal);
			Subtotallbl.Text = string.Format("{0:C}", subTotal);

			// Weight is printed as a plain number with no currency or unit.
			Wightlbl.Text = weightTotal.ToString();
			ShippingCostlbl.Text = string.Format("{0:C}", shippingCharges);
			ShippingDiscountlbl.Text = string.Format("{0:C}", shippingDiscounts);
			ShippingTaxlbl.Text = string.Format("{0:C}", shippingTax);
			ShippingTotallbl.Text = string.Format("{0:C}", shippingTotal);

			OveralTaxeslbl.Text = string.Format("{0:C}", overalTax);
			FinalPricelbl.Text = string.Format("{0:C}", finalPrice);

			// Takes the first row of the shipping lookup; an empty result throws here.
			ShippingMethodlbl.Text = GarlaRix.AdminShipping.GetShipping(shippingMethodID).Rows[0]["ShippingName"].ToString();
		}

		/// <summary>
		/// The sender link sits in a grid cell: its parent holds the OrderProductDetails panel and
		/// its grandparent is the GridViewRow. The row's DataItemIndex is used as the index into
		/// DataKeys, whose first value is the product ID and second the stack ID.
		/// </summary>
		protected void ViewProductDetails_Click( object sender, EventArgs e) {
			int productID, stackID;
			int PDInddex = -1;
			
			LinkButton lb = (LinkButton)sender;
			Panel vPD = (Panel)lb.Parent.FindControl("OrderProductDetails");
			GridViewRow gvr = (GridViewRow)(lb.Parent.Parent);
			
			Int32.TryParse(gvr.DataItemIndex.ToString(), out PDInddex);
			Int32.TryParse(ProductsOrderGV.DataKeys[PDInddex].Values[0].ToString(), out productID);
			Int32.TryParse( ProductsOrderGV.DataKeys[PDInddex].Values[1].ToString(), out stackID );

			// The Product control is added only for this request; this page does not recreate it
			// on later postbacks.
			CyvoRio.Admin.Controls.Orders.Product pd = (CyvoRio.Admin.Controls.Orders.Product)this.LoadControl("~/Admin/Controls/Orders/Product.ascx");
			pd.ProductID = productID;
			pd.StackID = stackID;
			pd.OrderID = orderID;
			vPD.Controls.Add(pd);
		}
		
        protected void PaymentMethodsDD_SelectedIndexChanged(object sender, EventArgs e) {
			// The placeholder value 0 hides the proceed button without saving, while any positive
			// value is saved to the order right away and shows the button.
			if (PaymentMethodsDD.SelectedIndex > -1) {
				if (Int32.TryParse(PaymentMethodsDD.SelectedValue, out paymentID)) {
					if (paymentID > 0) {
						GarlaRix.AdminOrders.UpdateOrderPaymentID(orderID, paymentID);
						ProceedToPaymentbtn.Visible = true;
					} else {
						ProceedToPaymentbtn.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// The order ID is passed on so step 5 works on the same order; the true argument ends this
		/// response.
		/// </summary>
		protected void ProceedToPaymentbtn_Click(object sender, EventArgs e) {
			//goto payment
			Response.Redirect("CreateOrderStep5.aspx?OrderID=" + orderID.ToString(), true);
		}
	}
}
