/*
 * Handles account credentials and lookups: changing a user's password or email, checking a
 * password for a user ID, and finding a user ID from an email with or without a password. Each
 * method passes typed inputs to a named command on ASPMAssBase.BaseDB and rethrows any failure.
 * The update methods report through ExecuteNonQuery's return value, the check reads a flag column,
 * and the lookups return 0 when no single user matches. Passwords are sent exactly as the caller
 * supplies them; nothing here transforms them.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Password
    /// </summary>
    public class Passwords
    {
        /// <summary>
        /// Returns true for any result other than -1, so a call that updates zero rows still
        /// returns true. Only a -1 from the helper gives false, and errors throw instead.
        /// </summary>
        public static bool UpdateUserIDPassword(int userid, string password)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "UpdateUserIDPassword";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@UserID";
            param.Value = userid;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Password";
            param.Value = password;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            // -1 is the starting value and the only one treated as failure. If ExecuteNonQuery
            // throws, the assignment never happens and the exception propagates.
            int affectedRows = -1;
            try
            {
                affectedRows = ASPMAssBase.BaseDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return (affectedRows != -1);
        }

        public static bool UpdateUserIDEmail(int userid, string email)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "UpdateUserIDEmail";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@UserID";
            param.Value = userid;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Email";
            param.Value = email;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            int affectedRows = -1;
            try
            {
                affectedRows = ASPMAssBase.BaseDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return (affectedRows != -1);
        }

        /// <summary>
        /// Returns true only when the first row's UsersIDs column reads exactly "1" as text. An
        /// empty table, any other value such as "0" or "2", or a DBNull gives false.
        /// </summary>
        public static bool CheckUserIDPassword(int userid, string password)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "CheckUserIDPassword";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@UserID";
            param.Value = userid;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Password";
            param.Value = password;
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

            if (resultTable.Rows.Count > 0)
            {
                // The column is compared as a string, so an integer-typed 1 of any width matches,
                // but the result depends on how the value prints.
                if (resultTable.Rows[0]["UsersIDs"].ToString() == "1")
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the UserID only when exactly one row comes back. No rows and several rows both
        /// give 0, so 0 means no unique match.
        /// </summary>
        public static int GetUserIDFromEmailAndPassword(string email, string password)
        {
            int userID = 0;

            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetUserIDFromEmailAndPassword";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@Email";
            param.Value = email;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Password";
            param.Value = password;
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

            if (resultTable.Rows.Count == 1)
            {
                // A non-numeric or DBNull UserID makes TryParse set userID to 0, so that case also
                // returns 0.
                Int32.TryParse(resultTable.Rows[0]["UserID"].ToString(), out userID);
            }
            return userID;
        }

        /// <summary>
        /// Looks up by email alone, with the same exactly-one-row rule and a 0 result for no rows,
        /// several rows or an unparsable value.
        /// </summary>
        public static int GetUserIDFromEmail(string email)
        {
            int userID = 0;

            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetUserIDFromEmail";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@Email";
            param.Value = email;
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

            if (resultTable.Rows.Count == 1)
            {
                Int32.TryParse(resultTable.Rows[0]["UserID"].ToString(), out userID);
            }
            return userID;
        }
    }
}
