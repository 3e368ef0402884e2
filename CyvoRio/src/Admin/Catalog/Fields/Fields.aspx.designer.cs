namespace CyvoRio.Admin.Catalog.Fields
{
    public partial class Fields
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource GetFieldsDataSource;
        protected global::System.Web.UI.WebControls.TextBox FieldName;
        protected global::System.Web.UI.WebControls.TextBox FieldDescription;
        protected global::System.Web.UI.WebControls.DropDownList FieldType;
    }
}
