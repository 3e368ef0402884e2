/*
 * A user control with ErrorList and InfoList list views whose Page_Load is empty, so this
 * code-behind binds and sets nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GarlaRix;

namespace CyvoRio.Admin.Controls
{
    public partial class Debug : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
