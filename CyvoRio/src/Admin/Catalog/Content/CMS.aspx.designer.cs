namespace CyvoRio.Admin.Catalog.Content
{
    public partial class CMS
    {
        protected global::System.Web.UI.WebControls.GridView PagesGW;
        protected global::System.Web.UI.WebControls.SqlDataSource PagesDS;
        protected global::System.Web.UI.WebControls.TextBox PageNametb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PageNametbValidator;
        protected global::System.Web.UI.WebControls.TextBox PageURLrb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PageURLrbValidator;
        protected global::System.Web.UI.WebControls.TextBox PageDesctb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PageDesctbValidator;
        protected global::System.Web.UI.WebControls.Button AddNewPagebtn;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource TemplatesDS;
    }
}
