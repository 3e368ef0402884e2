/*
 * Wraps named database commands for reading and changing tax records, and evaluates tax formula
 * strings against prices. Each data method asks BaseDB for a new command, sets its CommandText to
 * a fixed name, adds typed input parameters, and runs it through ExecuteSelect, ExecuteNonQuery or
 * ExecuteScalar. No state is shared between calls, so the methods can be called in any order.
 * Three methods evaluate a formula with Evaluant.Calculator.Expression, binding the names ST, SH
 * and PP to a subtotal, a shipping price and a product price.
 */
using System;
using System.Web;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace GarlaRix
{
	/// <summary>
	/// Every member except the empty constructor is static, so callers use the class name without
	/// creating an instance.
	/// </summary>
	public class AdminTaxes
	{
		public AdminTaxes()
		{
		}

		public static DataTable GetTaxDestinations(int taxID)
		{
			// Each call builds its own command and parameter set, so commands are never reused
			// between calls.
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "GetTaxDestinations";

			// create a new parameter and add to collection
			DbParameter param = com.CreateParameter();
			// The parameter name must match the one the named database command expects, or the
			// call fails in BaseDB.
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);

			// execute the database query and return the result
			DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect(com);
			}
			catch (Exception e)
			{
				// The exception is passed straight on to the caller, so no failure is turned into
				// a null or empty result here.
				throw e;
			}

			// The table holds whatever rows and columns the named command selects for the given
			// tax ID; it can be empty.
			return result;
		} // GetTaxDestinations
		
		/// <summary>
		/// Same pattern as GetTaxDestinations, with only the command name changed.
		/// </summary>
		public static DataTable GetTax(int taxID)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "GetTax";
			
			// create a new parameter and add to collection
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			// execute the database query and return the result
			DataTable result;
			
			try
			{
				result = BaseDB.ExecuteSelect(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return result;
		} // GetTax
		
		/// <summary>
		/// Sends two integer inputs and reports success from the row count that BaseDB returns.
		/// </summary>
		public static bool AddTaxDestination(int taxID, int destinationID)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "AddTaxDestination";
			
			// create a new parameter and add it to collection
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@DestionationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			// execute the query and return the result
			int rowsAffected = -1;
			
			try
			{
				rowsAffected = BaseDB.ExecuteNonQuery(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			// Returns true for any count other than -1, including 0, so a statement that touched
			// no rows still reports true. Failures surface as exceptions, not as false.
			return (rowsAffected != -1);
		}
		
		/// <summary>
		/// Sends the formula text exactly as given; it is not parsed or checked here.
		/// </summary>
		public static bool UpdateTaxFormula(int taxID, int destinationID, string formula)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "UpdateTaxFormula";
			
			// create a new parameter and add it to collection
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@DestinationFormula";
			param.Value = formula;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			// execute the query and return the result
			int rowsAffected = -1;
			
			try
			{
				rowsAffected = BaseDB.ExecuteNonQuery(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return (rowsAffected != -1);
		}
		
		/// <summary>
		/// Returns the single value the command yields, read as an integer.
		/// </summary>
		public static int AddNewTax(string taxName)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "AddNewTax";
			
			// create a new parameter and add to collection
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxName";
			param.Value = taxName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			// execute the query and return the result
			int result = 0;
			
			try
			{
				// The scalar result is parsed as text, so a result of "42" gives 42, while text
				// that is not an integer throws a FormatException to the caller.
				result = int.Parse(BaseDB.ExecuteScalar(com));
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return result;
		}
		
		/// <summary>
		/// Sends five text or integer fields and two boolean flags in one update; every argument is
		/// always sent, so callers must pass current values for fields they are not changing.
		/// </summary>
		public static bool UpdateTaxDetails(int taxID, string taxName, string taxDetails,
			string taxCode, string taxReg, bool dependsOn, bool taxAvailable)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "UpdateTaxDetails";
			
			// create a new parameter and add it to the collection
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@TaxName";
			param.Value = taxName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@TaxDetails";
			param.Value = taxDetails;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@TaxCode";
			param.Value = taxCode;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@TaxReg";
			param.Value = taxReg;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@DependsOn";
			param.Value = dependsOn;
			param.DbType = DbType.Boolean;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			// Booleans are sent as DbType.Boolean, not as 0/1 integers.
			param.ParameterName = "@Taxavailable";
			param.Value = taxAvailable;
			param.DbType = DbType.Boolean;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			// execute the query and return the result
			int rowsAffected = -1;
			
			try
			{
				rowsAffected = BaseDB.ExecuteNonQuery(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return (rowsAffected != -1);
		}
		
		/// <summary>
		/// Uses the same two-integer shape as AddTaxDestination, and its result follows the same -1
		/// rule.
		/// </summary>
		public static bool DeleteDestionationTax(int taxID, int destinationID)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "DeleteDestionationTax";
			
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			// execute the query and return the result
			int rowsAffected = -1;
			
			try
			{
				rowsAffected = BaseDB.ExecuteNonQuery(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return (rowsAffected != -1);
		}
		
		/// <summary>
		/// Takes no parameters; the command alone decides which taxes count as available.
		/// </summary>
		public static DataTable GetAllAvailableTaxes()
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "GetAllAvailableTaxes";
			
			DataTable result;
			
			try
			{
				result = BaseDB.ExecuteSelect(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return result;
		}
		
		/// <summary>
		/// Looks up rows by tax and city together; an empty table means no match for that pair.
		/// </summary>
		public static DataTable GetTaxFormulasForCityID(int taxID, int cityID)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "GetTaxFormulasForCityID";

			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);

			param = com.CreateParameter();
			param.ParameterName = "@CityID";
			param.Value = cityID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);

			DataTable result;
			
			try
			{
				result = BaseDB.ExecuteSelect(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return result;
		}
		
		/// <summary>
		/// Same as the city lookup, keyed by state ID instead.
		/// </summary>
		public static DataTable GetTaxFormulasForStateID(int taxID, int stateID)
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "GetTaxFormulasForStateID";
			
			DbParameter param = com.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			param = com.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			com.Parameters.Add(param);
			
			DataTable result;
			
			try
			{
				result = BaseDB.ExecuteSelect(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return result;
		}

		/// <summary>
		/// Evaluates the formula with only the product price set, so only PP can affect the result.
		/// For example, formula "PP * 0.08" with a price of 50 gives 4.
		/// </summary>
		public static decimal GetProductTaxAddition(decimal productPrice, string taxFormula)
		{
			Evaluant.Calculator.Expression expression = new Evaluant.Calculator.Expression(taxFormula);
			// ST and SH are set to zero so a formula that mentions them still evaluates instead of
			// failing on an unknown name.
			expression.Parameters["ST"] = "0";
			expression.Parameters["SH"] = "0";
			expression.Parameters["PP"] = productPrice;
			// The evaluated value is turned into text and parsed back into a decimal under the
			// current culture.
			return decimal.Parse(expression.Evaluate().ToString());
		}

		/// <summary>
		/// Sets ST to the subtotal and SH to the shipping price while PP is zero. For example, "SH
		/// * 0.1" with shipping 20 gives 2.
		/// </summary>
		public static decimal GetShippingTaxAddition(decimal shippingPrice, decimal subTotal, string taxFormula)
		{
			Evaluant.Calculator.Expression expression = new Evaluant.Calculator.Expression(taxFormula);
			expression.Parameters["ST"] = subTotal;
			expression.Parameters["SH"] = shippingPrice;
			expression.Parameters["PP"] = "0";
			return decimal.Parse(expression.Evaluate().ToString());
		}

		/// <summary>
		/// Binds the same three values as GetShippingTaxAddition, so an identical formula yields an
		/// identical result here.
		/// </summary>
		public static decimal GetOveralTaxAddition(decimal shippingPrice, decimal subTotal, string taxFormula)
		{
			Evaluant.Calculator.Expression expression = new Evaluant.Calculator.Expression(taxFormula);
			expression.Parameters["ST"] = subTotal;
			expression.Parameters["SH"] = shippingPrice;
			expression.Parameters["PP"] = "0";
			return decimal.Parse(expression.Evaluate().ToString());
		}
		
		/// <summary>
		/// Takes no parameters and returns the rows chosen by the named command.
		/// </summary>
		public static DataTable GetOveralTaxes()
		{
			DbCommand com = BaseDB.CreateCommand();
			com.CommandText = "GetOveralTaxes";
			
			DataTable result;
			
			try
			{
				result = BaseDB.ExecuteSelect(com);
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return result;
		}
	}
}
