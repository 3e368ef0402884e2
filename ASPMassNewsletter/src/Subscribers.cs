using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace ASPMassNewsletter
{
	/// <summary>
	/// Summary description for Subscribers.
	/// </summary>
	public class Subscribers
	{
		/// <summary>
		/// Holds no state or members; constructing it has no effect.
		/// </summary>
		public Subscribers()
		{
		}

		/// <summary>
		/// Takes the e-mail address off the subscribers list.
		/// </summary>
		public static void RemoveSubscriber (string email)
		{
			DbCommand cmd = BaseDB.CreateCommand();
			cmd.CommandText = "RemoveSubscriber";

			DbParameter prm;

			prm = cmd.CreateParameter(); prm.ParameterName = "@Email"; prm.Value = email; prm.DbType = DbType.String; prm.Direction = ParameterDirection.Input; cmd.Parameters.Add(prm);

			BaseDB.ExecuteNonQuery(cmd);
		}
	}
}
