namespace CyvoRio.Admin.Catalog.Variants
{
    public partial class Variants
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource GetFieldsDataSource;
        protected global::System.Web.UI.WebControls.TextBox VariantName;
        protected global::System.Web.UI.WebControls.TextBox VariantDescription;
        protected global::System.Web.UI.WebControls.DropDownList VariantType;
        protected global::System.Web.UI.WebControls.SqlDataSource GetValueTypesDataSource;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
