/*
 * Looks up the places attached to a destination. Each method sends one or two integer IDs to a
 * named database command through ASPMAssBase.BaseDB and returns the result table unchanged. Three
 * methods narrow from a destination to its countries, then to states within a country, then to
 * cities within a state. Two more go the other way and list destinations for a given city or
 * state. None of them inspects the rows, so empty results and unknown IDs are left to the caller,
 * and any exception from the helper is rethrown.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Destinations
    /// </summary>
    public class Destinations
    {
        /// <summary>
        /// Sends only the destination ID, with no country or state filter.
        /// </summary>
        public static DataTable GetDestinationCountries(int destinationID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetDestinationCountries";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@DestinationID";
            param.Value = destinationID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            DataTable resultTable;
            try
            {
                // If the helper throws, resultTable is never assigned and the exception
                // propagates, so this method never returns null on error.
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultTable;
        }


        /// <summary>
        /// Both IDs are sent as Int32 inputs, so the result is limited to one destination and one
        /// country together.
        /// </summary>
        public static DataTable GetDestinationStates(int destinationID, int countryID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetDestinationStates";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@DestinationID";
            param.Value = destinationID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@CountryID";
            param.Value = countryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);


            DataTable resultTable;
            try
            {
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultTable;
        }

        public static DataTable GetDestinationCities(int destinationID, int stateID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetDestinationCities";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@DestinationID";
            param.Value = destinationID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            param = comm.CreateParameter();
            param.ParameterName = "@StateID";
            param.Value = stateID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);


            DataTable resultTable;
            try
            {
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultTable;
        }

        /// <summary>
        /// Reverse lookup: starts from one city ID and returns the destination rows the command
        /// finds for it, with no destination ID involved.
        /// </summary>
        public static DataTable GetCityIDDestinations(int cityID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetCityIDDestinations";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@CityID";
            param.Value = cityID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);


            DataTable resultTable;
            try
            {
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultTable;
        }

        public static DataTable GetStateIDDestinations(int stateID)
        {
            DbCommand comm = ASPMAssBase.BaseDB.CreateCommand();
            comm.CommandText = "GetStateIDDestinations";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@StateID";
            param.Value = stateID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);


            DataTable resultTable;
            try
            {
                resultTable = ASPMAssBase.BaseDB.ExecuteSelect(comm);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultTable;
        }
    }
}
