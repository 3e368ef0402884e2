/*
 * Declares a class whose only member is an empty public constructor.
 */
using System.Data.SqlClient;
using ASPMAssBase;

namespace GarlaRix
{
	public class AdminValidation
	{
		public AdminValidation()
		{

		}
	}
}
