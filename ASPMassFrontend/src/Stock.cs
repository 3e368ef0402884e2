/*
 * Maps stock counts to display text and reads a product's stacks and their combinations from the
 * database. GetStockStatusString is pure; the other three build commands on ASPMAssBase.BaseDB
 * with Int32 or string inputs and rethrow any failure. GetStackIDFromCombinations turns a
 * combination string into one stack ID, while GetProductStacks and GetProductStackCombinations
 * return their tables untouched.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Stock
    /// </summary>
    public class Stock
    {
        /// <summary>
        /// Thresholds: above 3 is "In Stock", 1 to 3 is "Critical Stock", and 0 or any negative
        /// value is "Out of Stock". For example, 4 gives "In Stock" and 3 gives "Critical Stock".
        /// </summary>
        public static string GetStockStatusString(int stockStatus)
        {
            if (stockStatus > 3)
            {
                return "In Stock";
            }
            else if (stockStatus > 0)
            {
                return "Critical Stock";
            }
            else
            {
                return "Out of Stock";
            }
        }

        /// <summary>
        /// Unlike the other single-value lookups, this method has no empty check; it reads row 0
        /// directly. No matching row throws IndexOutOfRangeException, and a DBNull or non-numeric
        /// StackID makes Int32.Parse throw FormatException, so callers get an exception rather than
        /// 0.
        /// </summary>
        public static Int32 GetStackIDFromCombinations(int productID, string combination)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetStackIDFromCombinations";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);
            
            param = comm.CreateParameter();
            param.ParameterName = "@Combinations";
            // The combination text is sent as is with DbType.String, so its format must match what
            // the command compares against.
            param.Value = combination;
            param.DbType = DbType.String;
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

            return Int32.Parse(resultTable.Rows[0]["StackID"].ToString());
        }

        public static DataTable GetProductStacks(int productID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetProductStacks";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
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
        /// Both the product ID and the stack ID are sent, so the combinations returned are limited
        /// to one stack of one product.
        /// </summary>
        public static DataTable GetProductStackCombinations(int productID, int stackID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetProductStackCombinations";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);
            
            param = comm.CreateParameter();
            param.ParameterName = "@StackID";
            param.Value = stackID;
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
