using System;
using System.Data;
using ASPMAssBase;

namespace ASPMassFrontend
{
	/// <summary>
	/// Intercepts calls to the Web server made with URLs in the ASPMass form.
	/// </summary>
	public class URL
	{
        /// <summary>
        /// The types of URLs used by ASPMass.
        /// </summary>
        public enum URLType
        {
            /// <summary>
            /// These numbers are not the URLType codes stored in the database; GetURL maps those
            /// codes by value in its switch.
            /// </summary>
            Category = 0,
            Manufacturer = 1,
            Product = 2,
            Unknown = 3
        }

        /// <summary>
        /// Traslates the provided URL into a valid ID.
        /// </summary>
        /// <param name="url">
        /// The URL to be traslated.
        /// In the URL, the "/" are replaced with underscores
        /// and the spaces are replaced with dashes.
        /// </param>
        /// <param name="urlType">
        /// Returns the type of the URL.
        /// </param>
        /// <returns>
        /// If the query is successful, function returns the ID.
        /// If URL not found, returns 0.
        /// </returns>
        public static int GetURL(string url, out URLType urlType)
        {
            // Holds the ID to be returned
            int ID = 0;

            // Assume the worst (URL type unknown)
            urlType = URLType.Unknown;

            // Get the row into a data table
            System.Data.Common.DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "GetURL";
            // build @URL parameter
            System.Data.Common.DbParameter parameterURL =
                    dbCommand.CreateParameter();
            parameterURL.ParameterName = "@URL";
            parameterURL.Value = url;
            parameterURL.DbType = DbType.String;
            parameterURL.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameterURL);

            // Zero rows, or more than one, leave ID at 0 and the type Unknown, so a missing URL
            // and an ambiguous one look the same to the caller. A non-numeric ID also yields 0,
            // because TryParse sets its output to 0 on failure.
            DataTable dtblRow;
            try
            {
                dtblRow = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // if one row has been returned, get the ID
            if (dtblRow.Rows.Count == 1)
            {
                // we should be able to retrieve an ID
                if (int.TryParse(dtblRow.Rows[0]["ID"].ToString(), out ID))
                {
                    // also retrieve the type for the ID
                    switch (dtblRow.Rows[0]["URLType"].ToString())
                    {
                        // Database code "1" means Product, even though Product is 2 in the enum.
                        // Map each code here and never cast the stored code to URLType.
                        case "1":
                            urlType = URLType.Product;
                            break;
                        case "2":
                            urlType = URLType.Category;
                            break;
                        case "3":
                            urlType = URLType.Manufacturer;
                            break;
                        // Any other code, including an empty column, reports Unknown while still
                        // returning the parsed ID.
                        default:
                            urlType = URLType.Unknown;
                            break;
                    }
                }
            }

            // return the found result
            return ID;
        } // GetURL
	}
}
