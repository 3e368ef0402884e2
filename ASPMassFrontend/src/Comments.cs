/*
 * Reads and adds product comments through the shared ASPMAssBase.BaseDB helper. Both methods
 * follow one pattern: build a command from the helper, set its text to a named database command,
 * attach typed input parameters, execute it, and pass any exception straight back to the caller.
 * Reading returns the whole result table, and adding returns the new comment's ID, parsed from a
 * scalar result.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Comments
    /// </summary>
    public class Comments
    {
        /// <summary>
        /// Returns the table exactly as the helper produces it for one product ID, with no
        /// filtering or row checks here.
        /// </summary>
        public static DataTable GetProductComments(int productID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "Front_Comments_GetProductComments";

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

        public static int AddProductComment(int productID, int userID, string fullName, string comments, Int16 stars, string ip, bool validated)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "Front_Comments_AddProductComment";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@UserID";
            param.Value = userID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@FullName";
            param.Value = fullName;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Comment";
            param.Value = comments;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Stars";
            // stars is an Int16 to match DbType.Int16, so callers holding an int rating must
            // narrow it before calling.
            param.Value = stars;
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@IP";
            param.Value = ip;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Validated";
            param.Value = validated;
            param.DbType = DbType.Boolean;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            int commentID = 0;
            try
            {
                // The scalar result is parsed with Int32.Parse, so an empty or non-numeric result
                // throws FormatException rather than returning 0.
                commentID = Int32.Parse(ASPMAssBase.BaseDB.ExecuteScalar(comm));
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return commentID;
        }
    }
}
