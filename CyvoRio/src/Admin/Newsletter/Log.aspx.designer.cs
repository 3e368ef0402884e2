namespace CyvoRio.Admin.Newsletter
{
    public partial class Log
    {
        protected global::System.Web.UI.WebControls.GridView NewsletterLog;
        protected global::System.Web.UI.WebControls.SqlDataSource NewsletterLogDS;
    }
}
