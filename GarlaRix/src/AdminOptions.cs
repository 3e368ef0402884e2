using System;
using System.Data;
using System.Data.SqlClient;
using ASPMAssBase;

namespace GarlaRix
{

	/// <summary>
	/// Static helpers for product options and their values.
	/// </summary>
	public class AdminOptions
	{

		public AdminOptions()
		{

		}

		#region Options

		/// <summary>
		/// Creates an option and returns its new ID parsed from the scalar result of AddNewOption.
		/// </summary>
		public static int AddOption(string optionName, string optionDetails, int optionType)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "AddNewOption";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@OptionName";
			param.Value = optionName;
			// Option name size 30 and description 255 follow the same limits as user fields.
			param.Size = 30;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@OptionDescription";
			param.Value = optionDetails;
			param.Size = 255;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@OptionType";
			param.Value = optionType;
			// optionType is sent as Int16, so it must fit in that range.
			param.DbType = DbType.Int16;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int _OptionID = 0;

			try
			{
				// int.Parse throws on non-numeric scalar text, so the 0 default is never returned
				// after a parse failure.
				_OptionID =  int.Parse(BaseDB.ExecuteScalar(comm));
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the new option's ID
			return _OptionID;
		}

		/// <summary>
		/// Returns one option's details.
		/// </summary>
		public static DataTable GetOption(int optionID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetOption";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@OptionID";
			param.Value = optionID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable optionDetails = null;

			try
			{
				optionDetails = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return optionDetails;
		}

		/// <summary>
		/// Updates an option's name and description through UpdateOption; the type cannot be
		/// changed here. The result is true unless the count is -1.
		/// </summary>
		public static bool UpdateFIeld(int optionID, string optionName, string optionDetails)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "UpdateOption";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@OptionName";
			param.Value = optionName;
			param.Size = 30;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@OptionDescription";
			param.Value = optionDetails;
			param.Size = 255;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@OptionID";
			param.Value = optionID;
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

		/// <summary>
		/// Adds a value to an option; the value name is sent with size 255.
		/// </summary>
		public static bool AddOptionValue(int optionID, string optionValueName)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "AddOptionValue";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@OptionID";
			param.Value = optionID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			// create a new parameter
			param = comm.CreateParameter();
			param.ParameterName = "@OptionValueName";
			param.Value = optionValueName;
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
		/// Returns the option values for one product and option from GetProductOptionValues.
		/// </summary>
		public static DataTable GetProductOptionValues(int productID, int optionID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetProductOptionValues";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ProductID";
			param.Value = productID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@OptionID";
			param.Value = optionID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable productOptionValues = null;

			try
			{
				productOptionValues =  BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return productOptionValues;
		}

		/// <summary>
		/// Same inputs as GetProductOptionValues but calls GetProductOptionSourceValues; the
		/// difference between the two results is defined by the procedures.
		/// </summary>
		public static DataTable GetProductOptionSourceValues(int productID, int optionID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetProductOptionSourceValues";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ProductID";
			param.Value = productID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@OptionID";
			param.Value = optionID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable productOptionValues = null;

			try
			{
				productOptionValues =  BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return productOptionValues;
		}

		#endregion
	}
}
