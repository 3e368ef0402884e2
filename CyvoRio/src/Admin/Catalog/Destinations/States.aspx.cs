/*
 * Admin page listing the states of the one country named by the CountryID query value; when that
 * value is missing or empty, the response ends before anything renders. The country name label is
 * filled only on the first load. Adding a state works like the countries page: the typed name
 * becomes the StateName insert parameter, then Insert runs and the grid rebinds.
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
public class States : System.Web.UI.Page
{
    protected int countryID;


    protected global::System.Web.UI.WebControls.Label CountryNamelbl;
    protected global::System.Web.UI.WebControls.GridView StatesGV;
    protected global::System.Web.UI.WebControls.SqlDataSource StatesDS;
    protected global::System.Web.UI.WebControls.TextBox NewStateName;
    protected global::System.Web.UI.WebControls.Button AddNew;

    public Master Master
    {
        get { return (Master)base.Master; }
    } //End Property Master

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Master.CheckLogedIn();
        this.Master.SetSectionName("Destinations");      
        if (string.IsNullOrEmpty(Request.QueryString["CountryID"]))
        {
            Response.End();
        }
        else
        {
            // countryID is parsed again on every request, postbacks included, because page fields
            // are not kept between requests.
            countryID = int.Parse(Request.QueryString["CountryID"]);
        }
        if (!IsPostBack)
        {
            // Reads the first row returned for the ID, so the lookup must return at least one row.
            CountryNamelbl.Text = GarlaRix.AdminDestinations.GetCountry(countryID).Rows[0]["CountryName"].ToString();
        }
    }    
    protected void AddNew_Click(object sender, EventArgs e)
    {
        if (NewStateName.Text.Length > 0)
        {
            StatesDS.InsertParameters["StateName"].DefaultValue = NewStateName.Text;
            NewStateName.Text = "";
            StatesDS.Insert();
            StatesGV.DataBind();
        }        
    }
}
}
