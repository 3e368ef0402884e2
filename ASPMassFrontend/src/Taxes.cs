using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;

// Add references to the Expression class
using Evaluant.Calculator;


namespace ASPMassFrontend
{
    /// <summary>
    /// Loads tax definitions and formulas, and evaluates formulas with the variables ST (subtotal),
    /// SH (shipping) and PP (product price).
    /// </summary>
    public class Taxes
    {

        /// <summary>
        /// Returns the taxes attached to one product.
        /// </summary>
        public static DataTable GetProductSelectedTaxes(int productID)
        {
            // Create a new DbCommand object
            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "Front_Taxes_GetProductSelectedTaxes";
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
        /// Return the List of all available taxes.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllAvailableTaxes()
        {
            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "GetAllAvailableTaxes";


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
        /// Returns the formulas of one tax for a specific city. State-level formulas come from the
        /// next method.
        /// </summary>
        public static DataTable GetTaxFormulasForCityID(int taxID, int cityID)
        {
            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "GetTaxFormulasForCityID";
            // Create a new input parameter
            DbParameter param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@TaxID";
            param.Value = taxID;
            // Add the DbType
			param.DbType = DbType.Int32;
            // Add the parameter direction
            param.Direction = ParameterDirection.Input;
            // Add the parameter to the parameters of the command
            dbCommand.Parameters.Add(param);

            param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@CityID";
            param.Value = cityID;
            // Add the DbType
			param.DbType = DbType.Int32;
            // Add the parameter direction
            param.Direction = ParameterDirection.Input;
            // Add the parameter to the parameters of the command
            dbCommand.Parameters.Add(param);

            DataTable dbTable;
            try
            {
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
        /// Returns the formulas of one tax for a state.
        /// </summary>
        public static DataTable GetTaxFormulasForStateID(int taxID, int stateID)
        {
            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "GetTaxFormulasForStateID";
            // Create a new input parameter
            DbParameter param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@TaxID";
            param.Value = taxID;
            // Add the DbType
			param.DbType = DbType.Int32;
            // Add the parameter direction
            param.Direction = ParameterDirection.Input;
            // Add the parameter to the parameters of the command
            dbCommand.Parameters.Add(param);

            param = dbCommand.CreateParameter();
            // Add the ParameterName
            param.ParameterName = "@StateID";
            param.Value = stateID;
            // Add the DbType
			param.DbType = DbType.Int32;
            // Add the parameter direction
            param.Direction = ParameterDirection.Input;
            // Add the parameter to the parameters of the command
            dbCommand.Parameters.Add(param);


            DataTable dbTable;
            try
            {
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
        /// Evaluates a per-product formula. ST and SH are forced to "0" so only the price counts.
        /// For example, "PP*0.2" with PP 50 gives 10.
        /// </summary>
        public static decimal GetProductTaxAddition(decimal productPrice, string taxFormula)
        {
            Expression e = new Expression(taxFormula);
            e.Parameters["ST"] = "0";
            e.Parameters["SH"] = "0";
            e.Parameters["PP"] = productPrice;

            // The result goes through its string form. A non-numeric result throws
            // FormatException, and an invalid formula throws from Evaluate.
            return decimal.Parse(e.Evaluate().ToString());
        }

        /// <summary>
        /// Evaluates a shipping formula with PP set to "0". For example, "SH*0.1" with SH 15 gives
        /// 1.5.
        /// </summary>
        public static decimal GetShippingTaxAddition(decimal shippingPrice, decimal subTotal, string taxFormula)
        {
            Expression e = new Expression(taxFormula);
            e.Parameters["ST"] = subTotal;
            e.Parameters["SH"] = shippingPrice;
            e.Parameters["PP"] = "0";

            return decimal.Parse(e.Evaluate().ToString());
        }

        /// <summary>
        /// Evaluated the same way as the shipping formula: ST and SH set, PP zeroed. For example,
        /// "ST*0.05" with ST 200 gives 10.
        /// </summary>
        public static decimal GetOveralTaxAddition(decimal shippingPrice, decimal subTotal, string taxFormula)
        {
            Expression e = new Expression(taxFormula);
            e.Parameters["ST"] = subTotal;
            e.Parameters["SH"] = shippingPrice;
            e.Parameters["PP"] = "0";

            return decimal.Parse(e.Evaluate().ToString());
        }

        /// <summary>
        /// Returns taxes applied to the whole order rather than to each product.
        /// </summary>
        public static DataTable GetOveralTaxes()
        {
            // Create a new DbCommand object
            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "GetOveralTaxes";
            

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
