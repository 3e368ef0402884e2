namespace CyvoRio.Admin.Catalog.Destinations
{
    public partial class Destination
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label DestinationNamelbl;
        protected global::System.Web.UI.UpdatePanel CountriesUpdatePanel;
        protected global::System.Web.UI.UpdateProgress CountriesUpdatePanelProgress;
        protected global::System.Web.UI.WebControls.ListBox CountriesSource;
        protected global::System.Web.UI.WebControls.SqlDataSource CountriesSourceDS;
        protected global::System.Web.UI.WebControls.Button AddAllCountries;
        protected global::System.Web.UI.WebControls.Button AddCountries;
        protected global::System.Web.UI.WebControls.Button RemoveCountries;
        protected global::System.Web.UI.WebControls.Button RemoveAllCountries;
        protected global::System.Web.UI.WebControls.Button UpdateCountries;
        protected global::System.Web.UI.WebControls.ListBox CountiresDest;
        protected global::System.Web.UI.WebControls.SqlDataSource SelectedCountries;
        protected global::System.Web.UI.UpdatePanel UpdateStatesPanel;
        protected global::System.Web.UI.UpdateProgress UpdateStatesPanelProgress;
        protected global::System.Web.UI.WebControls.ListBox StatesSource;
        protected global::System.Web.UI.WebControls.SqlDataSource StatesSourceDS;
        protected global::System.Web.UI.WebControls.Button AddAllStates;
        protected global::System.Web.UI.WebControls.Button AddSelected;
        protected global::System.Web.UI.WebControls.Button RemoveSelected;
        protected global::System.Web.UI.WebControls.Button RemoveAllStates;
        protected global::System.Web.UI.WebControls.Button UpdateStates;
        protected global::System.Web.UI.WebControls.ListBox SelectedStates;
        protected global::System.Web.UI.WebControls.SqlDataSource SelectedStatesDS;
        protected global::System.Web.UI.UpdatePanel CitiesUpdatePanel;
        protected global::System.Web.UI.WebControls.LinkButton ToogleCities;
        protected global::System.Web.UI.UpdateProgress CitiesUpdatePanelProgress;
        protected global::System.Web.UI.HtmlControls.HtmlTable CitiesPanel;
        protected global::System.Web.UI.WebControls.ListBox CitiesAvailable;
        protected global::System.Web.UI.WebControls.SqlDataSource CitiesAvailableDS;
        protected global::System.Web.UI.WebControls.Button AddAllCities;
        protected global::System.Web.UI.WebControls.Button AddCities;
        protected global::System.Web.UI.WebControls.Button RemoveCities;
        protected global::System.Web.UI.WebControls.Button RemoveAllCities;
        protected global::System.Web.UI.WebControls.Button UpdateCities;
        protected global::System.Web.UI.WebControls.ListBox CitiesSelected;
        protected global::System.Web.UI.WebControls.SqlDataSource CitiesSelectedDS;
        protected global::System.Web.UI.WebControls.TextBox ZipCodestb;
        protected global::System.Web.UI.WebControls.TextBox Citiestb;
        protected global::System.Web.UI.WebControls.TextBox Addressestb;
        protected global::System.Web.UI.WebControls.TextBox DestinationName;
        protected global::System.Web.UI.WebControls.Button SubmitAll;
    }
}
