/*
 * Static data-access helpers for shopping-cart orders. Each method gets a new DbCommand from
 * BaseDB.CreateCommand, names a database routine in CommandText, attaches typed input parameters
 * and runs the command through BaseDB.ExecuteSelect, ExecuteScalar or ExecuteNonQuery. Read
 * methods return either the routine's whole DataTable or a single DataRow. Write methods turn the
 * executor's integer into a bool that is false only for -1. The class holds no fields, so nothing
 * is shared between calls, and ids are passed through unchecked. Two pure mappings at the top
 * translate order states between the OrderState enum, numeric ids and display names.
 */
using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace ASPMassFrontend 
{
	/// <summary>
	/// Summary description for Orders.
	/// </summary>
	public class Orders
	{
		#region Enums

		/// <summary>
		/// Order states with explicit underlying values 0 to 7. GetOrderStatateID gives its own id
		/// to only five of them: Pending, Completed, WaitingForPayment, WaitingForPaymentApproval
		/// and Finalised. For the last two of those five, the id it returns differs from the
		/// member's underlying value. Unknown, FailedCheckout and Processing all fall to that
		/// method's default.
		/// </summary>
		public enum OrderState
		{
			Pending 					= 0,
			Completed					= 1,
			WaitingForPayment			= 2,
			/// <summary>
			/// Underlying value 3. GetOrderStatateID maps this member to 4, and GetOrderStateName
			/// renders "4" as "Payment needs approval", so the two methods agree with each other
			/// for this state but not with this number.
			/// </summary>
			WaitingForPaymentApproval	= 3,
			/// <summary>
			/// Underlying value 4. GetOrderStatateID maps this member to 3, which GetOrderStateName
			/// renders as "Finalised". (int)OrderState.Finalised is 4, and GetOrderStateName("4")
			/// returns "Payment needs approval", so a cast and the mapping method give different
			/// results here.
			/// </summary>
			Finalised					= 4,
			/// <summary>
			/// GetOrderStatateID has no case for this member, so it returns 0, the same id as
			/// Pending. The same holds for FailedCheckout and Processing below.
			/// </summary>
			Unknown						= 5,
			FailedCheckout				= 6,
			Processing					= 7
		}
		#endregion

		/// <summary>
		/// Returns the OrderStatusName given the order state as string.
		/// </summary>
		/// <param name="orderState"></param>
		/// <returns></returns>
		public static string GetOrderStateName(string orderState)
		{
			// Matches the text of a numeric state id exactly, character for character. "0" to "4"
			// get names; anything else falls to "Unknown", including "5" to "7", padded forms such
			// as " 1" or "01", an empty string, and null (a string switch sends null to default).
			// Example: GetOrderStateName("2") returns "Waiting for payment".
			switch (orderState)
			{
				case "0":
					return("Pending");
				case "1":
					return("Completed");
				case "2":
					return("Waiting for payment");
				// "3" maps to "Finalised" because that is the id GetOrderStatateID returns for
				// OrderState.Finalised. This keeps that round trip consistent even though the enum
				// member's own value is 4.
				case "3":
					return("Finalised");
				// "4" pairs with OrderState.WaitingForPaymentApproval through GetOrderStatateID,
				// whose return value for that member is 4. The wording here differs from the enum
				// name.
				case "4":
					return("Payment needs approval");
				default:
					return("Unknown");
			}
		}

		/// <summary>
		/// Obtains the order status ID given the name of the OrderState
		/// </summary>
		/// <param name="ordState"></param>
		/// <returns></returns>
		public static int GetOrderStatateID(OrderState ordState)
		{
			// Turns an enum member into the numeric id that GetOrderStateName reads back. Example:
			// Finalised gives 3, and GetOrderStateName("3") gives "Finalised". Because the last
			// two cases swap the enum's own numbers, this method and a plain cast are not
			// interchangeable for those states.
			switch (ordState)
			{
				case(OrderState.Pending):
					return 0;
				case(OrderState.Completed):
					return 1;
				case(OrderState.WaitingForPayment):
					return 2;
				case(OrderState.WaitingForPaymentApproval):
					return 4;
				case(OrderState.Finalised):
					return 3;
				// Unknown, FailedCheckout, Processing and any out-of-range value such as
				// (OrderState)99 all return 0. A caller cannot tell these apart from Pending by
				// the returned id alone.
				default:
					return 0;
			}
		}
	
		/// <summary>
		/// Gets an order status name given its status id.
		/// </summary>
		/// <param name="orderStatusID"></param>
		/// <returns></returns>
		public static DataRow GetOrderStatusName(int orderStatusID)
		{
			// Fetches one status row by id. A new command is built for every call; nothing from an
			// earlier call is reused.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderStatusName";
			// This method sets CommandType to StoredProcedure explicitly, so the provider treats
			// CommandText as a procedure name. GetLastProductInOrder does the same; the other
			// methods leave the CommandType that BaseDB.CreateCommand gives them.
			cmd.CommandType 	= CommandType.StoredProcedure;
	
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderStatusID";
			Param.Value			= orderStatusID;
			// The int argument is declared to the provider as DbType.Int16. UpdateOrderOrderState
			// uses the same width for @OrderState.
			Param.DbType		= DbType.Int16;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			DataTable ret;
			try
			{
				// An exception raised by BaseDB is caught and thrown again as the same object, so
				// it reaches the caller. Nothing is logged or turned into a return value.
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			// Only the first row is returned, and an empty table yields null rather than an
			// exception, so callers must check for null. GetOrderDetails instead indexes Rows[0]
			// directly and throws when there is no row.
			if (ret.Rows.Count > 0)
			{
				return (ret.Rows[0]);
			}else
				return null;
		}

		/// <summary>
		/// Gets an OrderID if it exists or generates a new one.
		/// </summary>
		/// <param name="userID"></param>
		/// <returns></returns>
		public static int GetOrSetOrderID(int userID)
		{
			// Runs the routine named Front_Orders_AddNewOrderID for a user and turns its single
			// scalar result into an int. The user id is the only input, so whether an existing
			// order id is returned or a new one is made is decided by the routine.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "Front_Orders_AddNewOrderID";
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@UserID";
			Param.Value			= userID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			// Starts at 0, but the try either assigns a parsed value or throws. A result of 0 can
			// therefore only come from the routine returning the text "0", never from a failed
			// call.
			int ret = 0;
			try
			{
				// Int32.Parse takes a string, so BaseDB.ExecuteScalar's result is read as text and
				// must be the plain decimal form of an int. Example: "1042" gives 1042. Null
				// raises ArgumentNullException, "" or "12.0" raise FormatException, and
				// "3000000000" raises OverflowException; each propagates through the rethrow.
				ret = Int32.Parse(BaseDB.ExecuteScalar(cmd));
			}catch(Exception ex)
			{
				throw ex;
			}
			return ret;
		}


		/// <summary>
		/// Adds a the stackID to the given orderID & productID
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="productID"></param>
		/// <param name="stackID"></param>
		/// <param name="quantity"></param>
		/// <param name="discountedValue"></param>
		/// <returns></returns>
		public static bool AddStackIDToOrderID(int orderID, int productID, int stackID, int quantity, decimal discountedValue)
		{
			// Sends five inputs in one call. Three ints name the order, the product and the stack,
			// followed by the quantity and a discounted value. Nothing is computed here; the
			// values are stored as passed.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "AddStackIDToOrderID";

			// One DbParameter variable is reused for all five inputs. Each CreateParameter call
			// makes a new object, and the previous one is already in cmd.Parameters, so no two
			// entries share an instance. Every method below follows this pattern.
			DbParameter Param 	= cmd.CreateParameter();
			
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@Quantity";
			Param.Value			= quantity;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@DiscountedValue";
			Param.Value			= discountedValue;
			// Declared as DbType.Currency, as is every decimal parameter in this class except
			// @Weight in UpdateOrderFinalValues, which uses DbType.Decimal.
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			// -1 is both the starting value and the only value treated as failure. The assignment
			// inside the try always replaces it or the method throws, so the starting value never
			// decides the result.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			// True unless BaseDB.ExecuteNonQuery returned exactly -1. Examples: 1 gives true, 0
			// gives true even if no row was touched, and -1 gives false. Failures that raise an
			// exception never reach this line, so false and an exception are two separate outcomes
			// for the caller.
			return (ret != -1);
		}

		/// <summary>
		/// For the given order, product and its stack, sets the unit price that the client should cancel for the 1+ units of the same product.
		/// </summary>
		/// <param name="orderID">The order to modify.</param>
		/// <param name="productID">The product on which to apply this changes to.</param>
		/// <param name="stackID">The actual combination to which to set this unit price as.</param>
		/// <param name="unitPrice">The new unit price that the client should cancel for the 1+ units of the same product</param>
		/// <returns></returns>
		public static bool UpdateStackIDOrderPrice(int orderID, int productID, int stackID, decimal unitPrice)
		{
			// Same three identifying ids as AddStackIDToOrderID, but without quantity or discount.
			// @UnitPrice carries the per-unit amount to store for that order, product and stack.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateStackIDOrderPrice";
			
			DbParameter Param 	= cmd.CreateParameter();
			
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			
			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@UnitPrice";
			// The unit price is sent as passed; no rounding, sign check or comparison with the
			// current price happens here.
			Param.Value			= unitPrice;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			// Same success rule as the other writers: anything but -1 is true, so a call that
			// matches no row can still report true.
			return (ret != -1);
		}

		/// <summary>
		/// Adds an OptionID the the given order, product and stackID.
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="productID"></param>
		/// <param name="stackID"></param>
		/// <param name="optionID"></param>
		/// <param name="optionValueID"></param>
		/// <returns></returns>
		public static bool AddOptionValueIDToStackIDInOrder(int orderID, int productID, int stackID,
			int optionID, int optionValueID)
		{
			// Attaches a selected option value to one product stack in an order, identifying the
			// value by id. AddOptionValueToStackIDInOrder sends free text under @OptionValue
			// instead.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "AddOptionValueIDToStackIDInOrder";

			DbParameter Param 	= cmd.CreateParameter();
			
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			// Both the option id and the id of its chosen value are sent as separate Int32 inputs,
			// after the three ids that locate the stack.
			Param.ParameterName	= "@OptionID";
			Param.Value			= optionID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@OptionValueID";
			Param.Value			= optionValueID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Adds an OptionValue to the given orderID, productID and stackID
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="productID"></param>
		/// <param name="stackID"></param>
		/// <param name="optionValue"></param>
		/// <returns></returns>
		public static bool AddOptionValueToStackIDInOrder(int orderID, int productID, int stackID,
			int optionID, string optionValue)
		{
			// Text counterpart of the method above. The first four inputs match it exactly, and
			// the fifth is a string sent as @OptionValue instead of an Int32 @OptionValueID.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "AddOptionValueToStackIDInOrder";

			DbParameter Param 	= cmd.CreateParameter();
			
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@OptionID";
			Param.Value			= optionID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@OptionValue";
			// The string is assigned to Value as given. There is no trimming, length check or null
			// check here, so an empty string goes out as an empty string.
			Param.Value			= optionValue;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Deletes the given stackID, productID in the orderID.
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="productID"></param>
		/// <param name="stackID"></param>
		/// <returns></returns>
		public static bool DeleteProductFromOrder(int orderID, int productID, int stackID)
		{
			// Sends the three ids together to the delete routine; which rows are removed is
			// decided there.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "DeleteProductFromOrder";

			DbParameter Param 	= cmd.CreateParameter();
			
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			// If the routine affects no rows, any count other than -1 still makes this method
			// return true. A true result therefore does not prove that anything was deleted.
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret != -1);
		}

		/// <summary>
		/// Gets the full orderInfo (Shipping, billing, address, options, etc) for the given OrderID
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderOptionsInfo(int orderID)
		{
			// Returns the routine's table for one order as is, with no filtering or row check.
			// Callers must handle an empty table themselves, unlike the DataRow readers, which
			// check or index rows.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderOptionsInfo";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			DataTable ret;
			try
			{
				// Any exception from BaseDB propagates to the caller through the rethrow below.
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Gets the order billing table given the order id
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderBilling(int orderID)
		{
			// Returns the billing table for one order, unchanged. GetOrderBillingOptions and
			// GetOrderBillingAddress call other routines for the same order id.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderBilling";
			
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			
			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Returns all the Order options for the given OrderID
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderOptions(int orderID)
		{
			// Returns every option row the routine yields for the order, unchanged and unfiltered.
			// For the options of a single product stack, GetOrderStackOptions takes the product
			// and stack ids as well.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderOptions";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Obtains the Order shipping table given the order id
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderShipping(int orderID)
		{
			// Shipping counterpart of GetOrderBilling, built the same way: one Int32 order id in,
			// the routine's table out.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderShipping";
			
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			
			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Returns all the Order shipping options of the given OrderID
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderShippingOptions(int orderID)
		{
			// Returns the shipping options table for the order as is. Its billing counterpart is
			// GetOrderBillingOptions.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderShippingOptions";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Retuns all the Order options of the Order with the given OrderID in Billing Mode
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderBillingOptions(int orderID)
		{
			// Billing counterpart of GetOrderShippingOptions; only the routine name differs
			// between the two.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderBillingOptions";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Updates the given Order Contact information fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="email"></param>
		/// <param name="fullName"></param>
		/// <param name="phone"></param>
		/// <returns></returns>
		public static bool UpdateOrderContactInformation(int orderid, string email, string fullName,
														string phone)
		{
			// Sends three contact strings together with the order id in one call. This class has
			// no way to update only one of them, so each call supplies all three values.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderContactInformation";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@Email";
			// Strings are passed unvalidated; format rules for email or phone, if any, are not
			// enforced by this method.
			Param.Value			= email;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FullName";
			Param.Value			= fullName;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@Phone";
			Param.Value			= phone;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the given Order Shipping information fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="address"></param>
		/// <param name="fullName"></param>
		/// <param name="countryID"></param>
		/// <param name="stateID"></param>
		/// <param name="cityID"></param>
		/// <param name="otherCityName"></param>
		/// <param name="zipCode"></param>
		/// <returns></returns>
		public static bool UpdateOrderShippingInformation(int orderid, string address, string fullName,
												int countryID, int stateID, int cityID, string otherCityName,
												string zipCode)
		{
			// Sends the full shipping address block: address, name, other-city and zip code as
			// strings, and country, state and city as Int32 ids.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderShippingInformation";
			
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@Address";
			Param.Value			= address;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FullName";
			Param.Value			= fullName;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@CountryID";
			Param.Value			= countryID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@StateID";
			Param.Value			= stateID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@CityID";
			// cityID and otherCityName are both always sent. The method does not choose between
			// them, so the routine receives whatever pair the caller supplies.
			Param.Value			= cityID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			// The argument otherCityName is sent under the name @OtherCity. When editing, keep the
			// parameter name and the argument name as they stand, even though they differ.
			Param.ParameterName	= "@OtherCity";
			Param.Value			= otherCityName;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ZipCode";
			Param.Value			= zipCode;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the given Order Billing information fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="address"></param>
		/// <param name="fullName"></param>
		/// <param name="countryID"></param>
		/// <param name="stateID"></param>
		/// <param name="cityID"></param>
		/// <param name="otherCityName"></param>
		/// <param name="zipCode"></param>
		/// <returns></returns>
		public static bool UpdateOrderBillingInformation(int orderid, string address, string fullName,
			int countryID, int stateID, int cityID, string otherCityName,
			string zipCode)
		{
			// Takes the same eight inputs, under the same parameter names, as
			// UpdateOrderShippingInformation; only the routine name differs. A field added to one
			// of these methods has no effect on the other unless it is added there too.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderBillingInformation";
			
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@Address";
			Param.Value			= address;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FullName";
			Param.Value			= fullName;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@CountryID";
			Param.Value			= countryID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@StateID";
			Param.Value			= stateID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@CityID";
			Param.Value			= cityID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@OtherCity";
			// As in the shipping variant, otherCityName travels as @OtherCity.
			Param.Value			= otherCityName;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ZipCode";
			Param.Value			= zipCode;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the SameAsBilling field in the Order entity
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="sameAsBilling"></param>
		/// <returns></returns>
		public static bool SetOrderSameAsBilling(int orderID, bool sameAsBilling)
		{
			// Writes one flag on the order. Nothing here copies billing fields into shipping
			// fields; only the bool is stored.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "SetOrderSameAsBilling";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@SameAsBilling";
			// The bool goes out as DbType.Boolean, with true and false passed directly.
			Param.Value			= sameAsBilling;
			Param.DbType		= DbType.Boolean;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Returns the Order shipping address for an order given its orderID
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderShippingAddress(int orderID)
		{
			// Returns the shipping address table for the order without checking how many rows it
			// has.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderShippingAddress";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		/// <summary>
		/// Returns the Order billing address given its orderID
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataTable GetOrderBillingAddress(int orderID)
		{
			// Billing counterpart of GetOrderShippingAddress, with the same single Int32 input and
			// the same return handling.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderBillingAddress";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		/// <summary>
		/// Updates the ShippingID of the given Order entity.
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="shippingID"></param>
		/// <returns></returns>
		public static bool UpdateOrderShippingID(int orderID, int shippingID)
		{
			// Sends only the shipping id. UpdateOrderFinalValues and UpdateOrderShippingValues
			// also send a @ShippingID, alongside the shipping money values.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderShippingID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingID";
			Param.Value			= shippingID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the paymentID of the given Order entity.
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="paymentID"></param>
		/// <returns></returns>
		public static bool UpdateOrderPaymentID(int orderID, int paymentID)
		{
			// Sends the order id and a payment id, both Int32, to the routine. The payment id is
			// passed through unchecked.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderPaymentID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@PaymentID";
			Param.Value			= paymentID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the Order's option FieldValueID.
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="fieldID"></param>
		/// <param name="fieldValueID"></param>
		/// <returns></returns>
		public static bool UpdateOrderOptionFieldValueID(int orderid, int fieldID, int fieldValueID)
		{
			// Id form of an order field update, with the text form in UpdateOrderOptionFieldValue.
			// Billing and shipping fields have the same id/text pair, giving six methods that
			// differ only in the routine name and the type of the third parameter.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderOptionFieldValueID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldID";
			Param.Value			= fieldID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldValueID";
			// The selected value is identified by id here. Free-text values go through the string
			// overloads, which send @FieldValue instead.
			Param.Value			= fieldValueID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the Order's option FieldValue.
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="fieldID"></param>
		/// <param name="fieldValue"></param>
		/// <returns></returns>
		public static bool UpdateOrderOptionFieldValue(int orderid, int fieldID, string fieldValue)
		{
			// Text form of the method above. @FieldValue is a DbType.String, passed exactly as
			// received.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderOptionFieldValue";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldID";
			Param.Value			= fieldID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldValue";
			Param.Value			= fieldValue;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the Order's Billing information fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="fieldID"></param>
		/// <param name="fieldValueID"></param>
		/// <returns></returns>
		public static bool UpdateOrderBillingFieldValueID(int orderid, int fieldID, int fieldValueID)
		{
			// Billing variant of the id-based field update. The parameter names are identical to
			// UpdateOrderOptionFieldValueID; only the routine name differs.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderBillingFieldValueID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldID";
			Param.Value			= fieldID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldValueID";
			Param.Value			= fieldValueID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the Order's Billing Information Fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="fieldID"></param>
		/// <param name="fieldValue"></param>
		/// <returns></returns>
		public static bool UpdateOrderBillingFieldValue(int orderid, int fieldID, string fieldValue)
		{
			// Billing variant of the text-based field update, sending @FieldValue as a string.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderBillingFieldValue";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldID";
			Param.Value			= fieldID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldValue";
			Param.Value			= fieldValue;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the Order's shipping information fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="fieldID"></param>
		/// <param name="fieldValueID"></param>
		/// <returns></returns>
		public static bool UpdateOrderShippingFieldValueID(int orderid, int fieldID, int fieldValueID)
		{
			// Shipping variant of the id-based field update. Like its billing and option siblings,
			// it passes @FieldValueID as an Int32.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderShippingFieldValueID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldID";
			Param.Value			= fieldID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldValueID";
			Param.Value			= fieldValueID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the Order Shipping information fields
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="fieldID"></param>
		/// <param name="fieldValue"></param>
		/// <returns></returns>
		public static bool UpdateOrderShippingFieldValue(int orderid, int fieldID, string fieldValue)
		{
			// Shipping variant of the text-based field update. It is the last of the six
			// field-update methods, which all share this parameter layout.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderShippingFieldValue";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldID";
			Param.Value			= fieldID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FieldValue";
			Param.Value			= fieldValue;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Updates the status of an order in the business logic datastore.
		/// </summary>
		/// <param name="orderid"></param>
		/// <param name="steteID"></param>
		/// <returns></returns>
		public static bool UpdateOrderOrderState(int orderid, int steteID)
		{
			// Stores a numeric state id for the order under @OrderState. The number is not checked
			// against OrderState or GetOrderStatateID here.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderOrderState";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderid;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@OrderState";
			Param.Value			= steteID;
			// Declared as Int16 although the argument is an int. The ids GetOrderStatateID returns
			// (0 to 4) and the enum's underlying values (0 to 7) all fit in that width.
			Param.DbType		= DbType.Int16;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Sets the UserID to the given OrderID
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="userID"></param>
		/// <returns></returns>
		public static bool SetUserIDToOrderID(int orderID, int userID)
		{
			// Sends the order id and the user id, both Int32. The link between order and user is
			// written by the routine.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "SetUserIDToOrderID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@UserID";
			Param.Value			= userID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Gets the OrderDetails, DataRow based table for the given OrderID.
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataRow GetOrderDetails(int orderID)
		{
			// Reads the detail row for one order. This is the only DataRow reader here that
			// neither sets CommandType nor checks the row count.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderDetails";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			// Left unassigned until the try succeeds; the catch always throws, so the compiler
			// accepts the return below.
			DataRow ret;
			try
			{
				// Indexes Rows[0] directly. An order with no row makes the DataRowCollection throw
				// IndexOutOfRangeException, which the catch rethrows, so callers get an exception
				// rather than null. GetOrderStatusName and GetLastProductInOrder behave
				// differently: they return null for an empty result.
				ret = BaseDB.ExecuteSelect(cmd).Rows[0];
			}catch(Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		/// <summary>
		/// Updates the given orderID's Shipping method, total and tax prices for all the stacks in it.
		/// </summary>
		/// <param name="orderID"></param>
		/// <param name="shippingMethodID"></param>
		/// <param name="baseTotal"></param>
		/// <param name="discountTotal"></param>
		/// <param name="taxesTotal"></param>
		/// <param name="subTotal"></param>
		/// <param name="weight"></param>
		/// <param name="shippingPrice"></param>
		/// <param name="shippingDiscount"></param>
		/// <param name="shippingTax"></param>
		/// <param name="shippingTotal"></param>
		/// <param name="overalTaxes"></param>
		/// <param name="finalPrice"></param>
		/// <returns></returns>
		public static bool UpdateOrderFinalValues(int orderID, int shippingMethodID,
													decimal baseTotal, decimal discountTotal,
													decimal taxesTotal, decimal subTotal,
			decimal weight, 
			decimal shippingPrice, decimal shippingDiscount,
			decimal shippingTax, decimal shippingTotal,
			decimal overalTaxes, decimal finalPrice)
		{
			// Writes every computed total for an order in one call, twelve values after the order
			// id. No arithmetic happens here: subTotal, finalPrice and the other totals are stored
			// as passed, so any relation between them is kept by the caller.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderFinalValues";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			// shippingMethodID is sent as @ShippingID, the same name UpdateOrderShippingID and
			// UpdateOrderShippingValues use.
			Param.ParameterName	= "@ShippingID";
			Param.Value			= shippingMethodID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@BaseTotal";
			Param.Value			= baseTotal;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@DiscountTotal";
			Param.Value			= discountTotal;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@TaxesTotal";
			Param.Value			= taxesTotal;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@SubTotal";
			Param.Value			= subTotal;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@Weight";
			Param.Value			= weight;
			// The one decimal in the class declared as DbType.Decimal rather than DbType.Currency.
			Param.DbType		= DbType.Decimal;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingPrice";
			Param.Value			= shippingPrice;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingDiscount";
			Param.Value			= shippingDiscount;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingTax";
			Param.Value			= shippingTax;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingTotal";
			Param.Value			= shippingTotal;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			// The parameter name is spelled @OveralTaxes, matching the argument overalTaxes; keep
			// the spelling as it stands when editing.
			Param.ParameterName	= "@OveralTaxes";
			Param.Value			= overalTaxes;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FinalPrice";
			// Stored as given. Example: baseTotal 100, discountTotal 10 and shippingTotal 5 do not
			// make this method produce any particular finalPrice; the caller's value is written
			// unchanged.
			Param.Value			= finalPrice;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Stores only the discount id on the order. Discount amounts and texts are sent by a
		/// separate call, UpdateOrderIDDiscountValues.
		/// </summary>
		public static bool UpdateOrderIDDiscountID(int orderID, int discountID)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderIDDiscountID";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@DiscountID";
			Param.Value			= discountID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Sends the overall discount, a final price and two text fields for the order. finalPrice
		/// is stored as passed, not derived here from overalDiscount.
		/// </summary>
		public static bool UpdateOrderIDDiscountValues(int orderID, decimal overalDiscount, decimal finalPrice,
													string discountInfo, string discountDetails)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderIDDiscountValues";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@OveralDiscount";
			Param.Value			= overalDiscount;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FinalPrice";
			Param.Value			= finalPrice;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			// The two text fields go out as DbType.String, unchecked and untrimmed.
			Param.ParameterName	= "@DiscountInfo";
			Param.Value			= discountInfo;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@DiscountDetails";
			Param.Value			= discountDetails;
			Param.DbType		= DbType.String;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Both discount lookups take an order id and a discount id and return the routine's table
		/// unchanged. This one runs the category routine; the next one runs the product routine.
		/// </summary>
		public static DataTable GetOrderCategoryDiscountAffectedProducts(int orderID, int discountID)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderCategoryDiscountAffectedProducts";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@DiscountID";
			Param.Value			= discountID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		/// <summary>
		/// Product counterpart of the category lookup above, built the same way; only the routine
		/// name differs.
		/// </summary>
		public static DataTable GetOrderProductDiscountAffectedProducts(int orderID, int discountID)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderProductDiscountAffectedProducts";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@DiscountID";
			Param.Value			= discountID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		/// <summary>
		/// Stores three per-stack money values for one product stack in an order. Nothing is
		/// calculated here; all three prices are written as passed.
		/// </summary>
		public static bool UpdateStackIDValues(int orderID, int stackID, int productID,
			decimal priceWithTaxes, decimal finalPrice, decimal productTax)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateStackIDValues";

			// Parameters are added as ProductID, StackID, OrderID, which is not the order of the
			// method's arguments (orderID, stackID, productID). Each value still sits under its
			// own name. Callers must follow the signature, which puts orderID first and productID
			// last.
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@PriceWithTaxes";
			Param.Value			= priceWithTaxes;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@FinalPrice";
			Param.Value			= finalPrice;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductTax";
			Param.Value			= productTax;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Sends the shipping id and the four shipping money values under the same names
		/// UpdateOrderFinalValues uses, without sending the item totals or the final price.
		/// </summary>
		public static bool UpdateOrderShippingValues(int orderID, int shippingMethodID,
													decimal shippingPrice, decimal shippingDiscount,
													decimal shippingTax, decimal shippingTotal)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderShippingValues";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingID";
			Param.Value			= shippingMethodID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingPrice";
			Param.Value			= shippingPrice;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingDiscount";
			Param.Value			= shippingDiscount;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingTax";
			Param.Value			= shippingTax;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ShippingTotal";
			Param.Value			= shippingTotal;
			Param.DbType		= DbType.Currency;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);
			
			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Sends only the order id and no discount id, so the routine works from the order alone.
		/// </summary>
		public static bool UpdateOrderIDRemoveDiscount(int orderID)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "UpdateOrderIDRemoveDiscount";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			int ret = -1;
			try
			{
				ret = BaseDB.ExecuteNonQuery(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret!=-1);
		}

		/// <summary>
		/// Returns the option rows for one stack. It uses the same three ids that
		/// AddOptionValueIDToStackIDInOrder and AddOptionValueToStackIDInOrder send when writing
		/// options.
		/// </summary>
		public static DataTable GetOrderStackOptions(int orderID, int productID, int stackID)
		{
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetOrderStackOptions";

			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@ProductID";
			Param.Value			= productID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			Param 				= cmd.CreateParameter();
			Param.ParameterName	= "@StackID";
			Param.Value			= stackID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			return (ret);
		}

		/// <summary>
		/// Given an ordierID obtaiens all its stacks orderby inserted date time ascending and gets the last one inserted
		/// If there are no stacks returns null
		/// </summary>
		/// <param name="orderID"></param>
		/// <returns></returns>
		public static DataRow GetLastProductInOrder(int orderID)
		{
			// Sets CommandType.StoredProcedure explicitly, as GetOrderStatusName does, so
			// CommandText is run as a procedure name.
			DbCommand cmd		= BaseDB.CreateCommand();
			cmd.CommandText 	= "GetLastProductInOrder";
			cmd.CommandType		= CommandType.StoredProcedure;

			//Params:
			DbParameter Param 	= cmd.CreateParameter();
			Param.ParameterName	= "@OrderID";
			Param.Value			= orderID;
			Param.DbType		= DbType.Int32;
			Param.Direction 	= ParameterDirection.Input;
			cmd.Parameters.Add(Param);

			DataTable ret;
			try
			{
				ret = BaseDB.ExecuteSelect(cmd);
			}catch(Exception ex)
			{
				throw ex;
			}
			// Returns Rows[0], the first row the routine yields. Which stack counts as the last
			// one therefore depends entirely on the routine's ordering. An order with no rows
			// gives null, so callers must check for it.
			if (ret.Rows.Count > 0)
			{
				return (ret.Rows[0]);
			}else
				return null;
		}
	}
}
