namespace CyvoRio.Admin.Catalog.Destinations
{
    public partial class Destinations
    {
        protected global::System.Web.UI.WebControls.TextBox NewDestinationName;
        protected global::System.Web.UI.WebControls.TextBox NewCountryName;
        protected global::System.Web.UI.WebControls.SqlDataSource CountriesDS;
        protected global::System.Web.UI.WebControls.GridView CountriesGV;
    }
}
