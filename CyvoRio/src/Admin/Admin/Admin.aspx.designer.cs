namespace CyvoRio.Admin.Administration
{
    public partial class Admin
    {
        protected global::System.Web.UI.WebControls.SqlDataSource AdminsDS;
        protected global::System.Web.UI.WebControls.TextBox Usernametb;
        protected global::System.Web.UI.WebControls.TextBox FullNametb;
        protected global::System.Web.UI.WebControls.CheckBox IsAdminckb;
    }
}
