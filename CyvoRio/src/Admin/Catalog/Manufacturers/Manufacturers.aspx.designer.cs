namespace CyvoRio.Admin.Catalog.Manufacturers
{
    public partial class Manufacturers
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.GridView ManufacturersList;
        protected global::System.Web.UI.WebControls.SqlDataSource ManufacturersViewSource;
        protected global::System.Web.UI.WebControls.TextBox ManufacturerName;
        protected global::System.Web.UI.UpdatePanel ProductURlUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox ManufacturerURL;
        protected global::System.Web.UI.WebControls.ImageButton CheckURLbtn;
        protected global::System.Web.UI.WebControls.Label CheckResulttb;
        protected global::System.Web.UI.WebControls.HiddenField UrlOK;
        protected global::System.Web.UI.WebControls.CustomValidator UrlOKValidator;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
