/*
 * Admin home page: it requires an admin login through the master page and marks the Home section.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;
using CyvoRio;

namespace CyvoRio.Admin
{
  /// <summary>
  /// Summary description for Default
  /// </summary>
  public partial class Default : System.Web.UI.Page
  {
    /// <summary>
    /// Returns the master page as the admin Master type, so its login and section methods can be
    /// called.
    /// </summary>
    public new Master Master
    {
      get { return (Master)base.Master; }
     
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
      Master.CheckLogedIn();
      Master.SetSectionName("Home");

    }
  }
}
