/*
 * Maps a numeric ID to the upper bound of its block of 1000 and returns that bound as a string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Net.Mail;

namespace GarlaRix 
{
    public class AdminTools
    {
        public AdminTools()
        {
        }

        // Calculates the directory ID of a certain ID
        public static string GetDirectotyID(int ID)
        {
            int nID = 1000;
            // ID / 1000 is integer division, so Math.Floor changes nothing. For example, 2345
            // gives 2 and then 3000, 999 gives 0 and then 1000, and 1000 gives 1 and then 2000.
            double tmp = ID / 1000;
            double tmp2 = (Math.Floor(tmp) * 1000) + 1000;

            nID = Convert.ToInt32(tmp2);

            return nID.ToString();

        }

    }

}
