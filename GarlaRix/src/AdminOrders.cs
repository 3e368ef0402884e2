using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using ASPMAssBase;

namespace GarlaRix
{
	/// <summary>Handles the admin orders manipulation.</summary>
	public class AdminOrders
	{
		/// <summary>The enums that describes the order state.</summary>
		public enum OrderState {Pending,Completed,WaitingForPayment,WaitingForPaymentApproval,Finalised,Unknown};

		/// <summary>The constructor of the AdminOrders class</summary>
		public AdminOrders()
		{

		}

		/// <summary>An database datatable of order states.</summary>
		/// <returns>The database datatable of order states.</returns>
		public static DataTable GetOrderStateTable()
		{
			// Both columns are created without a type, so they hold strings. The IDs are therefore
			// "0" to "4" as text, which matches the string cases in GetOrderStateName.
			DataTable dt = new DataTable();
			dt.Columns.Add(new DataColumn("ID"));
			dt.Columns.Add(new DataColumn("Name"));

			// Rows are added in ID order 0 to 4. Their display names must match GetOrderStateName
			// exactly, or a bound list and a looked-up name will show different text for the same
			// state.
			DataRow dr = dt.NewRow();
			dr[0] = "0";
			dr[1] = "Pending";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr[0] = "1";
			dr[1] = "Completed";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr[0] = "2";
			dr[1] = "Waiting for payment";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr[0] = "3";
			// ID 3 is Finalised here, not the approval state. Keep this in line with the mapping
			// in GetOrderStatateID.
			dr[1] = "Finalised";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr[0] = "4";
			dr[1] = "Payment needs approval";
			dt.Rows.Add(dr);

			return dt;
		}

		/// <summary>Gets the order state name.</summary>
		/// <param name="orderState">The ID of the status to return the name.</param>
		/// <returns>The status name.</returns>
		public static string GetOrderStateName(string orderState)
		{
			// The IDs here must stay in step with GetOrderStateTable and GetOrderStatateID. "3" is
			// Finalised and "4" is the approval state, which is not the order of the OrderState
			// enum.
			switch(orderState)
			{
				case "0":
					return "Pending";
				case "1":
					return "Completed";
				case "2":
					return "Waiting for payment";
				case "3":
					return "Finalised";
				case "4":
					return "Payment needs approval";
			}
			// Any string not listed, including null and "", falls through to "Unknown". The switch
			// compares exact text, so " 1" or "01" also give "Unknown".
			return "Unknown";
		}

		/// <summary>Gets the order state ID based on it's state.</summary>
		/// <param name="ordState">The order state enum element.</param>
		/// <returns>The proper status ID.</returns>
		public static int GetOrderStatateID(OrderState ordState)
		{
			// This maps the enum to the stored ID and does not use the enum's own numeric value.
			// WaitingForPaymentApproval is the fifth enum member but maps to 4, and Finalised is
			// the fourth but maps to 3. Casting the enum to int instead would swap those two
			// states.
			switch(ordState)
			{
				case OrderState.Pending:
					return 0;
				case OrderState.Completed:
					return 1;
				case OrderState.WaitingForPayment:
					return 2;
				case OrderState.WaitingForPaymentApproval:
					return 4;
				case OrderState.Finalised:
					return 3;			
				// OrderState.Unknown and any out-of-range cast value both come here and map to 0.
				// That makes them indistinguishable from Pending once stored.
				default:
					return 0;
			}
		}

