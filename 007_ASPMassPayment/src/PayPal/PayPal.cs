/*
 * Builds a PayPal checkout form for one invoice and tracks that order's payment state. The
 * constructor stores the invoice and sets the state to Failed. GetHTMLForm reads the order ID,
 * submission date and final price from the invoice's OrderDetails, and the rest from site
 * settings. AddGetParam then moves the state to Pending, which OrderStatus reports.
 */
using System.Text;
using ASPMAssBase;
using ASPMassFrontend;
using ASPMassFrontend.Orders;

namespace ASPMassPayment.PayPal
{
    public class PayPal : IPayment
    {
        /// <summary>
        /// Starts as Failed, so the order counts as unpaid until AddGetParam has been called.
        /// </summary>
        private OrderState _orderStatus;
        private ASPMassFrontend.Invoice _invoice;

        public PayPal(ASPMassFrontend.Invoice invoice)
        {
            _orderStatus = OrderState.Failed;
            _invoice = invoice;
        }

        public ASPMassFrontend.Invoice Invoice
        {
            set { _invoice = value; }
        }

        public string GetHTMLForm()
        {
            StringBuilder form = new StringBuilder();

            // Posts to the configured PayPal URL in the same window.
            form.AppendFormat("<form method=\"post\" action=\"{0}\" target=\"_self\">", Site.Default.PayPal_URL);
            form.Append("<input type=\"hidden\" name=\"cmd\" value=\"_xclick\">");
            form.AppendFormat("<input type=\"hidden\" name=\"business\" value=\"{0}\">", Site.Default.PayPal_Email);
            // The r specifier formats a DateTime submission date in the RFC1123 pattern.
            form.AppendFormat("<input type=\"hidden\" name=\"item_name\" value=\"Order #{0} / {1:r}\">", _invoice.OrderDetails["OrderID"], _invoice.OrderDetails["SubmissionDate"]);
            form.AppendFormat("<input type=\"hidden\" name=\"item_number\" value=\"{0}\">", _invoice.OrderDetails["OrderID"]);
            form.AppendFormat("<input type=\"hidden\" name=\"amount\" value=\"{0}\">", _invoice.OrderDetails["FinalPrice"]);
            form.AppendFormat("<input type=\"hidden\" name=\"invoice\" value=\"{0}\">", _invoice.OrderDetails["OrderID"]);
            // no_shipping=1 stops PayPal from asking the buyer for a shipping address.
            form.Append("<input type=\"hidden\" name=\"no_shipping\" value=\"1\">");
            form.AppendFormat("<input type=\"hidden\" name=\"return\" value=\"{0}\">", Site.Default.PayPal_Return);
            form.AppendFormat("<input type=\"hidden\" name=\"cancel_return\" value=\"{0}\">", Site.Default.PayPal_Cancel);
            // rm=2 makes PayPal send the buyer back to the return URL with a POST of the payment
            // variables.
            form.Append("<input type=\"hidden\" name=\"rm\" value=\"2\">");
            form.AppendFormat("<input type=\"hidden\" name=\"currency_code\" value=\"{0}\">", Site.Default.PayPal_Currency);
            form.Append("<input type=\"submit\" value=\"Buy Now\">");
            form.Append("</form>");

            return form.ToString();
        }

        public string PostbackCheckVar()
        {
            return "";
        }
        public void AddPostBackParam(string prm)
        {
            return;
        }

        public string GetCheckVar()
        {
            return "Payment";
        }

        /// <summary>
        /// Whatever prm holds, the state ends as Pending.
        /// </summary>
        public void AddGetParam(string prm)
        {
            // The return page alone is no proof of payment: the order waits for the provider's confirmation.
            if (prm == "Paypal")
                _orderStatus = OrderState.Pending;
            else
                _orderStatus = OrderState.Pending;
        }

        public OrderState OrderStatus
        {
            get { return _orderStatus; }
        }
    }
}
