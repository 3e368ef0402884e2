namespace GarlaRix {
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;

	/// <summary>
	/// Section administration. A section is stored together with a URL record that is linked to the
	/// section's ID.
	/// </summary>
	public class AdminSections {

		/// <summary>
		/// URL type passed to AdminURL for every section URL. Changing it changes how newly added
		/// section URLs are classified.
		/// </summary>
		public static int sectionyURLType = 2;

		public AdminSections() {
		}

		/// <summary>
		/// Order matters. The URL is added first with no owner ID, then the section is inserted,
		/// and only then is the URL given the new section ID. The ID does not exist before the
		/// insert.
		/// </summary>
		public static int AddNewSection(string sectionName, string sectionURL, string sectionDesc) {
			int catID = 0;

			// we add the URL.
			bool addedURL = AdminURL.AddNewURL(sectionURL, sectionyURLType);
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "AddNewSection";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@CategoryName";
			dbParam.Value = sectionName;
			// Name, URL and description are each declared with a length of 125 characters.
			dbParam.Size = 125;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@CategoryURL";
			dbParam.Value = sectionURL;
			dbParam.Size = 125;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@CategoryDesc";
			dbParam.Value = sectionDesc;
			dbParam.Size = 125;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			try {
				// The procedure must return the new section ID as its scalar. If parsing fails the
				// exception is rethrown, and the URL added above stays without an owner ID.
				catID = int.Parse(BaseDB.ExecuteScalar(commandWrapper));
			} catch (Exception ex) {
				throw ex;
			}

			// update the ID of the URL.
			bool updatedID = AdminURL.UpdateID(sectionURL, catID);

			return catID;
		}

		/// <summary>
		/// Parameters are added by name, so the argument order differs from the procedure's
		/// parameter order without harm.
		/// </summary>
		public static bool UpdateSectionDetails(int sectionID, string sectionName, bool sectionAvailable, string sectionDetails, string sectionDesc) {
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "UpdateSection";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionName";
			dbParam.Value = sectionName;
			dbParam.Size = 125;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionDesc";
			dbParam.Value = sectionDesc;
			dbParam.Size = 125;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionDetails";
			dbParam.Value = sectionDetails;
			// No Size is set here, unlike name and description, so the length is left to the
			// provider.
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionAvailable";
			dbParam.Value = sectionAvailable;
			dbParam.DbType = System.Data.DbType.Boolean;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionID";
			dbParam.Value = sectionID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int updated = -1;

			try{updated = BaseDB.ExecuteNonQuery(commandWrapper);}
			catch(Exception ex) {
				throw ex;
			}			

			// True for any result except -1, including 0 rows updated.
			return updated != -1;
		}

		public static DataTable GetSection(int sectionID) {
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetSection";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionID";
			dbParam.Value = sectionID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			// Execute the statement
			DataTable sectionTable;

			try {sectionTable = BaseDB.ExecuteSelect(commandWrapper);}
			catch (Exception ex) {
				throw ex;
			}

			return sectionTable;
		}

		/// <summary>
		/// Returns all sections from the GetSections procedure, with no filter applied here.
		/// </summary>
		public static DataTable GetSections() {
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "GetSections";

			// Execute the statement
			DataTable sectionsTable; 

			try {sectionsTable = BaseDB.ExecuteSelect(commandWrapper);}
			catch (Exception ex) {
				throw ex;
			}

			return sectionsTable;
		}

		/// <summary>
		/// Stores the image file name and its pixel size for one section. The file itself is not
		/// touched here.
		/// </summary>
		public static bool UpdateSectionImage(int sectionID, string fileName, int fileWidth, int fileHeight) {
			// Get a DBCommand object specific for the database that we are using
			DbCommand commandWrapper = BaseDB.CreateCommand();

			// Speciy the stored procedure that will be called for this DBCommand
			commandWrapper.CommandText = "UpdateSectionImage";

			DbParameter dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@Image";
			dbParam.Value = fileName;
			dbParam.Size = 125;
			dbParam.DbType = System.Data.DbType.String;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@Width";
			dbParam.Value = fileWidth;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@Height";
			dbParam.Value = fileHeight;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			dbParam = commandWrapper.CreateParameter();
			dbParam.ParameterName = "@SectionID";
			dbParam.Value = sectionID;
			dbParam.DbType = System.Data.DbType.Int32;
			dbParam.Direction = ParameterDirection.Input;

			commandWrapper.Parameters.Add(dbParam);

			int updated = -1;

			try{updated = BaseDB.ExecuteNonQuery(commandWrapper);}
			catch(Exception ex) {
				throw ex;
			}			

			// Same success rule: only -1 yields false.
			return updated != -1;
		}
	}
}
