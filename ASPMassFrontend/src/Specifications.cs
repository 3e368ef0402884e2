using System;
using System.Data;
using ASPMAssBase;

namespace ASPMassFrontend
{
	/// <summary>
	/// Retrieves specifications for categories/products.
	/// </summary>
	public class Specifications
	{
        /// <summary>
        /// Retrieves the list of specifications for the given category
        /// </summary>
        /// <param name="categoryID">The desired category</param>
        /// <returns>A DataTable holding the details</returns>
        public static DataTable GetCategorySpecifications(int categoryID)
        {
            // Get the details from the DB
            System.Data.Common.DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "Front_Specifications_GetCategorySpecifications";
            
            // Create parameter @CategoryID
            System.Data.Common.DbParameter parameterCategoryID = dbCommand.CreateParameter();
            // The name must match the stored procedure's parameter, and Int32 matches categoryID,
            // so the value is passed without conversion.
            parameterCategoryID.ParameterName = "@CategoryID";
            parameterCategoryID.Value = categoryID;
            parameterCategoryID.DbType = DbType.Int32;
            parameterCategoryID.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameterCategoryID);

            // Execute the command and return the results
            DataTable DBResult;
            try
            {
                DBResult = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return DBResult;
        } //GetCategorySpecifications
	}
}
