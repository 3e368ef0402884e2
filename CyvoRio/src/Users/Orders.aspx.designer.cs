namespace CyvoRio.Users
{
    public partial class Orders
    {
        protected global::System.Web.UI.WebControls.GridView OrdersDataList;
        protected global::System.Web.UI.WebControls.SqlDataSource OrdersDS;
    }
}
