/*
 * Reads and writes storefront product data through named database commands; no state is shared
 * between calls. Each public static method gets a fresh command from BaseDB.CreateCommand, sets
 * its CommandText, adds typed input parameters and runs it through BaseDB.ExecuteSelect or
 * BaseDB.ExecuteNonQuery. Listing pages can pair a count method with a paged ID method, turn the
 * returned ID rows into an XML list with MakeXMLIDs, and pass that string to the Xml-typed @Ids
 * batch methods for specifications, variants, stock and images. Single-product methods take a
 * product ID, and the Add methods write user submissions.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;

using ASPMAssBase;

namespace ASPMassFrontend
{
    /// <summary>
    /// Static-only helper; every member builds its own command and parameters, so calls do not
    /// depend on one another or on call order.
    /// </summary>
    public class Products
    {
    	
        /// <summary>
        /// Returns the Total column of the first result row for the category, or 0 when there is no
        /// row, the value is not an integer, or it is zero or negative. For example, "37" gives 37,
        /// while "-2" or an empty DBNull string gives 0.
        /// </summary>
        public static int CountProductsInCategory(int categoryID)
    	{
            // Each call creates its own command; the connection and CommandType are left to
            // BaseDB.
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_CountProductsInCategory";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            // Any exception from the query is thrown again to the caller; nothing is caught or
            // turned into a default value here.
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            if (result.Rows.Count > 0)
            {
                int total = 0;
                // TryParse leaves total at 0 when the cell text is not an integer, for example a
                // DBNull that ToString turns into an empty string.
                int.TryParse(result.Rows[0]["Total"].ToString(), out total);
                // Values of zero or below fall through to the shared 0 return, so callers never
                // see a negative count.
                if (total > 0)
                {
                    return total;
                }
            }

            return 0;
        }
    	
        /// <summary>
        /// Returns one page of product ID rows for a category without sorting. Offset and limit go
        /// to the command unchanged, so their meaning (row offset or page number) and their limits
        /// are set by the database side. Pass the table to MakeXMLIDs to get the XML list used by
        /// the batch methods.
        /// </summary>
        public static DataTable GetProductsIDs(int categoryID, int offset, int limit)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductsIDs";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
		
		/// <summary>
		/// Sort orders accepted by GetSortProductsIDs; NotSet has no numeric code of its own.
		/// </summary>
		public enum SortType {
    		NameUp,
    		NameDown,
    		PriceUp,
    		PriceDown,
    		NotSet
    	};
    	
    	public static DataTable GetSortProductsIDs(int categoryID, int offset, int limit, SortType sort)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetSortProductsIDs";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@SortType";
			 // The enum is turned into the codes 1 to 4: NameUp 1, NameDown 2, PriceUp 3,
			 // PriceDown 4. NotSet matches no case, so for it the method assigns no Value to
			 // @SortType.
			 switch (sort) {
    		case SortType.NameUp:
    			param.Value = 1;
    		break;
    		case SortType.NameDown:
    			param.Value = 2;
    		break;
    		case SortType.PriceUp:
    			param.Value = 3;
    		break;
    		case SortType.PriceDown:
    			param.Value = 4;
    		break;
    		};
            // The sort code is sent as a 16-bit integer, unlike the Int32 paging parameters.
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Takes an XML ID list, such as the output of MakeXMLIDs, and returns specification rows
        /// for all those products in one query.
        /// </summary>
        public static DataTable GetProductsSpecifications(string IDs)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductsSpecifications";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Ids";
            param.Value = IDs;
            // DbType.Xml makes the provider send the string as XML, so the text must be
            // well-formed for the command to accept it.
            param.DbType = DbType.Xml;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Like GetProductsSpecifications, but also sends a category ID with the same XML ID list.
        /// </summary>
        public static DataTable GetProductsSpecificationsFromCategory(string IDs, int categoryID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductsSpecificationsFromCategory";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Ids";
            param.Value = IDs;
            param.DbType = DbType.Xml;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Batch lookup of variants for every product in the XML ID list.
        /// </summary>
        public static DataTable GetProductsVariants(string IDs)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductsVariants";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Ids";
            param.Value = IDs;
            param.DbType = DbType.Xml;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Batch stock lookup for the XML ID list; the single-product form is GetProductStock.
        /// </summary>
        public static DataTable GetProductsStock(string IDs)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductsStock";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Ids";
            param.Value = IDs;
            param.DbType = DbType.Xml;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Batch image lookup for the XML ID list; GetProductImages does the same for one product
        /// ID.
        /// </summary>
        public static DataTable GetProductsImages(string IDs)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductsImages";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Ids";
            param.Value = IDs;
            param.DbType = DbType.Xml;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Returns the first row of the product data result, or null when the query returns no
        /// rows.
        /// </summary>
        public static DataRow GetProductData(int productID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductData";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            // Only the first row is used; any further rows are ignored.
            if (result.Rows.Count > 0) {
                return result.Rows[0];
            }

            return null;
        }

        /// <summary>
        /// Returns every image row for a single product.
        /// </summary>
        public static DataTable GetProductImages(int productID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductImages";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
		
        /// <summary>
        /// Single-product variant rows; the command name has no Front_Products_ prefix, unlike most
        /// commands in this class.
        /// </summary>
        public static DataTable GetProductVariants(int productID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductVariants";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
		
        /// <summary>
        /// Returns the option rows for one product as a raw table.
        /// </summary>
        public static DataTable GetProductOptions(int productID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductOptions";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
		
		
		/// <summary>
		/// Reads the StockStatus column of the first row as an integer.
		/// </summary>
		public static int  GetProductStock(int productID)
		{
			// Starts at 0, which is the result when there are no rows or when the value does not
			// parse as an integer.
			int stock = 0;
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductStock";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            if (result.Rows.Count > 0) {
            	// Unlike the count methods, negative values parse through and are returned
            	// unchanged.
            	int.TryParse(result.Rows[0]["StockStatus"].ToString(), out stock);
            }

            return stock;
		}
		/// <summary>
		/// Specification rows for one product; GetProductsSpecifications covers a batch.
		/// </summary>
		public static DataTable GetProductSpecifications(int productID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductSpecifications";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Product fields filtered by a category; the one-argument overload runs a different
        /// command that takes no category.
        /// </summary>
        public static DataTable GetProductFields(int productID, int categoryID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetProductFields";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Overload without a category; it calls Front_Products_GetAllProductFields instead of
        /// Front_Products_GetProductFields.
        /// </summary>
        public static DataTable GetProductFields(int productID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetAllProductFields";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Returns rows for one variant of one product, keyed by both IDs.
        /// </summary>
        public static DataTable GetProductVariantSourceValues(int productID, int variantID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductVariantSourceValues";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
			
            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
		
		 /// <summary>
		 /// Same two parameters as GetProductVariantSourceValues but runs the
		 /// GetProductVariantValues command.
		 /// </summary>
		 public static DataTable GetProductVariantValues(int productID, int variantID)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductVariantValues";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Returns the IDs of products related to the given one; the rows can go through MakeXMLIDs
        /// like the listing ID pages.
        /// </summary>
        public static DataTable GetRelatedProductsIDs(int productID) {
            
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "Front_Products_GetRelatedProductsIDs";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }

        /// <summary>
        /// Builds the XML ID list from the ProductID column of each row. Two rows with IDs 5 and 9
        /// give "&lt;IDS&gt;&lt;ID&gt;5&lt;/ID&gt;&lt;ID&gt;9&lt;/ID&gt;&lt;/IDS&gt;", and an empty
        /// table gives "&lt;IDS&gt;&lt;/IDS&gt;".
        /// </summary>
        public static String MakeXMLIDs(DataTable products)
        {
            StringBuilder xml = new StringBuilder();

            xml.Append("<IDS>");

            // Each row needs a ProductID column; reading a table without one makes the indexer
            // throw.
            foreach (DataRow row in products.Rows) {
                // Values are written with ToString and no escaping, so they appear in the XML
                // exactly as converted.
                xml.AppendFormat("<ID>{0}</ID>", row["ProductID"].ToString());
            }

            xml.Append("</IDS>");

            return xml.ToString();
        }
		
		 /// <summary>
		 /// Both arguments are plain strings, including count, and are passed as DbType.String
		 /// without parsing or checks; the returned table is whatever the command selects.
		 /// </summary>
		 public static DataTable GetProductsCommonShippingMethods(string wherein, string count)
		 {
		 	 DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductsCommonShippingMethods";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@In";
            param.Value = wherein;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@Count";
            param.Value = count;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
		 }
		 /// <summary>
		 /// Returns the ProductName of the first row, or an empty string when the product gives no
		 /// row.
		 /// </summary>
		 public static string  GetProductName(int productID)
		{
			 DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductName";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            // The lookup and the row check sit in one try block, so an error from either is thrown
            // again to the caller.
            try { 
            	DataTable result = BaseDB.ExecuteSelect(cmd); 
            	if(result.Rows.Count > 0)
            	{
            		return result.Rows[0]["ProductName"].ToString();
            	}
            }
            catch (Exception e) { throw e; }

            // Reached only when the query returned zero rows; a DBNull name would come back as an
            // empty string from ToString above.
            return "";		 	
		}
		/// <summary>
		/// Sends an XML ID list and returns the rows the command produces for it.
		/// </summary>
		public static DataTable GetValidatedProductIDsIn(string Ids)
		{
			 DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetValidatedProductIDsIn";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Ids";
            param.Value = Ids;
            param.DbType = DbType.Xml;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
		}
		public static int CountProductsIDsNotIn(string inIDS, int categoryID)
    	{
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "CountProductsIDsNotIn";
			
			DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@InIDS";
            param.Value = inIDS;
            // Here the ID set goes as a plain string, not as XML, so its format must match what
            // this command expects rather than the output of MakeXMLIDs.
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            if (result.Rows.Count > 0)
            {
                int total = 0;
                int.TryParse(result.Rows[0]["Total"].ToString(), out total);
                if (total > 0)
                {
                    return total;
                }
            }

            return 0;
        }

        /// <summary>
        /// Paged partner of CountProductsIDsNotIn; it takes the same category and string ID set
        /// plus offset and limit, added in this order.
        /// </summary>
        public static DataTable GetProductsIDsNotIn(string inIDS, int categoryID, int offset, int limit)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetProductsIDsNotIn";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@InIDS";
            param.Value = inIDS;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
			

            param = cmd.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
        /// <summary>
        /// Records a product as a favourite for a user and returns false only when
        /// BaseDB.ExecuteNonQuery returns -1.
        /// </summary>
        public static bool  AddFavoriteProduct(int userid, int productID)
		{
			DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "AddFavoriteProduct";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@UserID";
            param.Value = userid;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            // The -1 start only gives result a value before the try; the call either assigns it or
            // throws.
            int result = -1;
            try { result = BaseDB.ExecuteNonQuery(cmd); }
            catch (Exception e) { throw e; }
			
			// Failures from the database come back as exceptions, not as false.
			return result != -1;
		}
		/// <summary>
		/// Stores a question about a product with the sender's details and IP string, and returns
		/// true unless the affected-row result is -1.
		/// </summary>
		public static bool  AddProductRequest(int productID, string email, string fullName, string subject, string question, string ip)
		{
			DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "AddProductRequest";

            // Parameters are matched by name, so the order they are added in (FullName before
            // Email) does not have to follow the argument order.
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@FullName";
            param.Value = fullName;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@Email";
            param.Value = email;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@Subject";
            param.Value = subject;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@Question";
            param.Value = question;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@IP";
            param.Value = ip;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            int result = -1;
            try { result = BaseDB.ExecuteNonQuery(cmd); }
            catch (Exception e) { throw e; }
			
			return result != -1;
		}
		/// <summary>
		/// Stores a recommendation record with name, email and IP for a product; the result follows
		/// the same -1 rule as AddProductRequest.
		/// </summary>
		public static bool AddProductRecommandation(int productID, string email, string fullName, string ip)
		{
			DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "AddProductRecommandation";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);
            
            param = cmd.CreateParameter();
            param.ParameterName = "@FullName";
            param.Value = fullName;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Email";
            param.Value = email;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@IP";
            param.Value = ip;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            int result = -1;
            try { result = BaseDB.ExecuteNonQuery(cmd); }
            catch (Exception e) { throw e; }
			
			return result != -1;
		}
		/// <summary>
		/// Returns the CategoryID from the first row, or 0 when there is no row or the value is not
		/// a positive integer, so 0 also means no category.
		/// </summary>
		public static int GetFirstProductCategoryID(int productID)
		{
			DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetFirstProductCategoryID";

            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            if (result.Rows.Count > 0)
            {
                int total = 0;
                int.TryParse(result.Rows[0]["CategoryID"].ToString(), out total);
                if (total > 0)
                {
                    return total;
                }
            }

            return 0;
		}
		/// <summary>
		/// Counts top products with no parameters and caps the total at the MaxTopProducts
		/// configuration value. With a total of 250 and a cap of 100 the result is 100; with 40 it
		/// is 40; an empty or non-positive result gives 0.
		/// </summary>
		public static int CountTopProducts()
    	{
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "CountTopProducts";
                        
            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            if (result.Rows.Count > 0)
            {
                int total = 0;
                int.TryParse(result.Rows[0]["TotalTopProducts"].ToString(), out total);
                if (total > 0)
                {
                	// The configuration key is read twice, once to compare and once to return, so
                	// both reads must give the same value for the cap to hold.
                	if(total > Configuration.GetKeyInt("MaxTopProducts")) {
                		return Configuration.GetKeyInt("MaxTopProducts");
                	}
                    return total;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns a page of top products; pairing it with CountTopProducts keeps paging within the
        /// configured cap.
        /// </summary>
        public static DataTable GetTopProducts(int offset, int limit)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetTopProducts";
			
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
        /// <summary>
        /// Uses the same logic as CountTopProducts, reading the TotalTopProducts column and
        /// applying the MaxTopProducts cap, but runs the CountNewestProducts command.
        /// </summary>
        public static int CountNewestProducts()
    	{
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "CountNewestProducts";
                        
            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            if (result.Rows.Count > 0)
            {
                int total = 0;
                // The column name must match what CountNewestProducts returns; if the column is
                // absent, the row indexer throws instead of returning 0.
                int.TryParse(result.Rows[0]["TotalTopProducts"].ToString(), out total);
                if (total > 0)
                {
                	if(total > Configuration.GetKeyInt("MaxTopProducts")) {
                		return Configuration.GetKeyInt("MaxTopProducts");
                	}
                    return total;
                }
            }

            return 0;
        }

        /// <summary>
        /// Paged newest-product rows; offset and limit are passed unchanged, as in GetTopProducts.
        /// </summary>
        public static DataTable GetNewestProducts(int offset, int limit)
        {
            DbCommand cmd = BaseDB.CreateCommand();

            cmd.CommandText = "GetNewestProducts";
			
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@Offset";
            param.Value = offset;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            param = cmd.CreateParameter();
            param.ParameterName = "@Limit";
            param.Value = limit;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            DataTable result;
            try { result = BaseDB.ExecuteSelect(cmd); }
            catch (Exception e) { throw e; }

            return result;
        }
	}
}
