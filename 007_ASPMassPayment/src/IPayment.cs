/*
 * Payment-provider contract: takes an invoice, renders an HTML form, collects postback and query
 * parameters, and reports an order state.
 */
using ASPMAssBase;
using ASPMassFrontend;
using ASPMassFrontend.Orders;

namespace ASPMassPayment
{
    public interface IPayment
    {
        /// <summary>
        /// Write-only: the invoice cannot be read back through this interface.
        /// </summary>
        Invoice Invoice
        {
            set;
        }

        string  GetHTMLForm();
        string  PostbackCheckVar();
        void    AddPostBackParam(string prm);
        string  GetCheckVar();
        void    AddGetParam(string prm);

        OrderState  OrderStatus
        {
            get;
        }
    }
}
