/*
 * Backs an error page whose only code work is giving its Front master page the title "Error" on
 * each load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GarlaRix;
using CyvoRio.Admin;
using CyvoRio.Admin.Controls;

namespace CyvoRio.Errors
{
    public class Error : System.Web.UI.Page
    {
        public Front Master
        {
            get
            {
                // The direct cast throws InvalidCastException if the page sits under a master of
                // another type.
                return (Front)base.Master;
            }
        }

        /// <summary>
        /// Sets only the title; the message comes from the markup.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.SetTitle("Error");
        }
    }
}
