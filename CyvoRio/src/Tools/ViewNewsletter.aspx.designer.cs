namespace CyvoRio.Tools
{
    public partial class ViewNewsletter
    {
        protected global::System.Web.UI.WebControls.Label PageTitlelbl;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell PageContent;
    }
}
