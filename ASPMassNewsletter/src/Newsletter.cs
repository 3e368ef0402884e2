/*
 * Each public static method wraps one database command. It gets a command from BaseDB, sets the
 * command text to the operation's name, attaches typed input parameters, and runs it through
 * BaseDB as a scalar, a select or a non-query. The class has no fields, so calls share no state
 * and need no set order. Caught exceptions are thrown again, so database failures reach the
 * caller. Reads return raw DataRow or DataTable values for callers to pick columns from.
 */
using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace ASPMassNewsletter
{
	/// <summary>
	/// Summary description for Newsletter.
	/// </summary>
	public class Newsletter
	{				
		/// <summary>
		/// Creates a newsletter record and returns the integer id that the command yields as its
		/// scalar result.
		/// </summary>
		public static int CreateNewsletter (string newsletterName, string newsletterSubject, bool trackIt, DateTime startdate, DateTime enddate, string emailContent, string groups)
		{
			int id= 0;
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "CreateNewsletter";

			DbParameter prm;

			// UpdateNewsletter sends these same seven values after an id, under the same parameter
			// names and DbTypes.
			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterName"; prm.Value = newsletterName; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterSubject"; prm.Value = newsletterSubject; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@TrackNewsletter"; prm.Value = trackIt; prm.DbType = DbType.Boolean; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@StartDate"; prm.Value = startdate; prm.DbType = DbType.DateTime; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@EndDate"; prm.Value = enddate; prm.DbType = DbType.DateTime; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@EmailContent"; prm.Value = emailContent; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			// groups travels as one string value, and the code here does no splitting or checking
			// of it.
			prm = cmd.CreateParameter(); prm.ParameterName = "@Groups"; prm.Value = groups; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);

			try
			{
				// The scalar is parsed with int.Parse, so a non-numeric result throws
				// FormatException and no id is returned.
				id = int.Parse(BaseDB.ExecuteScalar(cmd));
			}
			catch (Exception ex)
			{
				throw (ex);
			}

			return (id);
		}

		/// <summary>
		/// Looks up one newsletter by its integer id.
		/// </summary>
		public static DataRow GetNewsletter (int newsID)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetNewsletter";

			DbParameter prm;

			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterID"; prm.Value = newsID; prm.DbType = DbType.Int32; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			
			DataTable dt;
			try
			{
				dt = BaseDB.ExecuteSelect(cmd);
			}
			catch (Exception ex)
			{
				throw (ex);
			}


			// Only the first row is used, and any further rows are ignored. With zero rows the
			// result is null, so callers must check before reading columns.
			if (dt.Rows.Count>0)
				return (dt.Rows[0]);
			else
				return (null);
		}

		/// <summary>
		/// Returns the newsletter whose GUID the public view link carries, or null when none
		/// matches.
		/// </summary>
		public static DataRow GetNewsletterByGUID (string newsletterGUID)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetNewsletterByGUID";

			DbParameter prm;

			// The GUID is sent as text (DbType.String), not as a Guid value.
			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterGUID"; prm.Value = newsletterGUID; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);

			// There is no try block here, unlike the other reads, but a failure still propagates
			// to the caller.
			DataTable dt = BaseDB.ExecuteSelect(cmd);

			if (dt.Rows.Count>0)
				return (dt.Rows[0]);
			else
				return (null);
		}

		/// <summary>
		/// Sends the newsletter id plus all seven values that CreateNewsletter takes, and reports
		/// the outcome of the non-query.
		/// </summary>
		public static bool UpdateNewsletter (int newsletterID, string newsletterName, string newsletterSubject, bool trackIt, DateTime startdate, DateTime enddate, string emailContent, string groups)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateNewsletter";

			DbParameter prm;

			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterID"; prm.Value = newsletterID; prm.DbType = DbType.Int32; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterName"; prm.Value = newsletterName; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterSubject"; prm.Value = newsletterSubject; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@TrackNewsletter"; prm.Value = trackIt; prm.DbType = DbType.Boolean; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@StartDate"; prm.Value = startdate; prm.DbType = DbType.DateTime; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@EndDate"; prm.Value = enddate; prm.DbType = DbType.DateTime; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@EmailContent"; prm.Value = emailContent; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@Groups"; prm.Value = groups; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);

			int retval = -1;
			try
			{
				retval = BaseDB.ExecuteNonQuery(cmd);
			}
			catch (Exception ex)
			{
				throw (ex);
			}


			// Only a result of exactly -1 maps to false. For example, retval 0 gives true, 3 gives
			// true and -1 gives false. Because exceptions are rethrown, the starting -1 is
			// returned only when BaseDB itself yields -1.
			return (retval == -1 ? false : true);
		}

		/// <summary>
		/// Passes the id and groups to the command, then applies the same -1 rule as
		/// UpdateNewsletter to decide the bool.
		/// </summary>
		public static bool SendNewsletter (int newsletterID, string groups)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "SendNewsletter";

			DbParameter prm;

			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterID"; prm.Value = newsletterID; prm.DbType = DbType.Int32; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@Groups"; prm.Value = groups; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);

			int retval = -1;
			try
			{
				retval = BaseDB.ExecuteNonQuery(cmd);
			}
			catch (Exception ex)
			{
				throw (ex);
			}


			return (retval == -1 ? false : true);
		}

		/// <summary>
		/// The only input is a start date with no id, so the command decides from that date alone
		/// which rows it affects.
		/// </summary>
		public static bool DeleteNewsletter (DateTime startDate)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "DeleteNewsletter";

			DbParameter prm;

			// The date goes over as DbType.DateTime with whatever time part the caller's value
			// carries.
			prm = cmd.CreateParameter(); prm.ParameterName = "@StartDate"; prm.Value = startDate; prm.DbType = DbType.DateTime; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);

			int retval = -1;
			try
			{
				retval = BaseDB.ExecuteNonQuery(cmd);
			}
			catch (Exception ex)
			{
				throw (ex);
			}


			return (retval == -1 ? false : true);
		}

		/// <summary>
		/// Targets one address tied to a newsletter, matched by id and email together, and applies
		/// the same -1 rule for its result.
		/// </summary>
		public static bool DeleteNewsletterAditionalEmail (int newsletterID, string email)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "DeleteNewsletterAditionalEmail";

			DbParameter prm;

			prm = cmd.CreateParameter(); prm.ParameterName = "@NewsletterID"; prm.Value = newsletterID; prm.DbType = DbType.Int32; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			prm = cmd.CreateParameter(); prm.ParameterName = "@Email"; prm.Value = email; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);
			
			int retval = -1;
			try
			{
				retval = BaseDB.ExecuteNonQuery(cmd);
			}
			catch (Exception ex)
			{
				throw (ex);
			}


			return (retval == -1 ? false : true);
		}
        

		/// <summary>
		/// Takes no parameters and returns whatever table BaseDB.ExecuteSelect produces, with no
		/// filtering or empty check here.
		/// </summary>
		public static DataTable GetPendingNewsletters ()
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetPendingNewsletters";

			try
			{
				return (BaseDB.ExecuteSelect(cmd));
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}


	}
}
