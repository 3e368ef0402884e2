/*
 * Reads and writes a product's stock data: its stacks, the variant combinations linked to each
 * stack, and per-stack price, code, stock and hold counts. Each static method builds one BaseDB
 * command and adds typed input parameters. It then returns either the raw DataTable, a bool from
 * BaseDB.ExecuteNonQuery, or, in GetStackIDFromCombinations, the StackID read from the first
 * result row. Prices go out as DbType.Currency. The methods keep no state, so the order of calls,
 * such as deleting a product's stock before adding stacks again, is left to the caller.
 */
namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;
	/// <summary>
	/// Summary description for AdminStock.
	/// </summary>
	public class AdminStock
	{

		public AdminStock()
		{		
		}

		/// <summary>
		/// Returns the product's available variants exactly as the procedure returns them, with no
		/// filtering here.
		/// </summary>
		public static DataTable GetStockAvailableVariants(int productID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetStockAvailableVariants";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			DataTable resultTable;
			try
			{
				resultTable = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return resultTable;
		}

		/// <summary>
		/// Lists the stacks recorded for one product; the methods below take such a stack as
		/// stackID, paired with productID.
		/// </summary>
		public static DataTable GetProductStacks(int productID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetProductStacks";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			DataTable resultTable;
			try
			{
				resultTable = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return resultTable;
		}

		public static DataTable GetProductStackCombinations(int productID, int stackID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetProductStackCombinations";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@StackID";
			par.Value = stackID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			DataTable resultTable;
			try
			{
				resultTable = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return resultTable;
		}

		/// <summary>
		/// Takes only the product ID, so no stack filter is applied here.
		/// </summary>
		public static DataTable GetProductCombinations(int productID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetProductCombinations";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			DataTable resultTable;
			try
			{
				resultTable = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return resultTable;
		}

		/// <summary>
		/// Removes the product's stock with one procedure call. It returns true unless the result
		/// is -1, so a result of 0 still returns true.
		/// </summary>
		public static bool DeleteProductStock(int productID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "DeleteProductStock";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			int resultCode = -1;
			try
			{
				resultCode = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return (resultCode != -1);
		}

		public static bool AddStackID(int productID, int stackID, decimal price, string code)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddStackID";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@StackID";
			par.Value = stackID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@Price";
			par.Value = price;
			// The decimal price is sent typed as Currency, the same type UpdateStack uses.
			par.DbType = System.Data.DbType.Currency;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Code";
			par.Value = code;
			par.DbType = System.Data.DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			int resultCode = -1;
			try
			{
				resultCode = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return (resultCode != -1);
		}

		/// <summary>
		/// Runs the given string as a plain Text command rather than a named procedure and adds no
		/// parameters. What it changes depends entirely on the SQL the caller builds.
		/// </summary>
		public static bool UpdateSuplier(string sqlComm)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = sqlComm;
			comm.CommandType = CommandType.Text;
			
			//execute command and get the results into a table
			int resultCode = -1;
			try
			{
				resultCode = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return (resultCode != -1);
		}

		/// <summary>
		/// Sends price, code, stock and hold for an existing product and stack pair. All six values
		/// go out on every call, so a caller changing one of them still has to supply the others.
		/// </summary>
		public static bool UpdateStack(int productID, int stackID, decimal price, string code, int stock, int hold)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateStack";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@StackID";
			par.Value = stackID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@Price";
			par.Value = price;
			par.DbType = System.Data.DbType.Currency;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Code";
			par.Value = code;
			par.DbType = System.Data.DbType.String;
			// The code is declared here with size 50.
			par.Size = 50;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@Stock";
			par.Value = stock;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Hold";
			par.Value = hold;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			//execute command and get the results into a table
			int resultCode = -1;
			try
			{
				resultCode = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return (resultCode != -1);
		}
		
		/// <summary>
		/// Looks up which stack a variant combination belongs to. The combination string is sent
		/// unchanged, with no declared size.
		/// </summary>
		public static int GetStackIDFromCombinations(int productID, string combination)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetStackIDFromCombinations";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ProductID";
			par.Value = productID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@Combinations";
			par.Value = combination;
			par.DbType = System.Data.DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			DataTable resultTable;
			try
			{
				resultTable = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Only the first row's StackID is used: a first row with StackID 7 returns 7. An empty
			// result throws IndexOutOfRangeException at Rows[0], and a DBNull StackID becomes an
			// empty string, which int.Parse rejects with a FormatException.
			return int.Parse(resultTable.Rows[0]["StackID"].ToString());
		}


	}
}
