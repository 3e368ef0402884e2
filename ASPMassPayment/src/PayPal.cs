/*
 * Builds the hidden form fields for a PayPal checkout from the current invoice and configuration
 * values, and tracks the order state once the customer comes back. The invoice must be set before
 * GetHTMLForm is called, because every order field is read from it. The order state starts as
 * FailedCheckout, and only ReturnCheck moves it to Processing, when the return request's query
 * string names PayPal. PaymentURL reads its configuration key on each access.
 */
namespace ASPMassPayment
{
    using System.Text;
    using ASPMassFrontend;
    using static ASPMassFrontend.Orders;
    using ASPMAssBase;

    /// <summary>
    /// PayPal Payment
    /// </summary>
    public class PayPal : IPayment
    {
        #region Privates

        private Invoice _invoice;

        private OrderState _orderStatus;

        #endregion

        #region Constructors

        public PayPal()
        {
            // Until a recognised return arrives, the order counts as failed, so an instance whose
            // ReturnCheck never matched reports FailedCheckout.
            _orderStatus = OrderState.FailedCheckout;
        }

        #endregion

        #region Publics

        /// <summary>
        /// Gets or sets the invoice.
        /// </summary>
        /// <value>The invoice.</value>
        public Invoice Invoice
        {
            get { return _invoice; }
            set { _invoice = value; }
        }

        /// <summary>
        /// Gets the html form.
        /// </summary>
        /// <returns></returns>
        public string GetHTMLForm()
        {
            var temp = new StringBuilder();
            temp.Append("<input type=\"hidden\" name=\"cmd\" value=\"_xclick\">");
            temp.AppendFormat("<input type=\"hidden\" name=\"business\" value=\"{0}\">", Configuration.GetKey("PayPal_Email"));
            // The r specifier gives the RFC1123 date form when the submission date value is a
            // DateTime.
            temp.AppendFormat("<input type=\"hidden\" name=\"item_name\" value=\"Order #{0} / {1:r}\">",
                              _invoice.OrderDetails["OrderID"], _invoice.OrderDetails["SubmissionDate"]);
            temp.AppendFormat("<input type=\"hidden\" name=\"item_number\" value=\"{0}\">", _invoice.OrderDetails["OrderID"]);
            // The 0.00 pattern always writes two decimals for a numeric value, so 12.5 becomes
            // 12.50.
            temp.AppendFormat("<input type=\"hidden\" name=\"amount\" value=\"{0:0.00}\">", _invoice.OrderDetails["FinalPrice"]);
            temp.AppendFormat("<input type=\"hidden\" name=\"invoice\" value=\"{0}\">", _invoice.OrderDetails["OrderID"]);
            temp.Append("<input type=\"hidden\" name=\"no_shipping\" value=\"1\">");
            temp.AppendFormat("<input type=\"hidden\" name=\"return\" value=\"{0}\">", Configuration.GetKey("PayPal_Return"));
            temp.AppendFormat("<input type=\"hidden\" name=\"cancel_return\" value=\"{0}\">", Configuration.GetKey("PayPal_Cancel"));
            temp.Append("<input type=\"hidden\" name=\"rm\" value=\"2\">");
            temp.AppendFormat("<input type=\"hidden\" name=\"currency_code\" value=\"{0}\">", Configuration.GetKey("PayPal_Currency"));

            return temp.ToString();
        }

        /// <summary>
        /// Determines whether the return request comes from this payment.
        /// </summary>
        /// <param name="req">The request.</param>
        /// <returns>true, if it's successfull.</returns>
        public bool ReturnCheck(System.Web.HttpRequest req)
        {
            // The comparison below is case-sensitive, so "paypal" or a missing parameter returns
            // false and leaves the state unchanged.
            if (!string.IsNullOrEmpty(req.QueryString["Payment"])) {
                if (req.QueryString["Payment"] == "PayPal") {
                    // The state is set only here, and a later call that fails the check does not
                    // reset it.
                    _orderStatus = OrderState.Processing;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the Payment URL.
        /// </summary>
        /// <value>The payment URL.</value>
        public string PaymentURL { get { return Configuration.GetKey("PayPal_URL"); } }

        public OrderState OrderStatus {
            get { return _orderStatus; }
        }

        #endregion
    }
}
