/*
 * Runs and reads product searches identified by an integer search ID. GetExistingSearch asks for a
 * stored search matching a term, with @MinDate as a date bound. The three MakeSearch overloads run
 * a search (plain, within one category, or within a list of categories passed as XML) and return
 * the SearchID their command reports. GetSearchDetails reads one search back, and the two
 * GetProductsIDs methods page through its products, one of them sorted by SortType. Every method
 * builds a command on ASPMAssBase.BaseDB, runs it and rethrows failures. The ID-returning methods
 * all use the same first-row SearchID parse, with 0 meaning none.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Search
    /// </summary>
    public class Search
    {
        /// <summary>
        /// Returns the SearchID from the first row, or 0 when there are no rows or the value is not
        /// an integer.
        /// </summary>
        public static int GetExistingSearch(string term, DateTime minDate)
        {
            int result = 0;

            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetExistingSearch";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@SearchTerm";
            param.Value = term;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@MinDate";
            // minDate is sent as DbType.DateTime with its Kind unchanged; no conversion between
            // local and universal time happens here.
            param.Value = minDate;
            param.DbType = DbType.DateTime;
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
                // On failure TryParse writes 0 into result, so the fall-through return below also
                // gives 0. On success both returns yield the same value.
                if (Int32.TryParse(resultTable.Rows[0]["SearchID"].ToString(), out result))
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first row for the search ID, or null when none exists, so callers must
        /// null-check.
        /// </summary>
        public static DataRow GetSearchDetails(int searchID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetSearchDetails";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@SearchID";
            param.Value = searchID;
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
        /// Plain overload: sends only the term to MakeSearch_Simple and returns the first row's
        /// SearchID, or 0 for no rows or an unparsable value.
        /// </summary>
        public static int MakeSearch(string term)
        {
            int result = 0;

            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "MakeSearch_Simple";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@Term";
            param.Value = term;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            DataTable resultTable;
            try
            {
                // Each MakeSearch overload reads its ID from a selected table rather than a scalar
                // result, so the SearchID column name must match what the command returns.
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            if (resultTable.Rows.Count > 0)
            {
                if (Int32.TryParse(resultTable.Rows[0]["SearchID"].ToString(), out result))
                {
                    return result;
                }
            }
            return result;
        }

        public static int MakeSearch(string term, int catID)
        {
            int result = 0;

            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "MakeSearch_Categ";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@Term";
            param.Value = term;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = catID;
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
                if (Int32.TryParse(resultTable.Rows[0]["SearchID"].ToString(), out result))
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Multi-category overload: categsIDs is sent as DbType.Xml, so it must be XML text the
        /// MakeSearch_Depth command accepts; nothing here converts a plain list. Overload
        /// resolution picks this version whenever the second argument is a string.
        /// </summary>
        public static int MakeSearch(string term, string categsIDs)
        {
            int result = 0;

            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "MakeSearch_Depth";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@Term";
            param.Value = term;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@CategIDs";
            param.Value = categsIDs;
            param.DbType = DbType.Xml;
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
                if (Int32.TryParse(resultTable.Rows[0]["SearchID"].ToString(), out result))
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Unsorted page of product IDs for a search, paged like the manufacturer lists. For
        /// example, offset 0 and limit 10 give the first page of ten.
        /// </summary>
        public static DataTable GetProductsIDs(int searchID, int offset, int limit)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "Front_Search_GetProductsIDs";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@SearchID";
            param.Value = searchID;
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
        /// Sort orders for search results; each member maps to a code in GetSortProductsIDs. NotSet
        /// has no code of its own and is sent as 6, the same as RelDown, and a member added without
        /// its own case would also be sent as 6.
        /// </summary>
        public enum SortType
        {
            NameUp,
            NameDown,
            PriceUp,
            PriceDown,
            RelUp,
            RelDown,
            NotSet
        }

        /// <summary>
        /// Same as GetProductsIDs plus an Int16 sort code chosen from sort.
        /// </summary>
        public static DataTable GetSortProductsIDs(int searchID, int offset, int limit, SortType sort)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "Front_Search_GetSortProductsIDs";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@SearchID";
            param.Value = searchID;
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
            // Codes 1 to 4 match Manufacturers.GetSortProductsIDs, while 5 and 6 are the RelUp and
            // RelDown codes used only here. For example, PriceDown sends 4, and NotSet or a cast
            // value such as (SortType)99 reaches default and sends 6.
            switch (sort)
            {
                case SortType.NameUp:
                    param.Value = 1;
                    break;
                case SortType.NameDown:
                    param.Value = 2;
                    break;
                case SortType.PriceUp:
                    param.Value = 3;
                    break;
                case SortType.PriceDown:
                    param.Value = 4;
                    break;
                case SortType.RelUp:
                    param.Value = 5;
                    break;
                case SortType.RelDown:
                    param.Value = 6;
                    break;
                default:
                    param.Value = 6;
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
