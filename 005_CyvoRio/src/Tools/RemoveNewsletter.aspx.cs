using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Tools
{
public class RemoveNewsletter : System.Web.UI.Page
{
    /// <summary>
    /// Empty handler; the page does nothing on the server.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
}
