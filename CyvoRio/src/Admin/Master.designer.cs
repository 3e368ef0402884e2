namespace CyvoRio.Admin
{
    public partial class Master
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlTitle TitleTag;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton prodNameSearchLK;
        protected global::System.Web.UI.WebControls.LinkButton prodCodeSearchLK;
        protected global::System.Web.UI.WebControls.LinkButton prodIDSearchLK;
        protected global::CyvoRio.Admin.Controls.Info.RootMenu RootMenuUC;
        protected global::CyvoRio.Admin.Controls.Info.LeftMenu LeftMenuuc;
        protected global::System.Web.UI.WebControls.Label SectionNamelbl;
        protected global::System.Web.UI.WebControls.Label SubSectionName;
        protected global::System.Web.UI.WebControls.Table ErrorsTable;
        protected global::System.Web.UI.WebControls.Table InfoTable;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder AdminPlaceHolder;
    }
}
