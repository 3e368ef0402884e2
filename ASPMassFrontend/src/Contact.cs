/*
 * Saves one contact form message. AddContact builds a stored-procedure command through
 * BaseDB.CreateCommand, adds five string input parameters for the sender's address, name, subject,
 * message and IP, and runs it with BaseDB.ExecuteNonQuery. That call opens the command's
 * connection and closes it in a finally block, even when the procedure throws. No result is
 * returned.
 */
using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace ASPMassFrontend
{
    /// <summary>
    /// Stores the messages sent through the site contact form.
    /// </summary>
    public static class Contact
    {
        #region Methods

        /// <summary>
        /// Saves a contact message with the sender's address and IP; the administration reads it
        /// back as a site contact.
        /// </summary>
        public static void AddContact(string email, string fullName, string subject, string message, string ip)
        {
            // CreateCommand returns a command on a new, still closed connection with CommandType
            // StoredProcedure, so CommandText is a procedure name, not SQL text.
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "Front_Contact_AddContact";

            // Each value travels as a typed parameter named as the procedure expects; none is
            // pasted into the command text.
            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@Email";
            param.Value = email;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@FullName";
            param.Value = fullName;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Subject";
            param.Value = subject;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@Message";
            param.Value = message;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@IP";
            param.Value = ip;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            // The count of affected rows is discarded, so the caller cannot tell whether a row was
            // written; only an exception signals failure.
            BaseDB.ExecuteNonQuery(comm);
        }

        #endregion
    }
}
