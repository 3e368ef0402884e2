using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Tools
{
    public partial class ViewNewsletter : System.Web.UI.Page
    {
        /// <summary>
        /// No code-behind work; the markup alone renders this page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
