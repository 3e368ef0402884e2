namespace CyvoRio.Admin.Catalog.Payment
{
    public partial class Payments
    {
        protected global::System.Web.UI.WebControls.GridView PaymentsGV;
        protected global::System.Web.UI.WebControls.SqlDataSource PaymentsDS;
    }
}
