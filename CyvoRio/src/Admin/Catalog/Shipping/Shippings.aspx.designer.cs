namespace CyvoRio.Admin.Catalog.Shipping
{
    public partial class Shippings
    {
        protected global::System.Web.UI.WebControls.GridView ShippingsGV;
        protected global::System.Web.UI.WebControls.SqlDataSource ShippingsDS;
        protected global::System.Web.UI.WebControls.TextBox NewName;
        protected global::System.Web.UI.WebControls.Button Add;
    }
}
