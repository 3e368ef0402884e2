namespace ASPMassPayment
{
    using ASPMassFrontend;
    using static ASPMassFrontend.Orders;

    /// <summary>
    /// Interface for payment via ASPMass.
    /// </summary>
    public interface IPayment
    {
        /// <summary>
        /// PayPal reads this while building the form, so set it before calling GetHTMLForm.
        /// </summary>
        Invoice Invoice { get; set; }

        /// <summary>
        /// Gets the Payment URL.
        /// </summary>
        string PaymentURL { get; }

        /// <summary>
        /// In PayPal this starts as FailedCheckout and changes only through ReturnCheck.
        /// </summary>
        OrderState OrderStatus { get; }

        /// <summary>
        /// Gets the HTML form for the page.
        /// </summary>
        /// <returns></returns>
        string GetHTMLForm();

        /// <summary>
        /// Determines whether [has returned payment successful].
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns>true for success.</returns>
        bool ReturnCheck(System.Web.HttpRequest req);
    }
}
