/*
 * Admin page for adding countries. Each load first calls the master page's login check. The add
 * button copies the typed name into the data source's CountryName insert parameter, runs the
 * insert and rebinds the grid so the new row shows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Admin.Catalog.Destinations
{
public class Countries : System.Web.UI.Page
{
    protected global::System.Web.UI.WebControls.GridView CountriesGV;
    protected global::System.Web.UI.WebControls.SqlDataSource CountriesDS;
    protected global::System.Web.UI.WebControls.TextBox NewCountryName;
    protected global::System.Web.UI.WebControls.Button AddNew;

    public Master Master
    {
        get { return (Master)base.Master; }
    } //End Property Master

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Master.CheckLogedIn();
        this.Master.SetSectionName("Destinations");      
    }

    protected void AddNew_Click(object sender, EventArgs e)
    {
        if (NewCountryName.Text.Length > 0)
        {
            CountriesDS.InsertParameters["CountryName"].DefaultValue = NewCountryName.Text;
            // Blank names are skipped. The box is cleared before the insert, so it comes back
            // empty after the postback.
            NewCountryName.Text = "";
            CountriesDS.Insert();
            CountriesGV.DataBind();
        } 
    }
}
}
