using System;
using System.Data.Common;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;

namespace ASPMassFrontend
{
    public class Payment
    {
        /// <summary>
        /// Loads the payment rows for one payment id. The result comes back as a table, which is
        /// empty when nothing matches.
        /// </summary>
        public static DataTable GetPayment(int paymentID)
        {
            // Create a new DbCommand object
            DbCommand dbCommand = BaseDB.CreateCommand();
            // Names the database routine to run. It must match the routine's name exactly, and the
            // parameter name below must match that routine's parameter.
            dbCommand.CommandText = "GetPayment";
            // Create a new input parameter
            DbParameter param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@PaymentID";
            param.Value = paymentID;
            // Add the DbType
			param.DbType = DbType.Int32;
            // Add the parameter direction
            param.Direction = ParameterDirection.Input;
            // Add the parameter to the parameters of the command
            dbCommand.Parameters.Add(param);
            // Create a new DataTable
            DataTable dbTable;
            try
            {
                // Execute the command and save the results in the DataTable
                dbTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                // Rethrow the exception
                throw ex;
            }
            return dbTable;
        }
    }
}
