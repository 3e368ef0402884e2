/*
 * Wraps the category administration procedures in static methods. Each method builds one command
 * through BaseDB, adds named input parameters and runs it with BaseDB.ExecuteSelect, ExecuteScalar
 * or ExecuteNonQuery. Reads hand back the raw DataTable, updates turn the result code into a bool,
 * and creation returns the new category ID. AddNewCategory also keeps AdminURL in step: it
 * registers the URL before the category row exists and links it to the category's ID only after
 * the insert returns. Apart from the categoryURLType setting, no state is kept between calls.
 */
namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;

	/// <summary>
	/// Summary description for AdminCategories.
	/// </summary>
	public class AdminCategories
	{
		/// <summary>
		/// URL type passed to AdminURL.AddNewURL for every new category URL, where manufacturer
		/// URLs use 3. Being a public static field rather than a constant, a change made at run
		/// time applies to every later AddNewCategory call in the process.
		/// </summary>
		public static int categoryURLType = 2;

		public AdminCategories()
		{
		}

		#region Admin Category specific methods

		/// <summary>
		/// Creates a category in three steps: it registers categoryURL with AdminURL under
		/// categoryURLType, runs AddNewCategory to insert the row and read back its ID, then calls
		/// AdminURL.UpdateID to attach that ID to the URL. If the insert or the ID parse throws,
		/// the exception leaves the method after the URL was added, so UpdateID is never reached
		/// for it.
		/// </summary>
		public static int AddNewCategory(string categoryName, string categoryURL, string categoryDesc, int sectionID, int parentID)
		{
			// Holds 0 only until the scalar is parsed; any failure before that throws rather than
			// returning 0.
			int categoryID = 0;

			//add new category URL
			bool resultURL = AdminURL.AddNewURL(categoryURL, categoryURLType);

			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddNewCategory";
			//Parameters
			DbParameter par = comm.CreateParameter();
			// Name, URL and description are each declared as strings of size 125, the same size
			// UpdateCategoryDetails uses for name and description.
			par.ParameterName = "@CategoryName";
			par.Value = categoryName;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@CategoryURL";
			par.Value = categoryURL;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@CategoryDesc";
			par.Value = categoryDesc;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			// Section and parent IDs are passed through as given, with no check here.
			par = comm.CreateParameter();
			par.ParameterName = "@SectionID";
			par.Value = sectionID;
			par.DbType = DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@ParentID";
			par.Value = parentID;
			par.DbType = DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			try
			{
				// The procedure's scalar reply is parsed as the new ID: a reply of "42" gives 42.
				// A null, non-numeric or out-of-Int32-range reply makes int.Parse throw before the
				// URL is linked.
				categoryID = int.Parse(BaseDB.ExecuteScalar(comm));
			}
			catch (Exception ex)
			{
				throw ex;
			}

			//set ID for the new URL
			bool resultID = AdminURL.UpdateID(categoryURL, categoryID);
			// Returns the same ID that was just attached to the URL.
			return categoryID;
		}

		/// <summary>
		/// Runs GetCategories for one section and returns the table from BaseDB.ExecuteSelect
		/// unchanged, so callers must cope with a table that has no rows.
		/// </summary>
		public static DataTable GetCategories(int sectionID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetCategories";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@SectionID";
			par.Value = sectionID;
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
		/// Overload with no section: calls the separate GetAllCategories procedure and sends no
		/// parameters.
		/// </summary>
		public static DataTable GetCategories()
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetAllCategories";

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
		/// Returns a table rather than a single row, so callers read Rows[0] themselves and should
		/// check Rows.Count first.
		/// </summary>
		public static DataTable GetCategory(int categoryID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetCategory";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@CategoryID";
			par.Value = categoryID;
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
		/// Updates name, description, details and availability of an existing category in one call.
		/// The URL is not among the parameters, so this method leaves it unchanged and makes no
		/// AdminURL call.
		/// </summary>
		public static bool UpdateCategoryDetails(int categoryID, string categoryName, bool categoryAvailable, string categoryDetails, string categoryDesc)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateCategory";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@CategoryName";
			par.Value = categoryName;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@CategoryDesc";
			par.Value = categoryDesc;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			// Details carry no declared size, unlike name and description.
			par.ParameterName = "@CategoryDetails";
			par.Value = categoryDetails;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@CategoryAvailable";
			par.Value = categoryAvailable;
			par.DbType = DbType.Boolean;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@CategoryID";
			par.Value = categoryID;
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
			// True for any result other than -1: a result of 0 gives true, and only -1 gives
			// false.
			return (resultCode != -1);
		}

		/// <summary>
		/// Stores the image file name with its width and height for one category; the file itself
		/// is not touched here.
		/// </summary>
		public static bool UpdateCategoryImage(int categoryID, string fileName, int fileWidth, int fileHeight)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateCategoryImage";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@Image";
			par.Value = fileName;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Width";
			par.Value = fileWidth;
			par.DbType = DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Height";
			par.Value = fileHeight;
			par.DbType = DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@CategoryID";
			par.Value = categoryID;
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

		public static bool UpdateCategoryField(int categoryID, int fieldID, bool newStatus)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateCategoriesFields";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par = comm.CreateParameter();
			par.ParameterName = "@CategoryID";
			par.Value = categoryID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@FieldID";
			par.Value = fieldID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Required";
			par.Value = newStatus;
			par.DbType = System.Data.DbType.Boolean;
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
		/// Sends the caller's whole XML string as a single Xml-typed parameter, so one call carries
		/// an entire ordering; its layout is not checked here.
		/// </summary>
		public static bool ReorderCategories(string xmlString)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "ReorderCategories";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par = comm.CreateParameter();
			par.ParameterName = "@xml";
			par.Value = xmlString;
			par.DbType = System.Data.DbType.Xml;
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
		/// Stores a block of content for the category at the named position. Neither string has a
		/// declared size.
		/// </summary>
		public static bool UpdateCategoryContent(int categoryID, string contentStr, string position)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateCategoryContent";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par = comm.CreateParameter();
			par.ParameterName = "@CategoryID";
			par.Value = categoryID;
			par.DbType = System.Data.DbType.Int32;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par = comm.CreateParameter();
			par.ParameterName = "@Content";
			par.Value = contentStr;
			par.DbType = System.Data.DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@Position";
			par.Value = position;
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

		public static DataTable GetCategoryContent(int categoryID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetCategoryContent";
			// The only method in this class that sets CommandType itself, marking the command as a
			// stored procedure explicitly.
			comm.CommandType = CommandType.StoredProcedure;
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@CategoryID";
			par.Value = categoryID;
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
		#endregion
	}
}
