namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;
	
	/// <summary>
	/// Summary description for AdminTemplates.
	/// </summary>
	public class AdminTemplates
	{
		/// <summary>
		/// Returns the first matching row, or null when the procedure gives no rows. Any further
		/// rows are ignored.
		/// </summary>
		public static DataRow GetTemplate(string templateCode)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetTemplate";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@TemplateCode";
			par.Value = templateCode;
			par.DbType = System.Data.DbType.String;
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
			if (resultTable.Rows.Count > 0)
			{
				return resultTable.Rows[0];
			}
			else
				return null;
		}

		public static bool UpdateTemplate(string templateCode, string templateContent)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateTemplate";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@TemplateCode";
			par.Value = templateCode;
			par.DbType = System.Data.DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@TemplateContent";
			par.Value = templateContent;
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
			// Any result other than -1 counts as saved, including 0.
			return (resultCode != -1);
		}
	}
}
