/*
 * Loads one payment record. GetPayment puts the payment ID into an Int32 input parameter
 * @PaymentID on a command from BaseDB.CreateCommand. It runs that command through
 * BaseDB.ExecuteSelect and returns the resulting DataTable, keeping no state between calls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using ASPMAssBase;

namespace GarlaRix
{
    public class AdminPayment
    {
        public AdminPayment()
        {

        }

        /// <summary>
        /// The table comes back exactly as ExecuteSelect produced it, with no row-count check here,
        /// so callers test Rows.Count themselves.
        /// </summary>
        public static DataTable GetPayment(int paymentID)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "GetPayment";

            DbParameter t_param;
            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PaymentID";
            t_param.Value = paymentID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            DataTable dtPayment;

            try
            {
                dtPayment = BaseDB.ExecuteSelect(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            return dtPayment;
        }

    }

}
