namespace CyvoRio.Admin.Controls
{
    public partial class Path
    {
        protected global::System.Web.UI.WebControls.HyperLink AdminHomePath;
        protected global::System.Web.UI.WebControls.HyperLink ParentPath;
        protected global::System.Web.UI.WebControls.Label CurrentPath;
    }
}
