/*
 * Reads and changes user records through named database commands, and mails account letters whose
 * links carry an encrypted key that expires. Each data method builds a command from
 * BaseDB.CreateCommand, sets its text to a name, adds typed input parameters, and runs it through
 * BaseDB's ExecuteSelect, ExecuteNonQuery or ExecuteScalar, rethrowing any exception. Reads return
 * the resulting DataTable, updates return false only when the run reports -1, and AddNewUser
 * returns the parsed scalar. Letters go out from a Send method through GetLetterKey and
 * SendLetter; GetLetterUserID later reads a key back and accepts it only for the same template
 * before it expires.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net.Mail;

using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Evaluant.Calculator;

using ASPMAssBase;

namespace GarlaRix {
	/// <summary>
	/// Has no fields, so its members share only the database and configuration; every member except
	/// the empty constructor is static and can be called without an instance.
	/// </summary>
	public class AdminUsers
	{
		
		public AdminUsers()
		{
		}
		
		#region GetInfo
		
		public static System.Data.DataTable GetUserData( int userID )
		{
			// The command text is just a name, so how it runs is settled by the command
			// BaseDB.CreateCommand hands back.
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserData";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			// Parameter names must match the ones the database routine expects; with a provider
			// that binds by position, such as OleDb, the order of the Add calls is what counts
			// instead.
			param.ParameterName = "@UserID";
			param.Value = userID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				// Every exception from the run is rethrown, so the method returns only when
				// ExecuteSelect succeeded.
				throw e;
			}

			return result;
		}

		/// <summary>
		/// Same shape as GetUserData, running GetUserOptions for the one user ID.
		/// </summary>
		public static System.Data.DataTable GetUserOptions( int userID )
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserOptions";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}

			return result;
		}

		/// <summary>
		/// Same shape as GetUserData, running GetUserShipping for the one user ID.
		/// </summary>
		public static System.Data.DataTable GetUserShipping( int userID )
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserShipping";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}

			return result;
		}

		/// <summary>
		/// Same shape as GetUserData, running GetUserShippingOptions for the one user ID.
		/// </summary>
		public static System.Data.DataTable GetUserShippingOptions( int userID )
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserShippingOptions";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}

			return result;
		}

		/// <summary>
		/// Same shape as GetUserData, running GetUserBilling for the one user ID.
		/// </summary>
		public static System.Data.DataTable GetUserBilling( int userID )
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserBilling";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}

			return result;
		}

		/// <summary>
		/// Same shape as GetUserData, running GetUserBillingOptions for the one user ID.
		/// </summary>
		public static System.Data.DataTable GetUserBillingOptions( int userID )
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserBillingOptions";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}

			return result;
		}


		#endregion

		#region ChangeInfo

		/// <summary>
		/// Sets one option field of a user to a value given by ID, sending three Int32 parameters;
		/// UpdateUserOptionFieldValue is the same call with a string value.
		/// </summary>
		public static bool UpdateUserOptionFieldValueID( int userid, int fieldID, int fieldValueID ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserOptionFieldValueID";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldValueID";
			param.Value = fieldValueID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			// The -1 start is always overwritten or skipped by the rethrow, so the result only
			// mirrors what ExecuteNonQuery reported.
			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			// Only -1 gives false; for example 1 affected row gives true, and so does 0, so true
			// does not prove a row changed.
			return !(result == -1);
		}

		public static bool UpdateUserOptionFieldValue( int userid, int fieldID, string fieldValue ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserOptionFieldValue";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldValue";
			param.Value = fieldValue;
			// A null fieldValue is set as Value unchanged, not as DBNull.Value; with SqlClient
			// that counts as the parameter not being supplied, so callers should pass a string.
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Billing counterpart of UpdateUserOptionFieldValueID, differing only in the command name.
		/// </summary>
		public static bool UpdateUserBillingFieldValueID( int userid, int fieldID, int fieldValueID ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserBillingFieldValueID";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldValueID";
			param.Value = fieldValueID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Billing counterpart of UpdateUserOptionFieldValue, differing only in the command name.
		/// </summary>
		public static bool UpdateUserBillingFieldValue( int userid, int fieldID, string fieldValue ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserBillingFieldValue";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldValue";
			param.Value = fieldValue;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Shipping counterpart of UpdateUserOptionFieldValueID, differing only in the command
		/// name.
		/// </summary>
		public static bool UpdateUserShippingFieldValueID( int userid, int fieldID, int fieldValueID ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserShippingFieldValueID";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldValueID";
			param.Value = fieldValueID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Shipping counterpart of UpdateUserOptionFieldValue, differing only in the command name.
		/// </summary>
		public static bool UpdateUserShippingFieldValue( int userid, int fieldID, string fieldValue ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserShippingFieldValue";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FieldValue";
			param.Value = fieldValue;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Unlike the other reads it is keyed by a field ID, not a user ID, and returns whatever
		/// rows GetUserFieldValues yields for that field.
		/// </summary>
		public static System.Data.DataTable GetUserFieldValues( int fieldID )
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "GetUserFieldValues";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@FieldID";
			param.Value = fieldID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add(param);

			System.Data.DataTable result;

			try
			{
				result = BaseDB.ExecuteSelect( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}

			return result;
		}
		/// <summary>
		/// Sends the new password string to UpdateUserPassword as given, with the same -1 rule for
		/// the result.
		/// </summary>
		public static bool UpdateUserPassword( int userid, string newPassword ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateUserPassword";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@NewPassword";
			param.Value = newPassword;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// The flag travels as DbType.Boolean; the result follows the same -1 rule as the other
		/// updates.
		/// </summary>
		public static bool SetSameAsBilling( int userid, bool sameAsBilling ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "SetSameAsBilling";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@SameAsBilling";
			param.Value = sameAsBilling;
			param.DbType = System.Data.DbType.Boolean;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Writes email, full name, phone and the active flag in one call, so a caller changing one
		/// of them must still pass current values for the rest.
		/// </summary>
		public static bool UpdateContactInformation( int userid, string email, string fullName, string phone, bool active ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateContactInformation";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@Email";
			param.Value = email;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullName;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@Phone";
			param.Value = phone;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@Active";
			param.Value = active;
			param.DbType = System.Data.DbType.Boolean;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		public static bool UpdateShippingInformation( int userid, string address, string fullName, int countryID, int stateID, int cityID, string otherCityName, string zipCode ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateShippingInformation";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@Address";
			param.Value = address;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullName;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@CountryID";
			param.Value = countryID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@CityID";
			// City, state and country go as Int32 IDs, while otherCityName carries a city as free
			// text alongside cityID.
			param.Value = cityID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@OtherCity";
			param.Value = otherCityName;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@ZipCode";
			param.Value = zipCode;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Mirrors UpdateShippingInformation field for field, differing only in the command name.
		/// </summary>
		public static bool UpdateBillingInformation( int userid, string address, string fullName, int countryID, int stateID, int cityID, string otherCityName, string zipCode ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "UpdateBillingInformation";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@Address";
			param.Value = address;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullName;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@CountryID";
			param.Value = countryID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@StateID";
			param.Value = stateID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@CityID";
			param.Value = cityID;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@OtherCity";
			param.Value = otherCityName;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@ZipCode";
			param.Value = zipCode;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Deletes by user ID alone; the same -1 rule means a call for an ID with no row still
		/// returns true unless the run reports -1.
		/// </summary>
		public static bool DeleteUser( int userid ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "DeleteUser";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@UserID";
			param.Value = userid;
			param.DbType = System.Data.DbType.Int32;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			int result = -1;
			try
			{
				result = BaseDB.ExecuteNonQuery( cmd );
			}
			catch( Exception e )
			{
				throw e;
			}
			return !(result == -1);
		}

		/// <summary>
		/// Mails the user the "activation" template, whose ActivationLink opens the page that makes
		/// the account active.
		/// </summary>
		public static bool SendActivationLetter( int userid )
		{
			// The key is made with the same "activation" code that the activation page must pass
			// to GetLetterUserID, or the key is rejected there.
			return SendLetter( userid, "activation", "ActivationLink", "/Tools/Activate.aspx?Key=" + GetLetterKey( userid, "activation" ) );
		}

		/// <summary>
		/// Mails the user the "welcome" template, whose LoginLink opens the login page.
		/// </summary>
		public static bool SendWelcomeLetter( int userid )
		{
			// Carries no key, because the login page needs no proof of which user the letter went
			// to.
			return SendLetter( userid, "welcome", "LoginLink", "/Users/Login.aspx" );
		}

		/// <summary>
		/// Mails the user the "passwordreset" template, whose PasswordResetLink opens the page where
		/// a new password is set.
		/// </summary>
		public static bool SendPasswordReset( int userid )
		{
			// The key is tied to "passwordreset", so an activation key cannot be reused on the
			// reset page and the reverse.
			return SendLetter( userid, "passwordreset", "PasswordResetLink", "/Tools/ResetPassword.aspx?Key=" + GetLetterKey( userid, "passwordreset" ) );
		}

		/// <summary>
		/// Sends the template as an HTML mail through the SMTP settings, with UserFullName and the
		/// link variable (the site URL followed by page) replaced.
		/// </summary>
		private static bool SendLetter( int userid, string templateCode, string linkVariable, string page )
		{
			// Takes the first row only; with no row for the ID, Rows[0] throws before any mail is
			// built.
			DataRow user = GetUserData( userid ).Rows[0];
			// The template row supplies the subject from TemplateName and the body from
			// TemplateContent.
			DataRow template = AdminTemplates.GetTemplate( templateCode );

			// Sender is the NewsletterEmail setting for every letter; the recipient is the user's
			// stored Email.
			MailMessage message = new MailMessage( Configuration.GetKey( "NewsletterEmail" ), user["Email"].ToString() );
			message.Subject = template["TemplateName"].ToString();
			// Replace swaps every occurrence: first UserFullName with the HTML-encoded name, since
			// the body is HTML, then linkVariable with the SiteUrl setting followed by page; for
			// the welcome letter each "LoginLink" becomes SiteUrl plus "/Users/Login.aspx".
			message.Body = template["TemplateContent"].ToString().Replace( "UserFullName", HttpUtility.HtmlEncode( user["FullName"].ToString() ) )
				.Replace( linkVariable, Configuration.GetKey( "SiteUrl" ) + page );
			message.IsBodyHtml = true;

			// Host and port come from the SMTPServer and SMTPPort settings; turning off
			// UseDefaultCredentials keeps the process's Windows credentials from being sent.
			SmtpClient client = new SmtpClient( Configuration.GetKey( "SMTPServer" ), Configuration.GetKeyInt( "SMTPPort" ) );
			client.UseDefaultCredentials = false;
			// Send throws when delivery fails, so the true below is reached only after a send that
			// raised no error.
			client.Send( message );
			return true;
		}

		/// <summary>
		/// A key for a letter link that holds the user ID and the template code, valid for two days.
		/// </summary>
		private static string GetLetterKey( int userid, string templateCode )
		{
			// The ticket stores the user ID as its name and the template code as its user data,
			// expiring two days after now; for user 42 and "activation" it holds "42" and
			// "activation". Encrypt protects it with the site's machine key, and UrlEncode lets it
			// sit in a query string.
			return HttpUtility.UrlEncode( FormsAuthentication.Encrypt( new FormsAuthenticationTicket( 1, userid.ToString(), DateTime.Now, DateTime.Now.AddDays( 2 ), false, templateCode ) ) );
		}

		/// <summary>
		/// The user ID held by a letter key of the template, or 0 when the key is not one, is of
		/// another template or has expired.
		/// </summary>
		public static int GetLetterUserID( string key, string templateCode )
		{
			FormsAuthenticationTicket ticket;
			try
			{
				// Decrypt throws on empty or malformed input; catching that here turns it into the
				// same 0 as a bad key.
				ticket = FormsAuthentication.Decrypt( key );
			}
			catch( Exception )
			{
				return 0;
			}
			// Decrypt may also return null; an expired ticket or one made for another template
			// gives 0, so a key for user 42 made for "activation" yields 0 when asked for with
			// "passwordreset".
			if( ticket == null || ticket.Expired || ticket.UserData != templateCode )
				return 0;
			// The name was written from an int by GetLetterKey, so a ticket that passed the checks
			// above parses back to that user ID.
			return int.Parse( ticket.Name );
		}

		/// <summary>
		/// Adds a user from email and full name and returns the single value the AddNewUser command
		/// yields, parsed as an integer.
		/// </summary>
		public static int AddNewUser( string email, string fullname ) 
		{
			System.Data.Common.DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "AddNewUser";

			System.Data.Common.DbParameter param = cmd.CreateParameter();
			param.ParameterName = "@Email";
			param.Value = email;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			param = cmd.CreateParameter();
			param.ParameterName = "@FullName";
			param.Value = fullname;
			param.DbType = System.Data.DbType.String;
			param.Direction = System.Data.ParameterDirection.Input;
			cmd.Parameters.Add( param );

			// Any failure, including int.Parse given a null or non-numeric value, is rethrown, so
			// the 0 start is never returned.
			int result = 0;
			try
			{
				result = int.Parse( BaseDB.ExecuteScalar( cmd ) );
			}
			catch( Exception e )
			{
				throw e;
			}
			return result;
		}


		#endregion

	}
}
