using System;
using System.Data;
using System.Data.SqlClient;
using ASPMAssBase;

namespace GarlaRix
{
	/// <summary>
	/// Static helpers for shipping destinations and the countries, states and cities linked to
	/// them.
	/// </summary>
	public class AdminDestinations
	{

		public AdminDestinations()
		{

		}

		#region Destinations

		/// <summary>
		/// Returns the row for one country.
		/// </summary>
		public static DataTable GetCountry(int countryID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetCountry";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@CountryID";
			param.Value = countryID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable country = null;

			try
			{
				country = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return country;
		}
		/// <summary>
		/// Returns the row for one state; the local is named country but holds the state result.
		/// </summary>
		public static DataTable GetState(int stateID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetState";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable country = null;

			try
			{
				country = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return country;
		}
		/// <summary>
		/// Returns one destination's row.
		/// </summary>
		public static DataTable GetDestination(int destinationID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetDestination";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			// The parameter name is spelled @DestionationID; it has to match the stored
			// procedure's name exactly, so do not correct the spelling here alone.
			param.ParameterName = "@DestionationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable destination = null;

			try
			{
				destination = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return destination;
		}
		/// <summary>
		/// Passes the destination's country IDs as one XML string; the expected element layout is
		/// set by the procedure.
		/// </summary>
		public static bool UpdateDestinationCountries(int destinationID, string cuntriesXMLIDs)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "UpdateDestinationCountries";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@CountriesIDs";
			param.Value = cuntriesXMLIDs;
			// DbType.Xml sends the string as XML, so text that is not well-formed XML is rejected
			// by the server.
			param.DbType = DbType.Xml;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int numRowsAffected = -1;

			try
			{
				numRowsAffected = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return "true" if at least one row was affected
			return (numRowsAffected != -1);
		}
		/// <summary>
		/// Sends state IDs for the destination as XML, in the same way as the country update.
		/// </summary>
		public static bool UpdateDestinationStates(int destinationID, string statesXMLIDs)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "UpdateDestinationStates";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@StatesIDs";
			param.Value = statesXMLIDs;
			param.DbType = DbType.Xml;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int numRowsAffected = -1;

			try
			{
				numRowsAffected = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return "true" if at least one row was affected
			return (numRowsAffected != -1);
		}
		/// <summary>
		/// Sends city IDs for the destination as XML.
		/// </summary>
		public static bool UpdateDestinationCities(int destinationID, string citiesXMLIDs)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "UpdateDestinationCities";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@CitiesIDs";
			param.Value = citiesXMLIDs;
			param.DbType = DbType.Xml;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int numRowsAffected = -1;

			try
			{
				numRowsAffected = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return "true" if at least one row was affected
			return (numRowsAffected != -1);
		}

		/// <summary>
		/// Saves the name and the zip, address and cities rule strings; these string parameters set
		/// no Size, so the provider takes the length from the value.
		/// </summary>
		public static bool UpdateDestinationRules(int destinationID, string destinationName, string zipRule, string addressRule, string citiesRule)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "UpdateDestinationRules";


			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			// Both @DestionationID and @DestionationName keep this spelling to match the
			// procedure; AddNewDestination uses @DestinationName.
			param.ParameterName = "@DestionationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@DestionationName";
			param.Value = destinationName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@ZipRule";
			param.Value = zipRule;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@AddressRule";
			param.Value = addressRule;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@CitiesRule";
			param.Value = citiesRule;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int numRowsAffected = -1;

			try
			{
				numRowsAffected = BaseDB.ExecuteNonQuery(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return "true" if at least one row was affected
			return (numRowsAffected != -1);
		}

		/// <summary>
		/// Creates a destination and returns its new ID parsed from the scalar result.
		/// </summary>
		public static int AddNewDestination(string destinationName)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "AddNewDestination";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationName";
			param.Value = destinationName;
			param.DbType = DbType.String;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			int destinationID = 0;

			try
			{
				// Throws rather than returning 0 when the scalar text is not numeric.
				destinationID =  int.Parse(BaseDB.ExecuteScalar(comm));
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the new destination's ID
			return destinationID;
		}

		/// <summary>
		/// Lists the countries linked to a destination.
		/// </summary>
		public static DataTable GetDestinationCountries(int destinationID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetDestinationCountries";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			DataTable destinationCountries = null;

			try
			{
				destinationCountries = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return destinationCountries;
		}

		/// <summary>
		/// Lists the destination's states, limited to one country.
		/// </summary>
		public static DataTable GetDestinationStates(int destinationID, int countryID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetDestinationStates";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@CountryID";
			param.Value = countryID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);


			DataTable destinationStates = null;

			try
			{
				destinationStates = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return destinationStates;
		}

		/// <summary>
		/// Lists the destination's cities, limited to one state.
		/// </summary>
		public static DataTable GetDestinationCities(int destinationID, int stateID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetDestinationCities";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);


			DataTable destinationCities = null;

			try
			{
				destinationCities = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return destinationCities;
		}
		/// <summary>
		/// Lists destinations that include the given city.
		/// </summary>
		public static DataTable GetCityIDDestinations(int cityID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetCityIDDestinations";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@CityID";
			param.Value = cityID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);


			DataTable destinationCities = null;

			try
			{
				destinationCities = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return destinationCities;
		}
		/// <summary>
		/// Lists destinations that include the given state; the local name says cities but holds
		/// this result.
		/// </summary>
		public static DataTable GetStateIDDestinations(int stateID)
		{
			// get a configured DbCommand object
			System.Data.Common.DbCommand comm = BaseDB.CreateCommand();
			// set the stored procedure name
			comm.CommandText = "GetStateIDDestinations";

			// create a new parameter
			System.Data.Common.DbParameter param = comm.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = DbType.Int32;
			param.Direction = ParameterDirection.Input;
			// add the parameter to the parameters collection
			comm.Parameters.Add(param);


			DataTable destinationCities = null;

			try
			{
				destinationCities = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				// rethrow the exception for the calling code to handle
				throw ex;
			}

			// return the query's resultset
			return destinationCities;
		}

		#endregion
	}
}
