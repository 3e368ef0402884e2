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
    /// <summary>
    /// Loads the values available for a product's option.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// Returns the option values set up for this product and option pair. The table is empty
        /// when there are none.
        /// </summary>
        public static DataTable GetProductOptionValues(int productID, int optionID)
        {
            // Create a new DbCommand object
            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "GetProductOptionValues";
            // Create a new input parameter
            DbParameter param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@ProductID";
            param.Value = productID;
            // Add the DbType
			param.DbType = DbType.Int32;
            // Add the parameter direction
            param.Direction = ParameterDirection.Input;
            // Add the parameter to the parameters of the command
            dbCommand.Parameters.Add(param);

            param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@OptionID";
            param.Value = optionID;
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


		/// <summary>
		/// Returns the source values for the product and option pair through a separate routine. It
		/// takes the same two ids in the same order as the method above.
		/// </summary>
		public static DataTable GetProductOptionSourceValues(int productID, int optionID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetProductOptionSourceValues";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@ProductID";
			param.Value = productID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@OptionID";
			param.Value = optionID;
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
