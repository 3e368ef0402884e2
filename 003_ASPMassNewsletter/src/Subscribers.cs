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
	}
}
