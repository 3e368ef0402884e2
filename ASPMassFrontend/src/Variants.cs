/*
 * Reads a product's values for one variant in two forms. Each method sends the product and variant
 * IDs as Int32 inputs to its own command on ASPMAssBase.BaseDB. Both return the helper's table
 * unchanged, with no row checks, and rethrow any failure. They differ only in the command they
 * run: GetProductVariantValues versus GetProductVariantSourceValues.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Variants
    /// </summary>
    public class Variants
    {
        /// <summary>
        /// Both IDs are sent together, so the result is limited to that variant on that product.
        /// </summary>
        public static DataTable GetProductVariantValues(int productID, int variantID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetProductVariantValues";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            DataTable resultTable;
            try
            {
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return resultTable;
        }

        /// <summary>
        /// Takes the same inputs as GetProductVariantValues and only the command text differs, so
        /// any difference in columns comes from the commands, not from this code.
        /// </summary>
        public static DataTable GetProductVariantSourceValues(int productID, int variantID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetProductVariantSourceValues";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            DataTable resultTable;
            try
            {
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return resultTable;
        }
    }
}
