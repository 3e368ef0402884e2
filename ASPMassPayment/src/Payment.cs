namespace ASPMassPayment
{
    /// <summary>
    /// Payment Management.
    /// </summary>
    public class Payment
    {
        public enum PaymentType { Paypal, Unknown }

        /// <summary>
        /// Gets the payment.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Payment element.</returns>
        public static IPayment GetPayment(PaymentType type)
        {
            // This never returns null; Unknown and any other value yield Generic, whose members
            // all throw.
            switch(type){
                case PaymentType.Paypal:
                    return new PayPal();
                default:
                    return new Generic();
            }
        }

        /// <summary>
        /// Gets the payment from string.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <returns></returns>
        public static PaymentType GetPaymentFromString(string typeName)
        {
            // This is an exact, case-sensitive match: only "Paypal" maps to Paypal, while
            // "PayPal", null and any other string give Unknown.
            switch (typeName)
            {
                case "Paypal":
                    return PaymentType.Paypal;
                default:
                    break;
            }

            return PaymentType.Unknown;
        }
    }
}