		/// <summary>Adds a product to an order.</summary>
		/// <param name="productID">The product's ID to add to the order</param>
		/// <param name="stackID">The product's stack ID to add to the order.</param>
		/// <param name="orderID">The order reference to add the product.</param>
		/// <param name="quantity">The product's quantity to add to the order.</param>
		/// <param name="unitprice">The productUnit's price value.</param>
		/// <param name="discountedvalue">The discount value of the product</param>
		/// <returns>True if the product was added to the order or false otherwise.</returns>
		public static bool AddProductToOrder(Int32 productID,Int32 stackID,Int32 orderID,Int32 quantity,decimal unitprice,decimal discountedvalue)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "AddProductToOrder";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Quantity";
			parameter.Value = quantity;
			// Quantity is an Int32 argument but is sent as a 16-bit value. Callers must keep it
			// within the Int16 range, or the parameter conversion fails before the procedure runs.
			// AddStackIDToOrderID sends its quantity as Int32.
			parameter.DbType = DbType.Int16;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@UnitPrice";
			parameter.Value = unitprice;
			// Currency maps to the SQL money type, which keeps four decimal places. A unit price
			// with more precision than that is rounded by the provider. For example, 1.23456 is
			// stored as 1.2346.
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountedValue";
			parameter.Value = discountedvalue;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			// -1 is the starting value, and success is judged only against it. Any count returned
			// by ExecuteNonQuery other than -1 yields true, so an update that matched zero rows
			// still reports success.
			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				// The exception is rethrown unchanged in type, so a database failure reaches the
				// caller as an exception rather than as a false return. The same holds for every
				// method in this class.
				throw e;
			}
			// A true result means only that the call returned something other than -1. It does not
			// mean a row was inserted.
			return(i != -1);
		}

		/// <summary>Adds a product to an user's list.</summary>
		/// <param name="productID">The product to be added the user's list.</param>
		/// <param name="stackID">The stack ID of the product</param>
		/// <param name="quantity">The quantity.</param>
		/// <param name="userID">The user ID.</param>
		/// <returns>Always true.</returns>
		public static bool AddProductToUser(Int32 productID,Int32 stackID,Int32 quantity,Int32 userID)
		{
			// This method performs no database call and returns true for every input. Callers
			// cannot use its result to learn whether anything was stored.
			return true;
		}

		/// <summary>Adds a new order to the database and returns it's ID.</summary>
		/// <returns>The Database refference order's id or 0 of no value was generated.</returns>
		public static int AddNewOrderID()
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "AddNewOrderID";
	
			// The value stays 0 only if the call throws before assignment, and that exception is
			// rethrown anyway. So the returned ID comes from the parsed scalar or the method does
			// not return at all.
			Int32 i = 0;
			try
			{
				// Int32.Parse throws if the scalar text is not a whole number. A result such as
				// "12.0", or an empty string, raises an exception rather than returning 0.
				i = Int32.Parse(BaseDB.ExecuteScalar(dbCommand));
			}
			catch( Exception e)
			{
				throw e;
			}
			return i;
		}

		/// <summary>Adds a stack ID to a order ID's stack ids string.</summary>
		/// <param name="orderID">The order ID number.</param>
		/// <param name="productID"> The product ID number.</param>
		/// <param name="stackID">The stack ID of the product</param>
		public static bool AddStackIDToOrderID(Int32 orderID,Int32 productID, Int32 stackID,Int32 quantity,decimal discountedValue)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "AddStackIDToOrderID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Quantity";
			parameter.Value = quantity;
			// Unlike AddProductToOrder, this quantity is sent as a full Int32.
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountedValue";
			parameter.Value = discountedValue;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);

		}

		/// <summary>Updates the unit price of the stack in the order</summary>
		/// <param name="orderID">The order ID number.</param>
		/// <param name="productID"> The product ID number.</param>
		/// <param name="stackID">The stack ID of the product</param>
		/// <param name="unitPrice">The unit price number.</param>
		/// <returns>true if the unit price was updated, false otherwise.</returns>
		public static bool UpdateStackIDOrderPrice(Int32 orderID,Int32 productID, Int32 stackID,decimal unitPrice)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateStackIDOrderPrice";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@UnitPrice";
			parameter.Value = unitPrice;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Adds an optionvalueid to the stack's option string list.</summary>
		/// <param name="orderID">The order ID number.</param>
		/// <param name="productID"> The product ID number.</param>
		/// <param name="stackID">The stack ID of the product</param>
		/// <param name="optionID">The option ID number.</param>
		/// <param name="optionValueID">The option value ID number.</param>
		/// <returns>True if the option value id to product was added to stack, false otherwise.</returns>
		public static bool AddOptionValueIDToStackIDInOrder(Int32 orderID,Int32 productID, Int32 stackID,Int32 optionID,Int32 optionValueID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "AddOptionValueIDToStackIDInOrder";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OptionID";
			parameter.Value = optionID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OptionValueID";
			parameter.Value = optionValueID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);

		}

		/// <summary>Adds an optionvalue to the stack's option string list.</summary>
		/// <param name="orderID">The order ID number.</param>
		/// <param name="productID"> The product ID number.</param>
		/// <param name="stackID">The stack ID of the product</param>
		/// <param name="optionID">The option ID number.</param>
		/// <param name="optionValue">The option value.</param>
		/// <returns>True if the option value to product was added to stack, false otherwise.</returns>
		public static bool AddOptionValueToStackIDInOrder(Int32 orderID,Int32 productID, Int32 stackID,Int32 optionID, string optionValue)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "AddOptionValueToStackIDInOrder";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OptionID";
			parameter.Value = optionID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OptionValue";
			parameter.Value = optionValue;
			// DbType.String sends Unicode text. A null optionValue is passed to the provider as
			// is.
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);

		}

		/// <summary>Gets the product stack records within the options for a order.</summary>
		/// <param name="orderID">The order ID where to get the stack's options</param>
		/// <param name="productID">The product ID where to get the stack's options</param>
		/// <param name="stackID">The stack ID where to get the stack's options</param>
		/// <returns>A database table containing all the product stack's options.</returns>
		public static DataTable GetOrderStackOptions(Int32 orderID,Int32 productID, Int32 stackID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderStackOptions";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				// An order, product and stack with no options produce an empty table from the
				// select.
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Deletes a product from an order</summary>
		/// <param name="orderID">The order ID in where to delete the product</param>
		/// <param name="productID">The product's to delete.</param>
		/// <param name="stackID">The product's stack id to delete from the order.</param>
		/// <returns>True if the product(s) where deleted successfully from the product, false otherwise.</returns>
		public static bool DeleteProductFromOrder(Int32 orderID, Int32 productID, Int32 stackID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "DeleteProductFromOrder";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			// Deleting a stack that does not exist still returns true unless the count returned is
			// -1.
			return(i != -1);
		}

		/// <summary>Sets an User's ID to an order.</summary>
		/// <param name="orderID">The order ID</param>
		/// <param name="userID">The user ID</param>
		/// <returns>True if the User ID has been set to the order, false otherwise</returns>
		public static bool SetUserIDToOrderID(Int32 orderID,Int32 userID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "SetUserIDToOrderID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@UserID";
			parameter.Value = userID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Gets an order's general information.</summary>
		/// <param name="orderID">The order ID where to get the information.</param>
		public static DataRow GetOrderDetails(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderDetails";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataRow dbResult;
			try 
			{
				// Only the first row is returned, and any further rows are ignored. If no row
				// matches the order ID, Rows[0] throws IndexOutOfRangeException, which is rethrown
				// to the caller.
				dbResult = BaseDB.ExecuteSelect(dbCommand).Rows[0];
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Updates an order option information with a selectable value between two options.</summary>
		/// <param name="orderid">The order's id to update.</param>
		/// <param name="fieldID">The field (option) to update in the order.</param>
		/// <param name="fieldValueID">The selectable value of the option to store in the order.</param>
		public static bool UpdateOrderOptionFieldValueID(int orderid, Int32 fieldID, Int32 fieldValueID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderOptionFieldValueID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldID";
			parameter.Value = fieldID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldValueID";
			parameter.Value = fieldValueID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order option information.</summary>
		/// <param name="orderid">The order's id to update.</param>
		/// <param name="fieldID">The field (option) to update in the order.</param>
		/// <param name="fieldValue">The value of the option to store in the order.</param>
		public static bool UpdateOrderOptionFieldValue(int orderid, Int32 fieldID, string fieldValue)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderOptionFieldValue";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldID";
			parameter.Value = fieldID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldValue";
			parameter.Value = fieldValue;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order billing option information with a selectable value between two billing options.</summary>
		/// <param name="orderid">The order's id to update.</param>
		/// <param name="fieldID">The field (option) to update in the order.</param>
		/// <param name="fieldValueID">The selectable value of the option to store in the order.</param>
		public static bool UpdateOrderBillingFieldValueID(int orderid, Int32 fieldID, Int32 fieldValueID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderBillingFieldValueID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldID";
			parameter.Value = fieldID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldValueID";
			parameter.Value = fieldValueID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order billing option information.</summary>
		/// <param name="orderid">The order's id to update.</param>
		/// <param name="fieldID">The field (option) to update in the order.</param>
		/// <param name="fieldValue">The value of the option to store in the order.</param>
		public static bool UpdateOrderBillingFieldValue(int orderid, Int32 fieldID, string fieldValue)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderBillingFieldValue";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldID";
			parameter.Value = fieldID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldValue";
			parameter.Value = fieldValue;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order shipping option information with a selectable value between two shipping options.</summary>
		/// <param name="orderid">The order's id to update.</param>
		/// <param name="fieldID">The field (option) to update in the order.</param>
		/// <param name="fieldValueID">The selectable value of the option to store in the order.</param>
		public static bool UpdateOrderShippingFieldValueID(int orderid, Int32 fieldID, Int32 fieldValueID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderShippingFieldValueID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldID";
			parameter.Value = fieldID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldValueID";
			parameter.Value = fieldValueID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order shipping option information.</summary>
		/// <param name="orderid">The order's id to update.</param>
		/// <param name="fieldID">The field (option) to update in the order.</param>
		/// <param name="fieldValue">The value of the option to store in the order.</param>
		public static bool UpdateOrderShippingFieldValue(int orderid, Int32 fieldID, string fieldValue)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderShippingFieldValue";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldID";
			parameter.Value = fieldID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FieldValue";
			parameter.Value = fieldValue;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Gets the options info list of an order.</summary>
		/// <param name="orderID">The order id.</param>
		/// <returns>A database table of the list of options.</returns>
		public static DataTable GetOrderOptionsInfo(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderOptionsInfo";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the billing options info within an order.</summary>
		/// <param name="orderID">The order id to where to get the billing options.</param>
		/// <returns>A database table containing the billing options within an order.</returns>
		public static DataTable GetOrderBilling(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderBilling";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the options info within an order.</summary>
		/// <param name="orderID">The order id to where to get the options.</param>
		/// <returns>A database table containing the options within an order.</returns>
		public static DataTable GetOrderOptions(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderOptions";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the shipping options info within an order.</summary>
		/// <param name="orderID">The order id to where to get the shipping options.</param>
		/// <returns>A database table containing the shipping options within an order.</returns>
		public static DataTable GetOrderShipping(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderShipping";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the shipping options info within an order.</summary>
		/// <param name="orderID">The order id to where to get the shipping options.</param>
		/// <returns>A database table containing the shipping options within an order.</returns>
		public static DataTable GetOrderShippingOptions(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderShippingOptions";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the billing options info within an order.</summary>
		/// <param name="orderID">The order id to where to get the billing options.</param>
		/// <returns>A database table containing the billing options within an order.</returns>
		public static DataTable GetOrderBillingOptions(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderBillingOptions";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Updates an order contact information fields.</summary>
		/// <param name="orderid">The order id.</param>
		/// <param name="email">The email field.</param>
		/// <param name="fullName">The full name field.</param>
		/// <param name="phone">The phone number field.</param>
		public static bool UpdateOrderContactInformation(int orderid,string email, string fullName, string phone)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderContactInformation";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Email";
			parameter.Value = email;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FullName";
			parameter.Value = fullName;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Phone";
			parameter.Value = phone;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);

		}

		/// <summary>Updates the shippingInformation of an order.</summary>
		/// <param name="orderid">The order id.</param>
		/// <param name="address">The address information.</param>
		/// <param name="fullName">The full name.</param>
		/// <param name="countryID">The country ID.</param>
		/// <param name="stateID">The state ID.</param>
		/// <param name="cityID">The city ID.</param>
		/// <param name="otherCityName">The city name when it is not in the list.</param>
		/// <param name="zipCode">The zip code.</param>
		/// <returns>True if the shippingInformation of an order was updated successfully, false otherwise.</returns>
		public static bool UpdateOrderShippingInformation(int orderid, string address, string fullName, int countryID ,int stateID, int cityID,string otherCityName,string zipCode)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderShippingInformation";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Address";
			parameter.Value = address;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FullName";
			parameter.Value = fullName;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@CountryID";
			parameter.Value = countryID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StateID";
			parameter.Value = stateID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@CityID";
			parameter.Value = cityID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);
		
			parameter = dbCommand.CreateParameter();
			// The parameter name is @OtherCity, not @OtherCityName. The procedure's parameter must
			// carry this name, because parameters are bound by name.
			parameter.ParameterName = "@OtherCity";
			parameter.Value = otherCityName;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ZipCode";
			parameter.Value = zipCode;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);

		}

		/// <summary>Updates the billingInformation of an order.</summary>
		/// <param name="orderid">The order id.</param>
		/// <param name="address">The address information.</param>
		/// <param name="fullName">The full name.</param>
		/// <param name="countryID">The country ID.</param>
		/// <param name="stateID">The state ID.</param>
		/// <param name="cityID">The city ID.</param>
		/// <param name="otherCityName">The city name when it is not in the list.</param>
		/// <param name="zipCode">The zip code.</param>
		/// <returns>True if the billingInformation of an order was updated successfully, false otherwise.</returns>
		public static bool UpdateOrderBillingInformation(int orderid, string address, string fullName, int countryID ,int stateID, int cityID,string otherCityName,string zipCode)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderBillingInformation";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderid;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Address";
			parameter.Value = address;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FullName";
			parameter.Value = fullName;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@CountryID";
			parameter.Value = countryID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StateID";
			parameter.Value = stateID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);
			
			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@CityID";
			parameter.Value = cityID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);
		
			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OtherCity";
			parameter.Value = otherCityName;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ZipCode";
			parameter.Value = zipCode;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);

		}

		/// <summary>Sets the value of an order's same as billing indicator.</summary>
		/// <param name="orderID">The order's ID to be updated.</param>
		/// <param name="sameAsBilling">False if the shipping is not the same as for billing, true otherwise.</param>
		/// <returns>True if the value for same as billing of an order was updated successfully, false otherwise.</returns>
		public static bool SetOrderSameAsBilling(int orderID, bool sameAsBilling)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "SetOrderSameAsBilling";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@SameAsBilling";
			parameter.Value = sameAsBilling;
			// DbType.Boolean is sent to SQL Server as a bit value, 1 or 0.
			parameter.DbType = DbType.Boolean;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Gets the current's order shipping address.</summary>
		/// <param name="orderID">The order's id.</param>
		/// <returns>A datatable containing the shipping address information of a order.</returns>
		public static DataTable GetOrderShippingAddress(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderShippingAddress";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the current's order billing address.</summary>
		/// <param name="orderID">The order's.</param>
		/// <returns>A datatable containing a order's billing information.</returns>
		public static DataTable GetOrderBillingAddress(Int32 orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderBillingAddress";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Updates an order's shipping method ID value.</summary>
		/// <param name="orderID">The order's ID to be updated.</param>
		/// <param name="shippingID">The shipping method ID (0 if there is no shipping method.)</param>
		/// <returns>False if the update failed, true otherwise.</returns>
		public static bool UpdateOrderShippingID(int orderID, Int32 shippingID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderShippingID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingID";
			parameter.Value = shippingID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order's payment method ID value.</summary>
		/// <param name="orderID">The order's ID to be updated.</param>
		/// <param name="paymentID">The payment method ID (0 if there is no payment method.)</param>
		/// <returns>False if the update failed, true otherwise.</returns>
		public static bool UpdateOrderPaymentID(int orderID, Int32 paymentID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderPaymentID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@PaymentID";
			parameter.Value = paymentID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates the calculating values of a shopping cart order StackID item.</summary>
		/// <param name="orderID">The order ID to be updated.</param>
		/// <param name="stackID">The stack ID.</param>
		/// <param name="productID">The product ID.</param>
		/// <param name="priceWithTaxes">The price with tax produce * quantity.</param>
		/// <param name="finalPrice">The final price (orgPrice + all taxes - last value of all discounts)  * quantity</param>
		/// <param name="productTax">The value only for product tax. produce * quantity</param>
		/// <returns>True if values where updated, false otherwise.</returns>
		public static bool UpdateStackIDValues(int orderID,Int32 stackID,Int32 productID,decimal priceWithTaxes,decimal finalPrice,decimal productTax)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateStackIDValues";

			// Parameters are added product, stack, order, and this differs from the other methods.
			// The order does not matter because binding is by name.
			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductID";
			parameter.Value = productID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@StackID";
			parameter.Value = stackID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@PriceWithTaxes";
			parameter.Value = priceWithTaxes;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FinalPrice";
			parameter.Value = finalPrice;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ProductTax";
			parameter.Value = productTax;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);
			
			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates the calculating fields of an order  with the given information.</summary>
		/// <param name="orderID">The order ID to be changed with the given values</param>
		/// <param name="shippingMethodID">The shipping method ID.</param>
		/// <param name="baseTotal">The base total.</param>
		/// <param name="discountTotal">The discount total.</param>
		/// <param name="taxesTotal">The taxes total.</param>
		/// <param name="subTotal">The order's subtotal.</param>
		/// <param name="weight">The order's weight.</param>
		/// <param name="shippingPrice">The shipping's method price.</param>
		/// <param name="shippingTotal">The shipping's final total price.</param>
		/// <param name="overalTaxes">The shipping's taxes total.</param>
		/// <param name="finalPrice">The order's final price.</param>
		/// <param name="shippingDiscount">The shipping's discount total.</param>
		/// <param name="shippingTax">The shipping's tax value.</param>
		/// <returns>True if the order's values where updated, false otherwise.</returns>
		public static bool UpdateOrderFinalValues(int orderID,Int32 shippingMethodID,decimal baseTotal,decimal discountTotal,
			decimal taxesTotal,decimal subTotal,decimal weight,decimal shippingPrice,decimal shippingDiscount,decimal shippingTax,
			decimal shippingTotal,decimal overalTaxes,decimal finalPrice)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderFinalValues";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingID";
			parameter.Value = shippingMethodID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@BaseTotal";
			parameter.Value = baseTotal;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountTotal";
			parameter.Value = discountTotal;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@TaxesTotal";
			parameter.Value = taxesTotal;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@SubTotal";
			parameter.Value = subTotal;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@Weight";
			parameter.Value = weight;
			// Weight is the only amount sent as Decimal rather than Currency, so it is not held to
			// four decimal places by the parameter type.
			parameter.DbType = DbType.Decimal;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingPrice";
			parameter.Value = shippingPrice;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingDiscount";
			parameter.Value = shippingDiscount;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingTax";
			parameter.Value = shippingTax;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingTotal";
			parameter.Value = shippingTotal;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OveralTaxes";
			parameter.Value = overalTaxes;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FinalPrice";
			parameter.Value = finalPrice;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order's shipping method related values (and/or adds them to the order for the first time.)</summary>
		/// <param name="orderID">The order's ID to be updated.</param>
		/// <param name="shippingMethodID">The shipping method ID related to the order.</param>
		/// <param name="shippingPrice">The price of the shipping without any afecting product of the shipping (taxes, discounts, calculations such as rounding, and so.)</param>
		/// <param name="shippingDiscount">The discount this shipping method has.</param>
		/// <param name="shippingTax">The shipping method's tax value.</param>
		/// <param name="shippingTotal">The shipping methods total value (if any discounts or taxes are null or zero then the total value should be akin to the price.)</param>
		/// <returns>True if the update was successful, false otherwise.</returns>
		public static bool UpdateOrderShippingValues(int orderID, Int32 shippingMethodID, decimal shippingPrice, decimal shippingDiscount, 
			decimal shippingTax,decimal shippingTotal)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderShippingValues";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingID";
			parameter.Value = shippingMethodID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingPrice";
			parameter.Value = shippingPrice;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingDiscount";
			parameter.Value = shippingDiscount;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingTax";
			parameter.Value = shippingTax;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@ShippingTotal";
			parameter.Value = shippingTotal;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order's discount values to zero and deletes the deiscount id.</summary>
		/// <param name="orderID">The order's ID to be updated.</param>
		/// <returns>False if the discount could not be removed, true otherwise.</returns>
		public static bool UpdateOrderIDRemoveDiscount(int orderID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderIDRemoveDiscount";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates an order's discount ID attribute.</summary>
		/// <param name="orderID">The order's ID to be updated.</param>
		/// <param name="discountID">The discount ID (0 if there is no discount.)</param>
		/// <returns>False if the update failed, true otherwise.</returns>
		public static bool UpdateOrderIDDiscountID(int orderID, Int32 discountID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderIDDiscountID";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountID";
			parameter.Value = discountID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Updates the discount values (and/or ) of an order based on a discount ID.</summary>
		/// <param name="orderID">The order's id.</param>
		/// <param name="overalDiscount">The order's overall calculated discount to be used.</param>
		/// <param name="finalPrice">The order's final price without any discounts.</param>
		/// <param name="discountInfo">A string containing discount information.</param>
		/// <param name="discountDetails">A string containing the detail of the discounts applied.</param>
		/// <returns>False if there was any problem with the update, true otherwise.</returns>
		public static bool UpdateOrderIDDiscountValues(int orderID, decimal overalDiscount,decimal finalPrice,string discountInfo,string discountDetails)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "UpdateOrderIDDiscountValues";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OveralDiscount";
			parameter.Value = overalDiscount;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@FinalPrice";
			parameter.Value = finalPrice;
			parameter.DbType = DbType.Currency;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountInfo";
			parameter.Value = discountInfo;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountDetails";
			parameter.Value = discountDetails;
			parameter.DbType = DbType.String;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			Int32 i = -1;
			try
			{
				i = BaseDB.ExecuteNonQuery(dbCommand);
			}
			catch( Exception e)
			{
				throw e;
			}
			return(i != -1);
		}

		/// <summary>Gets the products affected by a category discount in an order.</summary>
		/// <param name="orderID">The order id where the category discount is applied.</param>
		/// <param name="discountID">The discount.</param>
		/// <returns>A datatable containing the products affected by the discount and the quantity of the stack discounted.</returns>
		public static DataTable GetOrderCategoryDiscountAffectedProducts(int orderID, Int32 discountID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderCategoryDiscountAffectedProducts";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountID";
			parameter.Value = discountID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

		/// <summary>Gets the products affected by a product exclusive discount in an order.</summary>
		/// <param name="orderID">The order id where the product discount is applied.</param>
		/// <param name="discountID">The discount.</param>
		/// <returns>A datatable containing the products affected by the discount and the quantity of the stack discounted.</returns>
		public static DataTable GetOrderProductDiscountAffectedProducts(int orderID, Int32 discountID)
		{
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetOrderProductDiscountAffectedProducts";

			DbParameter parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@OrderID";
			parameter.Value = orderID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			parameter = dbCommand.CreateParameter();
			parameter.ParameterName = "@DiscountID";
			parameter.Value = discountID;
			parameter.DbType = DbType.Int32;
			parameter.Direction = ParameterDirection.Input;
			dbCommand.Parameters.Add(parameter);

			DataTable dbResult;
			try 
			{
				dbResult = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception e)
			{
				throw e;
			}

			return dbResult;
		}

	}
}
