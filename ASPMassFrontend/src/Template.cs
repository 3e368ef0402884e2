using System;
using System.Data.Common;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;

namespace ASPMassFrontend
{
    /// <summary>
    /// Loads stored mail templates by code.
    /// </summary>
    public class Template
    {
		/// <summary>
		/// Returns the first matching template row, or null when none matches. When the code is
		/// duplicated, only the first row returned is used.
		/// </summary>
		public static DataRow GetTemplate(string templateCode)
		{
			// Create a new DbCommand object
			DbCommand dbCommand = BaseDB.CreateCommand();
			dbCommand.CommandText = "GetTemplate";
			// Create a new input parameter
			DbParameter param = dbCommand.CreateParameter();
			// Add the ParameterName
			param.ParameterName = "@TemplateCode";
			param.Value = templateCode;
			// Add the DbType
			param.DbType = DbType.String;
			// Add the parameter direction
			param.Direction = ParameterDirection.Input;
			// Add the parameter to the parameters of the command
			dbCommand.Parameters.Add(param);
			// Create a new DataTable
			DataTable dbTable;
			try
			{
				// Execute the command and save the results in the DataTable
				dbTable = BaseDB.ExecuteSelect(dbCommand);
			}
			catch (Exception ex)
			{
				// Rethrow the exception
				throw ex;
			}

			// Checked so an unknown code gives null instead of an index exception.
			if (dbTable.Rows.Count > 0)
			{
				return dbTable.Rows[0];
			}
			return null;
		}
    }
}
