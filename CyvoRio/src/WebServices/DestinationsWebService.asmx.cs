/*
 * Feeds the AJAX toolkit's cascading drop-downs with the countries, states and cities of a
 * destination. Each method reads the destination ID from contextKey into the shared destinationID
 * field. The state and city methods also read the parent choice from knownCategoryValues. Every
 * method turns the rows of its query into name and ID pairs for the list, and the state and city
 * methods return null when the parent value is missing or not a number.
 */
using AjaxControlToolkit;
using ASPMassFrontend;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;


namespace CyvoRio.WebServices
{
    /// <summary>
    /// ScriptService lets client script, such as a CascadingDropDown, call these methods.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class DestinationsWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// The 1 never reaches a query: each method overwrites it with TryParse, which sets 0 when
        /// contextKey is not a number.
        /// </summary>
        private int destinationID = 1;
        public DestinationsWebService()
        {
        }

        [WebMethod]
        public CascadingDropDownNameValue[] GetCountries(string knownCategoryValues,
                                                  string category,
                                                  string contextKey)
        {
            int.TryParse(contextKey, out destinationID);
            DataTable data = Destinations.GetDestinationCountries(destinationID);
            List<CascadingDropDownNameValue> countries = new List<CascadingDropDownNameValue>();
            foreach (DataRow countryRow in data.Rows)
            {
                // The country name becomes the visible text and CountryID the submitted value.
                countries.Add(new CascadingDropDownNameValue(countryRow["CountryName"].ToString(),
                                                            countryRow["CountryID"].ToString()));
            }
            return countries.ToArray();
        }

        [WebMethod]
        public CascadingDropDownNameValue[] GetStates(string knownCategoryValues,
                                                  string category,
                                                  string contextKey)
        {
            int.TryParse(contextKey, out destinationID);

            int contryID = 1;
            // The toolkit string lists earlier choices, so "country:12;" gives a country entry of
            // "12".
            StringDictionary knownCategories = CascadingDropDown.ParseKnownCategoryValuesString(knownCategoryValues);
            // A missing key or a non-numeric value returns null without querying; the initial 1 in
            // contryID is never used because TryParse overwrites it.
            if (!knownCategories.ContainsKey("country") || !int.TryParse(knownCategories["country"], out contryID) )
            {
                return null;
            }

            DataTable data = Destinations.GetDestinationStates(destinationID,contryID);
            List<CascadingDropDownNameValue> states = new List<CascadingDropDownNameValue>();
            foreach (DataRow stateRow in data.Rows)
            {
                states.Add(new CascadingDropDownNameValue(stateRow["StateName"].ToString(),
                                                            stateRow["StateID"].ToString()));
            }
            return states.ToArray();
        }

        [WebMethod]
        public CascadingDropDownNameValue[] GetCities(string knownCategoryValues,
                                                  string category,
                                                  string contextKey)
        {
            int.TryParse(contextKey, out destinationID);
            int stateID = 1;
            StringDictionary knownCategories = CascadingDropDown.ParseKnownCategoryValuesString(knownCategoryValues);
            // The same rule applies to the state key, so "country:12;state:40;" queries the cities
            // of state 40.
            if (!knownCategories.ContainsKey("state") || !int.TryParse(knownCategories["state"], out stateID))
            {
                return null;
            }

            DataTable data = Destinations.GetDestinationCities(destinationID, stateID);
            List<CascadingDropDownNameValue> cities = new List<CascadingDropDownNameValue>();
            foreach (DataRow stateRow in data.Rows)
            {
                cities.Add(new CascadingDropDownNameValue(stateRow["CityName"].ToString(),
                                                            stateRow["CityID"].ToString()));
            }
            return cities.ToArray();
        }

    }
}
