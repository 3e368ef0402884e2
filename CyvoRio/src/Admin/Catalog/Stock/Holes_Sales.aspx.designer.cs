namespace CyvoRio.Admin.Catalog.Stock
{
    public partial class HolesSales
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label ProductName;
        protected global::System.Web.UI.WebControls.Label ProductCode;
        protected global::System.Web.UI.WebControls.GridView WholesalesGV;
        protected global::System.Web.UI.WebControls.SqlDataSource WholesalesDS;
        protected global::System.Web.UI.WebControls.TextBox Quantitytb;
        protected global::System.Web.UI.WebControls.TextBox Reductiontb;
        protected global::System.Web.UI.WebControls.DropDownList ReductionTypedd;
        protected global::System.Web.UI.WebControls.LinkButton AddValue;
    }
}
