using System;
using System.Data;
using System.Data.SqlClient;
using ASPMAssBase;

namespace GarlaRix
{
	/// <summary>
	/// Static helpers that pass page addresses to stored procedures through BaseDB; each call
	/// builds and runs its own command.
	/// </summary>
	public class AdminURL
	{
		public AdminURL()
		{

		}

        #region AdminURL

        /// <summary>
        /// Registers a URL of the given type. The result is false only if the count stays -1, so a
        /// call that changes zero rows still returns true.
        /// </summary>
        public static bool AddNewURL(string url, int urlType)
        {
            // get a configured DbCommand object
            System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
            // set the stored procedure name
            comm.CommandText = "AddNewUrl";

            // create a new parameter
            System.Data.Common.DbParameter param = comm.CreateParameter();
            param.ParameterName = "@URL";
            param.Value = url;
            // Size 125 sets the length sent for @URL; keep it in step with the stored procedure's
            // parameter.
            param.Size = 125;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            // create a new parameter
            param = comm.CreateParameter();
            param.ParameterName = "@URLType";
            param.Value = urlType;
            // urlType is an int but is sent as Int16, so values outside -32768..32767 cannot be
            // sent as that type.
            param.DbType = DbType.Int16;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            // Stays -1 only if ExecuteNonQuery itself returns -1; an exception skips the return
            // entirely.
            int numRowsAffected = -1;

            try
            {
                numRowsAffected = BaseDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                // rethrow the exception for the calling code to handle
                throw ex;
            }

            // return "true" if at least one row was affected
            return (numRowsAffected != -1);
        }

        /// <summary>
        /// Sets the stored ID for a URL. As with AddNewURL, true does not mean a row matched.
        /// </summary>
        public static bool UpdateID(string url, int urlID)
        {
            // get a configured DbCommand object
            System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
            // set the stored procedure name
            comm.CommandText = "UpdateUrlID";

            // create a new parameter
            System.Data.Common.DbParameter param = comm.CreateParameter();
            param.ParameterName = "@URL";
            param.Value = url;
            param.Size = 125;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            // create a new parameter
            param = comm.CreateParameter();
            param.ParameterName = "@ID";
            param.Value = urlID;
            // Sent as Int32 here, while @URLType elsewhere goes as Int16.
            param.DbType = DbType.Int32;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            int numRowsAffected = -1;

            try
            {
                numRowsAffected = BaseDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                // rethrow the exception for the calling code to handle
                throw ex;
            }

            // return "true" if at least one row was affected
            return (numRowsAffected != -1);
        }

        /// <summary>
        /// Returns the scalar result of URLExists parsed as an int; the meaning of each value is
        /// set by the procedure.
        /// </summary>
        public static int URLExists(string url)
        {
            // get a configured DbCommand object
            System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
            // set the stored procedure name
            comm.CommandText = "URLExists";

            // create a new parameter
            System.Data.Common.DbParameter param = comm.CreateParameter();
            param.ParameterName = "@URL";
            param.Value = url;
            param.Size = 125;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            int idExiste = -1;

            try
            {
                // int.Parse throws if the scalar text is not a whole number, so the procedure must
                // always return a numeric value for this call to succeed.
                idExiste = int.Parse(BaseDB.ExecuteScalar(comm));
            }
            catch (Exception ex)
            {
                // rethrow the exception for the calling code to handle
                throw ex;
            }

            // return the query's resultset
            return idExiste;
        }

        /// <summary>
        /// Checks the URL against rows other than the given ID, which lets an edit keep its own
        /// address without counting as a clash.
        /// </summary>
        public static int ExistsOtherURL(int ID, int urlType, string url)
        {
            // get a configured DbCommand object
            System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
            // set the stored procedure name
            comm.CommandText = "URLExistsOther";

            // create a new parameter
            System.Data.Common.DbParameter param = comm.CreateParameter();
            param.ParameterName = "@URL";
            param.Value = url;
            param.Size = 125;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@URLType";
            param.Value = urlType;
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@ID";
            param.Value = ID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            int idExiste = -1;

            try
            {
                // Same parsing rule as URLExists: non-numeric scalar text makes this throw.
                idExiste = int.Parse(BaseDB.ExecuteScalar(comm));
            }
            catch (Exception ex)
            {
                // rethrow the exception for the calling code to handle
                throw ex;
            }

            // return the query's resultset
            return idExiste;
        }

        public static bool UpdateURL(string newURL, int ID, int urlType)
        {
            // get a configured DbCommand object
            System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
            // set the stored procedure name
            comm.CommandText = "UpdateURL";

            // create a new parameter
            System.Data.Common.DbParameter param = comm.CreateParameter();
            param.ParameterName = "@NewURL";
            param.Value = newURL;
            param.Size = 125;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            // This Add has no comment line above it but belongs to the same pattern as the others.
            comm.Parameters.Add(param);

            // create a new parameter
            param = comm.CreateParameter();
            param.ParameterName = "@URLType";
            param.Value = urlType;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            // create a new parameter
            param = comm.CreateParameter();
            param.ParameterName = "@ID";
            param.Value = ID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            // add the parameter to the parameters collection
            comm.Parameters.Add(param);

            int numRowsAffected = -1;

            try
            {
                numRowsAffected = BaseDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                // rethrow the exception for the calling code to handle
                throw ex;
            }

            // return "true" if at least one row was affected
            return (numRowsAffected != -1);
        }
        #endregion
    }
}
