using System;
using System.Data;

namespace ASPMassFrontend
{
	/// <summary>
    /// Utilitary methods for GetURL and GetCategoriesInfo.
	/// </summary>
	public class Root
	{
        /// <summary>
        /// Creates a DataTable.
        /// </summary>
        /// <returns>The DataTable object</returns>
        public static DataTable MakeRootsTable()
        {
            DataTable rootsTable = new DataTable();
            // Both columns hold strings, so rows added as value arrays must give the name first
            // and the URL second.
            rootsTable.Columns.Add(new DataColumn("Name", Type.GetType("System.String")));
            rootsTable.Columns.Add(new DataColumn("URL", Type.GetType("System.String")));
            return rootsTable;
        }
	}
}
