using System;
using System.Data.Common;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;

namespace ASPMassFrontend
{
	/// <summary>
	/// Reads and writes a user's account, contact, billing, shipping and option-field data, and the
	/// wish list. Each method builds one command and runs it once.
	/// </summary>
	public class Users
	{
		/// <summary>
		/// Returns the user's account rows as a table. The caller must check the row count, because
		/// an unknown id gives an empty table.
		/// </summary>
		public static DataTable GetUserData(int userID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserData";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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


		/// <summary>
		/// Switches a user's active flag. The command runs through the select path, so whatever
		/// rows the routine returns come back as a table.
		/// </summary>
		public static DataTable UpdateUserValidity(int userID, bool valid)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserValidity";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// The second parameter carries the flag as a boolean. The routine receives it under
			// the name @Active, not under the method's parameter name.
			param = dbCommand.CreateParameter();
			param.ParameterName = "@Active";
			param.Value = valid;
			param.DbType = DbType.Boolean;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);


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


		/// <summary>
		/// Returns the option-field values stored for the user, one table for all the user's
		/// options.
		/// </summary>
		public static DataTable GetUserOptions(int userID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserOptions";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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

		/// <summary>
		/// Returns the user's stored shipping address rows. The table is empty when none is saved.
		/// </summary>
		public static DataTable GetUserShipping(int userID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserShipping";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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

		/// <summary>
		/// Returns the user's shipping custom-field values, kept apart from the shipping address
		/// itself.
		/// </summary>
		public static DataTable GetUserShippingOptions(int userID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserShippingOptions";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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

		/// <summary>
		/// Returns the user's stored billing address rows. The table is empty when none is saved.
		/// </summary>
		public static DataTable GetUserBilling(int userID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserBilling";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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

		/// <summary>
		/// Returns the user's billing custom-field values, kept apart from the billing address
		/// itself.
		/// </summary>
		public static DataTable GetUserBillingOptions(int userID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserBillingOptions";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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

		/// <summary>
		/// Stores a user's choice for a list-type option field by value id. The text variant below
		/// stores free-typed values.
		/// </summary>
		public static bool UpdateUserOptionFieldValueID(int userid, int fieldID, int fieldValueID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserOptionFieldValueID";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldValueID";
			param.Value = fieldValueID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);


			// Starts at -1 so a missing count reads as failure. The result is true for any other
			// count, including zero rows changed.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Stores free text for a user's option field. A null fieldValue is passed through as is.
		/// </summary>
		public static bool UpdateUserOptionFieldValue(int userid, int fieldID, string fieldValue)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserOptionFieldValue";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldValue";
			param.Value = fieldValue;
			// Add the DbType
			param.DbType = DbType.String;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);


			// A zero count still returns true. Only -1 from the call counts as failure, and errors
			// propagate as exceptions.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Stores a billing option field as a value id from a predefined list.
		/// </summary>
		public static bool UpdateUserBillingFieldValueID(int userid, int fieldID, int fieldValueID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserBillingFieldValueID";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldValueID";
			param.Value = fieldValueID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
			
			// Success means only that the returned count is not -1, so a user or field that
			// matches nothing still reports true.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Stores a billing option field as free text.
		/// </summary>
		public static bool UpdateUserBillingFieldValue(int userid, int fieldID, string fieldValue)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserBillingFieldValue";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldValue";
			param.Value = fieldValue;
			// Add the DbType
			param.DbType = DbType.String;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);


			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}


		/// <summary>
		/// Stores a shipping option field as a value id from a predefined list.
		/// </summary>
		public static bool UpdateUserShippingFieldValueID(int userid, int fieldID, int fieldValueID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserShippingFieldValueID";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldValueID";
			param.Value = fieldValueID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);


			// Same rule as the other updates: true unless the returned count is -1.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Stores a shipping option field as free text.
		/// </summary>
		public static bool UpdateUserShippingFieldValue(int userid, int fieldID, string fieldValue)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateUserShippingFieldValue";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);

			// Create a new input parameter
			param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldValue";
			param.Value = fieldValue;
			// Add the DbType
			param.DbType = DbType.String;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);


			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Lists the selectable values of one field, keyed by field id rather than by user.
		/// </summary>
		public static DataTable GetUserFieldValues(int fieldID)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetUserFieldValues";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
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



		/// <summary>
		/// Updates name, phone and active flag in one call. All four values are always sent, so
		/// callers must pass the current values for fields they do not mean to change.
		/// </summary>
		public static bool UpdateContactInformation(int userid, string fullName, string phone, bool active)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "Front_Users_UpdateContactInformation";
			
			DbParameter param = dbCommand.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@Phone";
			param.Value = phone;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@Active";
			param.Value = active;
			param.DbType = DbType.Boolean;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);


			// True unless the returned count is -1. A zero-row update still reports success.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Records whether shipping should mirror billing. This only stores the flag and copies no
		/// address data here.
		/// </summary>
		public static bool SetSameAsBilling(int userid, bool sameAsBilling)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "SetSameAsBilling";

			DbParameter param = dbCommand.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@SameAsBilling";
			param.Value = sameAsBilling;
			param.DbType = DbType.Boolean;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);


			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Replaces the whole shipping address. cityID and otherCityName are both sent and the
		/// routine decides which applies. Every field is sent, so partial updates need the current
		/// values filled in.
		/// </summary>
		public static bool UpdateShippingInformation(int userid, string address, string fullName, int countryID,
			int stateID, int cityID, string otherCityName, string zipCode)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateShippingInformation";

			DbParameter param = dbCommand.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@Address";
			param.Value = address;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@CountryID";
			param.Value = countryID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@CityID";
			param.Value = cityID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@OtherCity";
			param.Value = otherCityName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@ZipCode";
			param.Value = zipCode;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);


			// True unless the returned count is -1.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Same parameter set and order as the shipping update, but written to billing.
		/// </summary>
		public static bool UpdateBillingInformation(int userid, string address, string fullName, int countryID,
			int stateID, int cityID, string otherCityName, string zipCode)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateBillingInformation";

			DbParameter param = dbCommand.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@Address";
			param.Value = address;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@CountryID";
			param.Value = countryID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@CityID";
			param.Value = cityID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@OtherCity";
			param.Value = otherCityName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@ZipCode";
			param.Value = zipCode;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);


			// True unless the returned count is -1.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Returns the wish-list size, never negative. Zero is returned for no rows, a null or
		/// non-numeric Total, or a negative value.
		/// </summary>
		public static int CountProductsInWishList(int userid)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "CountProductsInWishList";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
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

			// TryParse leaves count at 0 when Total is DBNull (empty string) or not an integer, so
			// bad data reads as an empty list.
			if (dbTable.Rows.Count > 0)
			{
				int count = 0;
				int.TryParse(dbTable.Rows[0]["Total"].ToString(), out count);
				if (count > 0)
				{
					return count;
				}
			}
			return 0;
		}


		/// <summary>
		/// Returns one page of wish-list products. For example, offset 20 with limit 10 asks for
		/// the third page of ten; how paging is applied is up to the routine.
		/// </summary>
		public static DataTable GetProductsInWishList(int userid, int offset, int limit)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetProductsInWishList";

			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@UserID";
			param.Value = userid;
			// Add the DbType
			param.DbType = DbType.Int32;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);


			param = dbCommand.CreateParameter();
			param.ParameterName = "@Offset";
			param.Value = offset;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);

			param = dbCommand.CreateParameter();
			param.ParameterName = "@Limit";
			param.Value = limit;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(param);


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
