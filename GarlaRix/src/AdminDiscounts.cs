namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;
	using Evaluant.Calculator;

	/// <summary>
	/// Discount code administration. Covers creating and editing codes, linking them to categories,
	/// products and customers, checking a code for a customer and working out the reduction.
	/// </summary>
	public class AdminDiscounts
	{
		public AdminDiscounts()
		{
		}

		/// <summary>
		/// discountedTypeID selects the reduction kind. In ShowReductionType's terms false means
		/// percent and true means an absolute amount. The new discount ID is returned.
		/// </summary>
		public static int AddNewDiscount(string discountName, string discountCode, int discountTypeID, DateTime discountStartDate, DateTime discountEndDate, decimal discountedValue, bool discountedTypeID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddNewDiscount";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountName";
			dbParam.Value = discountName;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountCode";
			dbParam.Value = discountCode;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountTypeID";
			dbParam.Value = discountTypeID;
			// Declared as Int16, so discountTypeID must fit that range.
			dbParam.DbType = System.Data.DbType.Int16;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountStartDate";
			dbParam.Value = discountStartDate;
			dbParam.DbType = System.Data.DbType.DateTime;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountEndDate";
			dbParam.Value = discountEndDate;
			dbParam.DbType = System.Data.DbType.DateTime;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountedValue";
			dbParam.Value = discountedValue;
			dbParam.DbType = System.Data.DbType.Decimal;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountedTypeID";
			dbParam.Value = discountedTypeID;
			dbParam.DbType = System.Data.DbType.Boolean;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int lastInsertedID = 0;
			try
			{
				// Needs the new ID as the procedure's scalar result. Anything int.Parse cannot
				// read raises FormatException, which is rethrown.
				lastInsertedID = int.Parse(BaseDB.ExecuteScalar(commandWrapper));
			}
			catch (Exception ex) 
			{
				throw ex;
			}
			return lastInsertedID;
		}

		/// <summary>
		/// Maps the text form of the reduction flag to a symbol. Only the exact text "False" gives
		/// "%"; any other string, including null or "false", gives "$".
		/// </summary>
		public static string ShowReductionType(string typeCode)
		{
			if (typeCode == false.ToString())
				return "%";
			else
				return "$";
		}

		/// <summary>
		/// Returns the procedure's scalar as an int, for example a count or a flag. Callers decide
		/// what a non-zero value means.
		/// </summary>
		public static int DiscountCodeExists(string discountCode)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "DiscountCodeExists";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountCode";
			dbParam.Value = discountCode;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int exists = 0;
			try
			{
				exists = int.Parse(BaseDB.ExecuteScalar(commandWrapper));
			}
				catch (Exception ex) 
			{
				throw ex;
			}

			return exists;
		}

		public static DataTable GetDiscount(int discountID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetDiscount";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			// Execute the statement
			DataTable productsTable;
			try
			{
				productsTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}
			return productsTable;
		}

		/// <summary>
		/// Unlike AddNewDiscount, this neither takes nor changes the reduction kind. It does set
		/// description, active state and maximum usage.
		/// </summary>
		public static bool UpdateDiscount(int discountID, string discountName, string discountCode, string discountDesc, bool discountActive, DateTime discountStartDate, DateTime discountEndDate, decimal discountedValue, int maxUsage)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "UpdateDiscount";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountName";
			dbParam.Value = discountName;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountDesc";
			dbParam.Value = discountDesc;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);			
						
			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountCode";
			dbParam.Value = discountCode;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountActive";
			dbParam.Value = discountActive;
			dbParam.DbType = System.Data.DbType.Boolean;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountStartDate";
			dbParam.Value = discountStartDate;
			dbParam.DbType = System.Data.DbType.DateTime;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountEndDate";
			dbParam.Value = discountEndDate;
			dbParam.DbType = System.Data.DbType.DateTime;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountedValue";
			dbParam.Value = discountedValue;
			dbParam.DbType = System.Data.DbType.Decimal;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@MaxUsage";
			dbParam.Value = maxUsage;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int updated = -1;

			try
			{
				updated = BaseDB.ExecuteNonQuery(commandWrapper);
			}
			catch(Exception ex) {
				throw ex;
			}			

			// True for any result except -1, so updating a missing discountID still returns true.
			return updated != -1;
		}

		/// <summary>
		/// categoriesXML is sent as an Xml parameter holding the category IDs. The procedure reads
		/// it, so its element layout must match what the procedure expects.
		/// </summary>
		public static bool UpdateDiscountCategories(int discountID, string categoriesXML)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "UpdateDiscountCategories";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@CategoriesIDs";
			dbParam.Value = categoriesXML;
			dbParam.DbType = System.Data.DbType.Xml;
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

			return updated != -1;
		}

		public static DataTable GetDiscountsCategories(int discountID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetDiscountsCategories";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			// Execute the statement
			DataTable categoriesTable;
			try
			{
				categoriesTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return categoriesTable;
		}

		/// <summary>
		/// Links one product to a discount. The same -1 success rule applies.
		/// </summary>
		public static bool AddDiscountProduct(int discountID, int productID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddDiscountProduct";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@ProductID";
			dbParam.Value = productID;
			dbParam.DbType = System.Data.DbType.Int32;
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
			return updated != -1;
		}

		/// <summary>
		/// Removes the link between one product and one discount, despite the plural name.
		/// </summary>
		public static bool DeleteDiscountProducts(int discountID, int productID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "DeleteDiscountProducts";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@ProductID";
			dbParam.Value = productID;
			dbParam.DbType = System.Data.DbType.Int32;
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
			return updated != -1;
		}

		public static DataTable GetDiscountProducts(int discountID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetDiscountProducts";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			// Execute the statement
			DataTable productsTable;
			try
			{
				productsTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}
			return productsTable;
		}

		/// <summary>
		/// Links one customer to a discount.
		/// </summary>
		public static bool AddDiscountUser(int discountID, int userID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddDiscountUser";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@UserID";
			dbParam.Value = userID;
			dbParam.DbType = System.Data.DbType.Int32;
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
			return updated != -1;
		}

		public static bool DeleteDiscountUser(int discountID, int userID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "DeleteDiscountUser";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@UserID";
			dbParam.Value = userID;
			dbParam.DbType = System.Data.DbType.Int32;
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
			return updated != -1;
		}

		public static DataTable GetDiscountUsers(int discountID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetDiscountUsers";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			// Execute the statement
			DataTable usersTable;
			try
			{
				usersTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return usersTable;
		}

		/// <summary>
		/// Lists the discounts linked to one customer.
		/// </summary>
		public static DataTable GetDiscountsFromUser(int userid)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetDiscountsFromUser";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@UserID";
			dbParam.Value = userid;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			// Execute the statement
			DataTable discountTable;
			try
			{
				discountTable = BaseDB.ExecuteSelect(commandWrapper);
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return discountTable;
		}

		/// <summary>
		/// Returns the amount to take off initialPrice, not the reduced price. The symbol is
		/// returned through discoutnedType. An absolute reduction of 15 on a price of 40 returns
		/// 15. The same 15 on a price of 10 returns 10, so the reduction never exceeds the price.
		/// </summary>
		public static decimal GetDiscountedValueAndType(string discountedTypeID, decimal discountedValue, decimal initialPrice, out string discoutnedType)
		{
			decimal discountdedPrice = 0;

			discoutnedType = ShowReductionType(discountedTypeID);

			// Only the exact text "True" selects the absolute branch. Every other string is
			// treated as a percentage.
			if (discountedTypeID == "True")
			{
				// reduction is absolute.
				discountdedPrice = initialPrice - discountedValue;
				// A result of exactly 0 also falls through, so a reduction equal to the price
				// returns the whole price.
				if (discountdedPrice > 0)
				{
					return discountedValue;
				}
				else
				{
					return initialPrice;
				}
			}
			else 
			{
				// discount section
				try
				{
					// Percentage reduction: price 80 at 25 gives 80 * 25 / 100 = 20, and 20 is
					// returned. At 100 or more the remainder is not positive, so the full price is
					// returned.
					discountdedPrice = initialPrice * discountedValue / 100;
					if ((initialPrice - discountdedPrice) > 0)
					{
						return discountdedPrice;
					}
					else
					{
						return initialPrice;
					}
				}
				catch(Exception)
				{
					// Any arithmetic exception, such as decimal overflow, gives a reduction of 0
					// instead of an error.
					return 0;
				}
			}
			
		}

		/// <summary>
		/// Returns the ID of the discount the procedure allows for this code and customer, or 0
		/// when no row comes back. The first row alone is used.
		/// </summary>
		public static int IsDiscountAvailableForUser(string discountCode, int userID)
		{
			int discountID = 0;
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "IsDiscountAvailableForUser";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountCode";
			dbParam.Value = discountCode;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);				

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@UserID";
			dbParam.Value = userID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);				

			// Execute the statement
			try
			{
				DataTable usersTable = BaseDB.ExecuteSelect(commandWrapper);
				if (usersTable.Rows.Count > 0)
				{
					// The result of TryParse is ignored. A null or non-numeric DiscountID leaves
					// discountID at 0, the same as when no row is found.
					int.TryParse(usersTable.Rows[0]["DiscountID"].ToString(), out discountID);
				}
			}
			catch (Exception ex) 
			{
				throw ex;
			}

			return discountID;
		}

		/// <summary>
		/// Links the discount to the customer through a separate procedure from AddDiscountUser.
		/// The same -1 success rule applies.
		/// </summary>
		public static bool AddDiscountToUserID(int discountID, int userID)
		{
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddDiscountToUserID";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@DiscountID";
			dbParam.Value = discountID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;
			commandWrapper.Parameters.Add(dbParam);				

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@UserID";
			dbParam.Value = userID;
			dbParam.DbType = System.Data.DbType.Int32;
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

			return updated != -1;
		}

	}
}
