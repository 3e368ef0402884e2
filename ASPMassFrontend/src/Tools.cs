/*
 * Maps an ID to a directory name in steps of 1000.
 */
using System;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Tools
    /// </summary>
    public class Tools
    {
        public static string GetDirectotyID(int ID)
        {
            Int32 baseint = 1000;
            // Integer division truncates first: ID 2345 gives 2, so the result is "3000"; 999
            // gives "1000", and 1000 gives "2000".
            double newres = ID / 1000;
            double whole = Math.Floor(newres);
            double newbase = (whole * 1000) + 1000;
            baseint = Convert.ToInt32(newbase);
            return baseint.ToString();
        }
    }
}
