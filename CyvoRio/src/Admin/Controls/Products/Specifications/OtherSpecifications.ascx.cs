/*
 * User control whose load handler is empty, so this class adds no behavior of its own on load.
 */
namespace CyvoRio.Admin.Controls.Products.Specifications
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class OtherSpecifications : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
