namespace CyvoRio.Admin.Catalog.Options
{
    public partial class Options
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource GetFieldsDataSource;
        protected global::System.Web.UI.WebControls.TextBox OptionName;
        protected global::System.Web.UI.WebControls.TextBox OptionDescription;
        protected global::System.Web.UI.WebControls.DropDownList OptionType;
        protected global::System.Web.UI.WebControls.SqlDataSource GetValueTypesDataSource;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
