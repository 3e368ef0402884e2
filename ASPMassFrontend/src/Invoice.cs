using System;
using System.Data;

namespace ASPMassFrontend
{
    /// <summary>
    /// The order a payment is asked for.
    /// </summary>
    public class Invoice
    {
        #region Class Variables

        private DataRow _orderDetails;

        #endregion

        /// <summary>
        /// Loads the details of the given order.
        /// </summary>
        public Invoice(int orderID)
        {
            _orderDetails = Orders.GetOrderDetails(orderID);
        }

        #region Properties

        /// <summary>
        /// The order row, with OrderID, SubmissionDate and FinalPrice among its columns.
        /// </summary>
        public DataRow OrderDetails
        {
            get { return _orderDetails; }
        }

        #endregion
    }
}
