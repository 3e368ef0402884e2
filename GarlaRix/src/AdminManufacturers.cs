/*
 * Wraps the manufacturer administration procedures in the same way as the category code. Each
 * static method builds one BaseDB command for a named stored procedure, adds input parameters and
 * returns the result table, a success flag or a new ID. AddNewManufacturer first registers the
 * manufacturer's URL with AdminURL under type 3, then inserts the manufacturer, then passes the
 * returned ID to AdminURL.UpdateID; that order is what links the URL to its owner. Update methods
 * report false only when BaseDB.ExecuteNonQuery returns -1.
 */
namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;
	
	/// <summary>
	/// Summary description for AdminManufacturers.
	/// </summary>
	public class AdminManufacturers
	{
		public AdminManufacturers()
		{
		}
		#region Admin Manufacturer specific methods

		/// <summary>
		/// If the insert or the parse of its ID throws, the URL added first stays registered and
		/// UpdateID is not reached.
		/// </summary>
		public static int AddNewManufacturer(string manufacturerName, string manufacturerURL)
		{
			int manufacturerID = 0;
			//add URL in table with URL types
			int urlType = 3; 
			bool resultURL = AdminURL.AddNewURL(manufacturerURL, urlType);

			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddNewManufacturer";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerName";
			par.Value = manufacturerName;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			// Unlike the name, this parameter sets no Size and no Direction; DbParameter.Direction
			// defaults to Input, so it is still sent as input.
			par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerURL";
			par.Value = manufacturerURL;
			par.DbType = DbType.String;
			comm.Parameters.Add(par);
			
			//execute command and get the results into a table
			try
			{
				// The procedure's scalar reply becomes the new ID; a null or non-numeric reply
				// makes int.Parse throw.
				manufacturerID = int.Parse(BaseDB.ExecuteScalar(comm));
			}
			catch (Exception ex)
			{
				throw ex;
			}

			//set ID for the new URL
			bool resultID = AdminURL.UpdateID(manufacturerURL, manufacturerID);
			return manufacturerID;
		}

		public static bool UpdateManufacturerDetails(int manufacturerID, string manufacturerName, string manufacturerURL, bool manufacturerAvailable, string manufacturerDetails, string manufacturerWebsite)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateManufacturer";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerName";
			par.Value = manufacturerName;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerURL";
			par.Value = manufacturerURL;
			par.Size = 125;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerWebsite";
			par.Value = manufacturerWebsite;
			// The website is declared with size 255, larger than the 125 used for name and URL;
			// details have no declared size.
			par.Size = 255;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerDetails";
			par.Value = manufacturerDetails;
			par.DbType = DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerAvailable";
			par.Value = manufacturerAvailable;
			par.DbType = DbType.Boolean;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerID";
			par.Value = manufacturerID;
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
			// True unless the result is -1, so a result of 0 still returns true.
			return (resultCode != -1);
		}
		
		/// <summary>
		/// Returns a table, not a row; callers should check Rows.Count before reading Rows[0].
		/// </summary>
		public static DataTable GetManufacturer(int manufacturerID)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetManufacturer";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@ManufacturerID";
			par.Value = manufacturerID;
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
		/// Lists manufacturers through a procedure that takes no parameters.
		/// </summary>
		public static DataTable GetManufacturers()
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetManufacturers";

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

		/// <summary>
		/// Stores the image file name with its width and height for one manufacturer. It sits
		/// outside the region above but follows the same pattern as UpdateCategoryImage.
		/// </summary>
		public static bool UpdateManufacturerImage(int manufacturerID, string fileName, int fileWidth, int fileHeight)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateManufacturerImage";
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
			par.ParameterName = "@ManufacturerID";
			par.Value = manufacturerID;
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
	}
}
