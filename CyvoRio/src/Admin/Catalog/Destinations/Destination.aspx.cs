/*
 * Edits one destination picked by the DestinationID query string, which is parsed into
 * destinationID on every request. On the first load the record's name, zip, cities and address
 * fill the form. Three pairs of list boxes, for countries, states and cities, move items between
 * an available list and a chosen list through AddRemoveAll and AddRemoveItem. Each Update button
 * turns its chosen list into a small XML string of IDs and sends it to GarlaRix.AdminDestinations
 * with destinationID. SubmitAll_Click saves the text boxes.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace CyvoRio.Admin.Catalog.Destinations
{
    public partial class Destination : System.Web.UI.Page
    {
        #region [ Private Members ]
        /// <summary>
        /// Page fields last one request, so this is read from the query string again on each
        /// postback before any handler uses it.
        /// </summary>
        protected int destinationID;
        /// <summary>
        /// Only set on the first, non-postback load and null on postbacks, so handlers read the
        /// text boxes instead of this row.
        /// </summary>
        protected DataRow destinationDetails;
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Typed view of the admin master so this page can call its login check and title methods;
        /// the cast throws if the page runs under a master of another type.
        /// </summary>
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        #endregion

        #region [ Event Handlers ]
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check comes first: an admin who is not logged in is redirected, which ends
            // the response before any destination data is read.
            Master.CheckLogedIn();
            Master.SetSectionName("Destinations");

            // A missing or empty DestinationID ends the response with nothing rendered; a value
            // that is not an integer makes int.Parse throw instead.
            if (string.IsNullOrEmpty(Request.QueryString["DestinationID"]))
            {
                Response.End();
            }
            else
            {
                destinationID = int.Parse(Request.QueryString["DestinationID"]);
            }

            if (!IsPostBack)
            {
                // Controls keep their values across postbacks, so the record is read only once;
                // Rows[0] throws if GetDestination returns no rows.
                destinationDetails = GarlaRix.AdminDestinations.GetDestination(destinationID).Rows[0];
                // The name fills both the editable box and the heading label, which
                // SubmitAll_Click later keeps in step.
                DestinationName.Text = destinationDetails["DestionationName"].ToString();
                DestinationNamelbl.Text = destinationDetails["DestionationName"].ToString();
                ZipCodestb.Text = destinationDetails["DestionationZip"].ToString();
                Citiestb.Text = destinationDetails["DestinationCities"].ToString();
                Addressestb.Text = destinationDetails["DestinationAddress"].ToString();
                
            }
           
        }

        #region [ Private  Methods ]

        /// <summary>
        /// Moves every item by adding each ListItem to aTarget and then clearing aSource. Items go
        /// to the end of the target in source order. Any exception is written into the response
        /// body and not rethrown.
        /// </summary>
        private void AddRemoveAll(ListBox aSource, ListBox aTarget)
        {
            try
            {
                foreach (ListItem item in aSource.Items)
                {
                    aTarget.Items.Add(item);
                }

                aSource.Items.Clear();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Moves only the selected items. They are first gathered into a separate collection
        /// because removing from aSource.Items while walking it by index would shift later items
        /// and skip some. Example: with A, B, C where A and B are selected, the first loop collects
        /// A and B, and the second removes each from the source and appends it to the target,
        /// leaving C behind.
        /// </summary>
        private void AddRemoveItem(ListBox aSource, ListBox aTarget)
        {
            ListItemCollection aList = null;

            try
            {
                aList = new ListItemCollection();

                for (int n = 0; n < aSource.Items.Count; ++n)
                {
                    if (aSource.Items[n].Selected) aList.Add(aSource.Items[n]);
                }

                for (int n = 0; n < aList.Count; ++n)
                {
                    aSource.Items.Remove(aList[n]);
                    aTarget.Items.Add(aList[n]);
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
            finally
            {
                aList = null;
            }
        }
        #endregion
        #endregion

        #region [ Event Handlers - First Tab ]
        protected void AddAllCountries_Click(object sender, EventArgs e)
        {
            AddRemoveAll(CountriesSource, CountiresDest);
        }

        protected void AddCountries_Click(object sender, EventArgs e)
        {
            AddRemoveItem(CountriesSource, CountiresDest);
        }

        protected void RemoveCountries_Click(object sender, EventArgs e)
        {
            AddRemoveItem(CountiresDest, CountriesSource);
        }

        protected void RemoveAllCountries_Click(object sender, EventArgs e)
        {
            AddRemoveAll(CountiresDest, CountriesSource);
        }
        #endregion

        #region [ Event Handlers - Second Tab ]

        protected void AddAllStates_Click(object sender, EventArgs e)
        {
            AddRemoveAll(StatesSource, SelectedStates);
        }

        protected void AddSelected_Click(object sender, EventArgs e)
        {
            AddRemoveItem(StatesSource, SelectedStates);
        }

        protected void RemoveSelected_Click(object sender, EventArgs e)
        {
            AddRemoveItem(SelectedStates, StatesSource);
        }

        protected void RemoveAllStates_Click(object sender, EventArgs e)
        {
            AddRemoveAll(SelectedStates, StatesSource);
        }
        #endregion

        #region [ Event Handlers - Third Tab ]
        /// <summary>
        /// Builds a string such as
        /// &lt;Countries&gt;&lt;CountryID&gt;3&lt;/CountryID&gt;&lt;CountryID&gt;7&lt;/CountryID&gt;&lt;/Countries&gt;
        /// from the item values in CountiresDest, in list order. An empty list gives
        /// &lt;Countries&gt;&lt;/Countries&gt;. Both lists are then rebound so they show what they
        /// are bound to after the save.
        /// </summary>
        protected void UpdateCountries_Click(object sender, EventArgs e)
        {
            StringBuilder objStrBulider = new StringBuilder();
            objStrBulider.AppendFormat("<{0}>", "Countries");

            foreach (ListItem li in CountiresDest.Items)
            {
                objStrBulider.AppendFormat("<CountryID>{0}</CountryID>", li.Value);
            }

            objStrBulider.AppendFormat("</{0}>", "Countries");

            GarlaRix.AdminDestinations.UpdateDestinationCountries(destinationID, objStrBulider.ToString());

            CountriesSource.DataBind();

            CountiresDest.DataBind();
        }
        /// <summary>
        /// Same steps for states: the values in SelectedStates become
        /// &lt;States&gt;&lt;StateID&gt;…&lt;/StateID&gt;&lt;/States&gt;, and both state lists are
        /// rebound after the call.
        /// </summary>
        protected void UpdateStates_Click(object sender, EventArgs e)
        {
            StringBuilder objStrBulider = new StringBuilder();
            objStrBulider.AppendFormat("<{0}>", "States");

            foreach (ListItem li in SelectedStates.Items)
            {
                objStrBulider.AppendFormat("<StateID>{0}</StateID>", li.Value);
            }

            objStrBulider.AppendFormat("</{0}>", "States");

            GarlaRix.AdminDestinations.UpdateDestinationStates(destinationID, objStrBulider.ToString());

            SelectedStates.DataBind();
            StatesSource.DataBind();
        }

        /// <summary>
        /// The heading label is copied from the name box only after UpdateDestinationRules returns,
        /// so if that call throws, the old heading stays.
        /// </summary>
        protected void SubmitAll_Click(object sender, EventArgs e)
        {
            GarlaRix.AdminDestinations.UpdateDestinationRules(destinationID
                , DestinationName.Text
                , ZipCodestb.Text
                , Addressestb.Text
                , Citiestb.Text);

            //submitted Successfull, now update Field Name
            DestinationNamelbl.Text = DestinationName.Text;

        }
        #endregion

        #region [ Event Handlers - First Tab]
        /// <summary>
        /// Shows or hides the city lists. Both lists get their data source and are bound only when
        /// the panel opens, so each reopening reloads them and drops moves that were never saved.
        /// </summary>
        protected void ToogleCities_Click(object sender, EventArgs e)
        {
            if (CitiesPanel.Visible)
            {
                CitiesPanel.Visible = false;
                
                CitiesAvailableDS.Dispose();
                CitiesAvailableDS.Dispose();
            }
            else
            {
                CitiesPanel.Visible = true;

                CitiesAvailable.DataSource = CitiesAvailableDS;
                CitiesAvailable.DataBind();
                CitiesSelected.DataSource = CitiesSelectedDS;
                CitiesSelected.DataBind();
            }
        }

        protected void AddAllCities_Click(object sender, EventArgs e)
        {
            AddRemoveAll(CitiesAvailable, CitiesSelected);
        }

        protected void AddCities_Click(object sender, EventArgs e)
        {
            AddRemoveItem(CitiesAvailable, CitiesSelected);
        }

        protected void RemoveCities_Click(object sender, EventArgs e)
        {
            AddRemoveItem(CitiesSelected, CitiesAvailable);
        }

        protected void RemoveAllCities_Click(object sender, EventArgs e)
        {
            AddRemoveAll(CitiesSelected, CitiesAvailable);
        }

        /// <summary>
        /// Builds &lt;Cities&gt;&lt;CityID&gt;…&lt;/CityID&gt;&lt;/Cities&gt; from the values in
        /// CitiesSelected, in list order, and sends it with destinationID.
        /// </summary>
        protected void UpdateCities_Click(object sender, EventArgs e)
        {
            StringBuilder objStrBulider = new StringBuilder();
            objStrBulider.AppendFormat("<{0}>", "Cities");

            foreach (ListItem li in CitiesSelected.Items)
            {
                objStrBulider.AppendFormat("<CityID>{0}</CityID>", li.Value);
            }

            objStrBulider.AppendFormat("</{0}>", "Cities");

            GarlaRix.AdminDestinations.UpdateDestinationCities(destinationID, objStrBulider.ToString());

            SelectedStates.DataBind();
            StatesSource.DataBind();
        }

        #endregion


    }
}
