namespace CyvoRio.Admin.Administration
{
    public partial class Tools
    {
        protected global::System.Web.UI.WebControls.TextBox SendAftertb;
    }
}
