/*
 * Serves manufacturer data: a single manufacturer, the full list, two product counts, and pages of
 * product IDs with or without a sort order. Each method builds a command on ASPMAssBase.BaseDB,
 * adds Int32 inputs (Int16 for the sort code), runs it and rethrows failures. The single-row and
 * count methods reduce the table here and return null or 0 when nothing usable comes back. The
 * list methods hand the table back untouched. The Offset and Limit inputs line up with the offset
 * and perPage values that Pagination.GetPages works with.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Manufacturers
    /// </summary>
    public class Manufacturers
    {
        /// <summary>
        /// Returns the first row only, or null when the command yields no rows, so callers must
        /// null-check before reading columns. Any extra rows are ignored.
        /// </summary>
        public static DataRow GetManufacturer(int manufacturerID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetManufacturer";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ManufacturerID";
            param.Value = manufacturerID;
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

            if (resultTable.Rows.Count > 0)
            {
                return resultTable.Rows[0];
            }

            return null;
        }

        /// <summary>
        /// Sends no parameters and returns the helper's table as is.
        /// </summary>
        public static DataTable GetManufacturers()
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetManufacturers";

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
        /// Reads the Total column of the first row. It returns 0 when the table is empty, when
        /// Total is not an integer (a DBNull prints as empty text), or when the value is zero or
        /// negative. A Total of 12 returns 12.
        /// </summary>
        public static int CountProductsInTopManufacturer(int manufacturerID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "CountProductsInTopManufacturer";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ManufacturerID";
            param.Value = manufacturerID;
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

            if (resultTable.Rows.Count > 0)
            {
                int total = 0;
                // TryParse leaves total at 0 on failure, which makes the next check fall through
                // to the final return 0.
                Int32.TryParse(resultTable.Rows[0]["Total"].ToString(), out total);
                if (total > 0)
                {
                    return total;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same reduction as CountProductsInTopManufacturer but through the
        /// CountProductsInManufacturer command, so the two counts can differ only in what their
        /// commands select.
        /// </summary>
        public static int CountProductsInManufacturer(int manufacturerID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "CountProductsInManufacturer";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ManufacturerID";
            param.Value = manufacturerID;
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

            if (resultTable.Rows.Count > 0)
            {
                int total = 0;
                Int32.TryParse(resultTable.Rows[0]["Total"].ToString(), out total);
                if (total > 0)
                {
                    return total;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns one page of product IDs for a manufacturer. With the offset computed as
        /// Pagination.GetPages does it, page 3 at 10 per page is sent as offset 20 and limit 10.
        /// </summary>
        public static DataTable GetProductsIDs(int manID, int offset, int limit)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "Front_Manufacturers_GetProductsIDs";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ManufacturerID";
            param.Value = manID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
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
        /// Same as GetProductsIDs plus a sort code. The Products.SortType value is turned into a
        /// small integer here rather than sent as the enum itself.
        /// </summary>
        public static DataTable GetSortProductsIDs(int manID, int offset, int limit, Products.SortType sort)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "Front_Manufacturers_GetSortProductsIDs";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ManufacturerID";
            param.Value = manID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@SortType";
            // Mapping: NameUp 1, NameDown 2, PriceUp 3, PriceDown 4, sent as Int16. These codes
            // agree with the first four used by Search.GetSortProductsIDs.
            switch (sort)
            {
                case Products.SortType.NameUp:
                    param.Value = 1;
                    break;
                case Products.SortType.NameDown:
                    param.Value = 2;
                    break;
                case Products.SortType.PriceUp:
                    param.Value = 3;
                    break;
                case Products.SortType.PriceDown:
                    param.Value = 4;
                    break;
            };
            param.DbType = DbType.Int16;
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
