namespace CyvoRio.Cms
{
    public partial class Contact
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageContent;
        protected global::System.Web.UI.HtmlControls.HtmlTable ContactTable;
        protected global::System.Web.UI.WebControls.TextBox YourEmailtb;
        protected global::System.Web.UI.WebControls.TextBox FullNametb;
        protected global::System.Web.UI.WebControls.TextBox Subjecttb;
        protected global::System.Web.UI.WebControls.TextBox Messagetb;
        protected global::System.Web.UI.HtmlControls.HtmlTable ResultTable;
        protected global::System.Web.UI.WebControls.Label Resulttb;
    }
}
