namespace CyvoRio.Admin.Orders {

    public partial class UserOrders {
        protected global::System.Web.UI.WebControls.GridView OrdersGW;
        protected global::System.Web.UI.WebControls.SqlDataSource OrdersDS;
    }
}
