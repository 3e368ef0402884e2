namespace ASPMassPayment
{
    using System;
    using ASPMassFrontend;
    using static ASPMassFrontend.Orders;

    /// <summary>
    /// Generic.
    /// </summary>
    class Generic : IPayment
    {
        #region IPayment Members

        /// <summary>
        /// Gets or sets the invoice object.
        /// </summary>
        /// <value>The invoice.</value>
        public Invoice Invoice
        {
            get
            {
                // Every member throws NotSupportedException, so a Generic from Payment.GetPayment
                // fails on first use rather than when it is created.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public OrderState OrderStatus {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the HTML form for the page.
        /// </summary>
        /// <returns></returns>
        public string GetHTMLForm()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether [has returned payment successful].
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>
        /// 	true for success.
        /// </returns>
        public bool ReturnCheck(System.Web.HttpRequest req)
        {
            // Callers must check the payment type first, because even a return check throws here
            // instead of returning false.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the Payment URL.
        /// </summary>
        public string PaymentURL
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }
}
