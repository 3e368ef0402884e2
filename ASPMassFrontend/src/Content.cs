/*
 * Looks up page data by URL through the GetPageDataByURL database command, passing the URL as a
 * string input parameter, and returns the first matching row or null.
 */
using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace ASPMassFrontend
{ 
    public class Content
    {
		public static DataRow GetPageDataByURL(string url)
		{
            DbCommand  dbCommand=BaseDB.CreateCommand();
            dbCommand.CommandText = "GetPageDataByURL";
            DbParameter parameter =dbCommand.CreateParameter();
            parameter.ParameterName = "@PageURL";
            parameter.Value = url;
            parameter.DbType = DbType.String;
            parameter.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameter);

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Only the first row is used, so if several rows match the URL the rest are dropped;
            // an empty result gives null.
            if (dataTable.Rows.Count > 0) {

                DataRow result = dataTable.Rows[0];

                return result;
            
            }
            else return null;
            
           
		}
    }

}
