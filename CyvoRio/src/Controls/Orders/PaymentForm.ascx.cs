using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ASPMassFrontend;
using ASPMassPayment;

namespace CyvoRio.Controls.Orders
{
    /// <summary>
    /// Payment of an order through the provider chosen for it: the provider's form, or the check
    /// of the provider's return. The order comes in the query string as OrderID, or as the invoice
    /// the provider posts back on its return.
    /// </summary>
    public partial class PaymentForm : System.Web.UI.UserControl
    {
        protected int _orderID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!int.TryParse(Request.QueryString["OrderID"] ?? Request.Form["invoice"], out _orderID))
            {
                Response.Redirect("Orders.aspx");
            }
            Invoice invoice = new Invoice(_orderID);
            DataRow paymentRow = ASPMassFrontend.Payment.GetPayment(int.Parse(invoice.OrderDetails["PaymentID"].ToString())).Rows[0];
            IPayment payment = ASPMassPayment.Payment.GetPayment(ASPMassPayment.Payment.GetPaymentFromString(paymentRow["PaymentName"].ToString()));
            payment.Invoice = invoice;

            // A return the provider accepts leaves the payment to be approved.
            if (payment.ReturnCheck(Request))
            {
                int orderState = ASPMassFrontend.Orders.GetOrderStatateID(ASPMassFrontend.Orders.OrderState.WaitingForPaymentApproval);
                ASPMassFrontend.Orders.UpdateOrderOrderState(_orderID, orderState);
                OrderStatelbl.Text = ASPMassFrontend.Orders.GetOrderStateName(orderState.ToString());
                ProviderFormPlaceHolder.Visible = false;
            }
            else
            {
                // The page's own form carries the provider's fields to the provider.
                Page.Form.Action = payment.PaymentURL;
                ProviderFormlt.Text = payment.GetHTMLForm();
            }
        }
    }
}
