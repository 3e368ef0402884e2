namespace CyvoRio.Admin.Controls
{
    public partial class Debug
    {
        protected global::System.Web.UI.WebControls.ListView ErrorList;
        protected global::System.Web.UI.WebControls.ListView InfoList;
    }
}
