namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;

	public class AdminVariants
	{
		public AdminVariants()
		{
		}

		/// <summary>
		/// Inserts a variant and returns the new ID, which the stored procedure must return as its
		/// scalar result. A result that int.Parse cannot read raises FormatException instead of
		/// returning 0.
		/// </summary>
		public static int AddVariant(string variantName, string variantDetails, int variantType)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddNewVariant";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantName";
			dbParam.Value = variantName;
			// Declared length 30 characters, the same as the name in UpdateFIeld. Keep the two in
			// step if the column changes.
			dbParam.Size = 30;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantDescription";
			dbParam.Value = variantDetails;
			// Declared length 255 characters, the same as the description in UpdateFIeld.
			dbParam.Size = 255;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantType";
			dbParam.Value = variantType;
			// Declared as Int16 although the argument is an int. A variantType outside the Int16
			// range does not fit this declared type.
			dbParam.DbType = System.Data.DbType.Int16;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int lastInsertedID = 0;

			try
			{
				// The 0 set above is never returned on failure. Any exception, including a parse
				// failure, is rethrown.
				lastInsertedID = int.Parse(BaseDB.ExecuteScalar(commandWrapper));
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return lastInsertedID; 
		}

		/// <summary>
		/// Returns the rows of the GetVariant procedure for one variant. An unknown ID gives
		/// whatever the procedure yields, with no check here.
		/// </summary>
		public static DataTable GetVariant(int variantID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetVariant";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantID";
			dbParam.Value = variantID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			DataTable variantsTable;

			try
			{
				variantsTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return variantsTable;
		}


		/// <summary>
		/// Values of one variant for one product. The procedure defines the rows; this method only
		/// passes both IDs through.
		/// </summary>
		public static DataTable GetProductVariantValues(int productID, int variantID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetProductVariantValues";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@ProductID";
			dbParam.Value = productID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantID";
			dbParam.Value = variantID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);

			DataTable variantsTable;
			try
			{
				variantsTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return variantsTable;
		}

		/// <summary>
		/// Same parameters as GetProductVariantValues, but calls the procedure that lists source
		/// values.
		/// </summary>
		public static DataTable GetProductVariantSourceValues(int productID, int variantID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetProductVariantSourceValues";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@ProductID";
			dbParam.Value = productID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantID";
			dbParam.Value = variantID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);

			DataTable variantsTable;
			try
			{
				variantsTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return variantsTable;
		}


		/// <summary>
		/// Updates name and description of the variant identified by variantID. The three
		/// parameters are added by name, so their order here does not matter to the procedure.
		/// </summary>
		public static bool UpdateFIeld(int variantID, string variantName, string variantDetails)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "UpdateVariant";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantName";
			dbParam.Value = variantName;
			dbParam.Size = 30;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantDescription";
			dbParam.Value = variantDetails;
			dbParam.Size = 255;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantID";
			dbParam.Value = variantID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);

			int updated = -1;
			try{updated = BaseDB.ExecuteNonQuery(commandWrapper);}

			catch(Exception ex) 
			{
				throw ex;
			}			

			// True whenever ExecuteNonQuery returns anything but -1. A count of 0 rows still
			// counts as success, so a missing variantID is not reported as false.
			return updated != -1;
		}


		/// <summary>
		/// Adds one named value under an existing variant. The result follows the same -1 rule as
		/// UpdateFIeld.
		/// </summary>
		public static bool AddVariantValue(int variantID, string variantValueName)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddVariantValue";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantID";
			dbParam.Value = variantID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@VariantValueName";
			dbParam.Value = variantValueName;
			dbParam.Size = 255;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int updated = -1;

			try
			{
				updated = BaseDB.ExecuteNonQuery(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}		

			// A result of 0 affected rows also yields true.
			return updated != -1;
		}
	}
}
