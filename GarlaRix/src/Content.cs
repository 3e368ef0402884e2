/*
 * Data access for admin-edited content pages and for replies to product requests and site
 * contacts. Each public static method creates a fresh command from BaseDB.CreateCommand, sets its
 * text to a routine name and attaches typed input parameters. It then runs the command with
 * ExecuteSelect, ExecuteScalar or ExecuteNonQuery. Lookups return a DataTable or a single DataRow,
 * writes return a bool based on the affected-row count, and AddNewContentPage returns the new page
 * ID. No state is shared between calls, and any exception from BaseDB is rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using ASPMAssBase;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Timers;
using Microsoft.Win32;

namespace GarlaRix 
{
    public class Content
    {
        public static int AddNewContentPage(string pageURL, string pageTitle, string description)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "AddNewContentPage";
            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageURL";
            t_param.Value = pageURL;
            // DbType.String declares the value as variable-length Unicode text.
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageTitle";
            t_param.Value = pageTitle;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Description";
            t_param.Value = description;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param); 

            int newPageID = 0;

            try
            {
                // ExecuteScalar's text result is parsed as an int. Text that is not an integer
                // makes int.Parse throw, and the catch rethrows that exception, so a failed parse
                // never returns the initial 0.
                newPageID = int.Parse(BaseDB.ExecuteScalar(aCommand));
            }
            catch (Exception e)
            {
                throw e;
            }

            return newPageID;
        }

        /// <summary>
        /// Returns whatever table ExecuteSelect produces for the ID, with no row-count check.
        /// GetProductRequest and GetSiteContact, by contrast, reduce their result to one row.
        /// </summary>
        public static DataTable GetPageData(int pageID)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "GetPageData";
            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageID";
            t_param.Value = pageID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            DataTable dtResult;

            try
            {
                dtResult = BaseDB.ExecuteSelect(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            return dtResult;
        }

        public static DataTable GetPageDataByURL(string url)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "GetPageDataByURL";
            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageURL";
            t_param.Value = url;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            DataTable dtResult;

            try
            {
                dtResult = BaseDB.ExecuteSelect(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            return dtResult;
        }

        /// <summary>
        /// All five values are sent together and there is no partial-update path, so a caller
        /// changing one field still has to supply the others.
        /// </summary>
        public static bool UpdatePageContent(int pageID, string pageURL, string pageTitle, string description, string content)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "UpdatePageContent";

            DbParameter t_param;
            
            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageID";
            t_param.Value = pageID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageURL";
            t_param.Value = pageURL;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageTitle";
            t_param.Value = pageTitle;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Description";
            t_param.Value = description;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);   

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Content";
            t_param.Value = content;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);    
                
            int result = -1;    

            try
            {
                result = BaseDB.ExecuteNonQuery(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            // -1 is the only failure value. Any other count from ExecuteNonQuery, including 0,
            // gives true, so true does not prove a row changed.
            return (result != -1);
        }

        /// <summary>
        /// Deletes a page by ID using the same -1 test as UpdatePageContent, so a count of 0 still
        /// yields true.
        /// </summary>
        public static bool DeleteContentPage(int pageID)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "DeleteContentPage";

            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@PageID";
            t_param.Value = pageID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            int result = -1;

            try
            {
                result = BaseDB.ExecuteNonQuery(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            return (result != -1);
        }

        /// <summary>
        /// Looks up a product request by ID and narrows the resulting table to its first row.
        /// </summary>
        public static DataRow GetProductRequest(int reqID)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "GetProductRequest";
            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@RequestID";
            t_param.Value = reqID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            DataTable dtResult;

            try
            {
                dtResult = BaseDB.ExecuteSelect(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            // An empty result gives null rather than an exception, so callers must check for null.
            // If the routine returns several rows, all but the first are dropped.
            if (dtResult.Rows.Count > 0)
            {
                return dtResult.Rows[0];
            }
            else
                return null;

        }

        public static bool ReplyToProductRequest(int reqID, string request, string subject)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "ReplyToProductRequest";

            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@RequestID";
            t_param.Value = reqID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Request";
            t_param.Value = request;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Subject";
            t_param.Value = subject;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            int result = -1;

            try
            {
                result = BaseDB.ExecuteNonQuery(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            return (result != -1);
        }

        /// <summary>
        /// The site-contact counterpart of GetProductRequest, with the same first-row-or-null
        /// handling but a different routine.
        /// </summary>
        public static DataRow GetSiteContact(int reqID)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "GetSiteContact";
            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@ContactID";
            // The argument is named reqID but is bound to @ContactID, so it must hold a contact
            // ID, not a product-request ID.
            t_param.Value = reqID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            DataTable dtResult;

            try
            {
                dtResult = BaseDB.ExecuteSelect(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dtResult.Rows.Count > 0)
            {
                return dtResult.Rows[0];
            }
            else
                return null;
        }

        public static bool ReplyToSiteContact(int reqID, string request, string subject)
        {
            DbCommand aCommand = BaseDB.CreateCommand();
            aCommand.CommandText = "ReplyToSiteContact";

            DbParameter t_param;

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@ContactID";
            t_param.Value = reqID;
            t_param.DbType = DbType.Int32;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Request";
            t_param.Value = request;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            t_param = aCommand.CreateParameter();
            t_param.ParameterName = "@Subject";
            t_param.Value = subject;
            t_param.DbType = DbType.String;
            t_param.Direction = ParameterDirection.Input;
            aCommand.Parameters.Add(t_param);

            int result = -1;

            try
            {
                result = BaseDB.ExecuteNonQuery(aCommand);
            }
            catch (Exception e)
            {
                throw e;
            }

            // Returns true unless ExecuteNonQuery reported -1. Errors never reach this line
            // because the catch rethrows them.
            return (result != -1);
        }
    }
}
