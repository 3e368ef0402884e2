using System;
using System.Data;
using System.Data.SqlClient;
using ASPMAssBase;

namespace GarlaRix
{

	/// <summary>
	/// Static helpers for customer profile fields and their selectable values.
	/// </summary>
	public class AdminUsersFields
	{

		public AdminUsersFields()
		{

		}

		#region UserFields

		/// <summary>
		/// Creates a field and returns the new ID parsed from the procedure's scalar result.
		/// </summary>
		public static int AddNewUserField(string fieldName, string fieldDetails, int fieldType, int fieldLocation, bool required)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "AddNewUserField";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@FieldName";
			param.Value = fieldName;
			// Names are sent with size 30 and descriptions with 255; change these with the stored
			// procedure's parameters.
			param.Size = 30;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@FieldDescription";
			param.Value = fieldDetails;
			param.Size = 255;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@FieldType";
			param.Value = fieldType;
			// Type and location go as Int16, so both must fit in that range.
			param.DbType = DbType.Int16;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@FieldLocation";
			param.Value = fieldLocation;
			param.DbType = DbType.Int16;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@FieldRequired";
			param.Value = required;
			param.DbType = DbType.Boolean;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int _FieldID = 0;

			try
			{
				// Throws if the scalar text is not an integer, so callers never receive the 0
				// default on that path.
				_FieldID =  int.Parse(BaseDB.ExecuteScalar(comm));
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the new field's ID
			return _FieldID;
		}

		/// <summary>
		/// Returns the rows for one field as a DataTable from ExecuteSelect.
		/// </summary>
		public static DataTable GetUserField(int fieldID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetUserField";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable userFieldsDetails = null;

			try
			{
				userFieldsDetails = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return userFieldsDetails;
		}

		/// <summary>
		/// Updates name, description and required flag; type and location are not passed, so they
		/// cannot be changed through this method.
		/// </summary>
		public static bool UpdateUserField(int fieldID, string fieldName, string fieldDetails, bool required)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "UpdateUserField";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@FieldName";
			param.Value = fieldName;
			param.Size = 30;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@FieldDescription";
			param.Value = fieldDetails;
			param.Size = 255;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@FieldRequired";
			param.Value = required;
			param.DbType = DbType.Boolean;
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

		/// <summary>
		/// Adds one choice to a field; the name is sent with size 255.
		/// </summary>
		public static bool AddUserFieldValue(int fieldID, string fieldValueName)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "AddUserFieldValue";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@FieldValueName";
			param.Value = fieldValueName;
			param.Size = 255;
			param.DbType = DbType.String;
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

		/// <summary>
		/// Lists the choices stored for a field.
		/// </summary>
		public static DataTable GetUserFieldValues(int fieldID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetUserFieldValues";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable userFieldValues = null;

			try
			{
				userFieldValues = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return userFieldValues;
		}

		/// <summary>
		/// Maps the field location code, passed as text, to a display label. Unknown codes,
		/// including null, fall to "Contact information", the same label as "0".
		/// </summary>
		public static string GetFieldTypeString(string ftype)
		{
			switch(ftype) 
			{
				case "0":
					return "Contact information";
				case "1":
					return "Billing address";
				case "2":
					return "Shipping address";
				case "3":
					return "Shipping and Billing address";
				default:
					return "Contact information";
			}
		}

		#endregion
	}
}
