/*
 * Admin page that lists cities for one state, chosen by the StateID query-string value, and lets a
 * new city be added. Page_Load reads the ID and loads that state's row to fill the country and
 * state labels and set countryID. AddNew_Click puts the typed name into the CitiesDS insert
 * parameter, runs the insert and rebinds CitiesGV so the new row shows.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using GarlaRix;
using ASPMassFrontend;
using DBauer.Web.UI.WebControls;

namespace CyvoRio.Admin.Catalog.Destinations
{
    public class Cities : System.Web.UI.Page
    {
        protected Label CountryNamelbl;
        protected Label StateNamelbl;
        protected GridView CitiesGV;
        protected SqlDataSource CitiesDS;
        protected TextBox NewCityName;
        protected Button AddNew;

        protected int stateID;
        protected int countryID;
        public Master Master
        {
            get { return (Master)Page.Master; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // check user logged in
            Master.CheckLogedIn();
            Master.SetSectionName("Destinations");
            // get key parameters
            if (string.IsNullOrEmpty(Request.QueryString["StateID"]))
            {
                // Without a StateID the response stops here, so nothing below runs with stateID
                // left at zero.
                Response.End();
            }
            else
            {
                // int.Parse throws on text such as "abc", so only a numeric StateID gets past this
                // point.
                stateID = int.Parse(Request.QueryString["StateID"]);
            }
            // get states name for label
            DataRow row = AdminDestinations.GetState(stateID).Rows[0];
            this.countryID = int.Parse(row["CountryID"].ToString());
            this.CountryNamelbl.Text = row["CountryName"].ToString();
            this.StateNamelbl.Text = row["StateName"].ToString();

        }

        protected void AddNew_Click(object sender, EventArgs e)
        {
            if (NewCityName.Text.Length > 0)
            {
                CitiesDS.InsertParameters["CityName"].DefaultValue = NewCityName.Text;
                // Clearing the box is safe before the insert because the name already sits in the
                // parameter's DefaultValue.
                NewCityName.Text = "";
                CitiesDS.Insert();
                // Rebinding reloads the grid so the city inserted above shows at once.
                CitiesGV.DataBind();
            }
        }
    }
}
