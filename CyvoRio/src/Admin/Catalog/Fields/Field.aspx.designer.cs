namespace CyvoRio.Admin.Catalog.Fields
{
    public partial class Field
    {
        protected global::System.Web.UI.WebControls.TextBox FieldName;
        protected global::System.Web.UI.WebControls.TextBox FieldDescription;
        protected global::System.Web.UI.WebControls.Label FieldTypeLabel;
        protected global::System.Web.UI.WebControls.Button UpdateButton;
        protected global::System.Web.UI.WebControls.TextBox ValueName;
        protected global::System.Web.UI.WebControls.Button AddValue;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource FieldsValuesDataSource;
    }
}
