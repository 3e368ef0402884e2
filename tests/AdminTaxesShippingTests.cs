/*
 * Tests drive the shop's admin pages through a Site client: log in as admin, GET a page, POST form
 * fields, then check the returned HTML or read values straight from the database with Site.Scalar.
 * The helpers build posted field maps and create countries, states, cities, destinations and
 * discounts, taking new IDs from the page HTML, the redirect query or the database. Each post acts
 * on the page the previous request left the client on, so the order of Get and Post calls inside a
 * test matters. Names come from Unique so rows left by earlier runs do not collide, and tax
 * formulas are checked by calling the static tax methods directly.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Admin pages of countries, destinations, taxes, shipping and payment methods and discounts
    /// </summary>
    public class AdminTaxesShippingTests
    {
        /// <summary>
        /// Prefix that Fields puts before every control name, giving the full posted name of a
        /// control inside the admin content area.
        /// </summary>
        private const string F = "ctl00$AdminPlaceHolder$";
        private const string Geo = "/Admin/Catalog/Destinations/";
        private const string Disc = "/Admin/Catalog/Discounts/";

        /// <summary>
        /// Returns "t" plus the first eight hex digits of a new GUID, e.g. "t3f9a12bc"; it holds
        /// only letters and digits, so tests splice it into regex patterns without escaping.
        /// </summary>
        private static string Unique()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Takes alternating name and value arguments; names starting with "__" (postback fields
        /// such as __EVENTTARGET) stay as given, all others get the F prefix. For example,
        /// ("NewCountryName", "X", "__EVENTTARGET", "Y") gives two entries, one keyed F +
        /// "NewCountryName". A repeated name keeps its last value, and an odd count throws on
        /// pairs[i + 1].
        /// </summary>
        private static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                fields[pairs[i].StartsWith("__") ? pairs[i] : F + pairs[i]] = pairs[i + 1];
            return fields;
        }

        /// <summary>Adds a country, a state in it and a city in that; returns their IDs</summary>
        private static string[] AddPlace(Site site, string name)
        {
            site.Get(Geo + "Countries.aspx");
            site.Post(Fields("NewCountryName", name, "AddNew", "Add"));
            // The new country's ID is read from its link in the country list returned by the post;
            // with no match the ID is empty and the later steps use it as it is.
            string country = Regex.Match(site.Html, "CountryID=(\\d+)\">" + name + "<").Groups[1].Value;
            site.Get(Geo + "States.aspx?CountryID=" + country);
            site.Post(Fields("NewStateName", "S" + name, "AddNew", "Add"));
            string state = Regex.Match(site.Html, "StateID=(\\d+)\">S" + name + "<").Groups[1].Value;
            site.Get(Geo + "Cities.aspx?StateID=" + state);
            site.Post(Fields("NewCityName", "C" + name, "AddNew", "Add"));
            // The city list shows cities in plain cells without an ID link, so the city ID comes
            // from the database instead; the site is left on the Cities page.
            return new[] { country, state, Site.Scalar("SELECT CityID FROM Cities WHERE CityName = @p0", "C" + name) };
        }

        /// <summary>Adds a destination and returns its ID; the site is left on its page</summary>
        private static string AddDestination(Site site, string name)
        {
            site.Get(Geo + "Destinations.aspx");
            site.Post(Fields("NewDestinationName", name, "AddNewDestination", "Add"));
            // The add redirects to the new destination's page, so a query of "?DestinationID=17"
            // yields "17"; this relies on the query holding only that parameter.
            return site.Location.Query.Replace("?DestinationID=", "");
        }

        /// <summary>Adds a discount from the list and returns its ID; the site is left on its edit page</summary>
        private static string AddDiscount(Site site, string code, string type)
        {
            site.Get(Disc + "Discounts.aspx");
            site.Post(Fields("NewDiscountName", "N" + code, "NewDiscountCode", code, "NewDiscountType", type, "NewDiscountedType", "True", "AddNewDiscount", "Add"));
            // A regex is used here so the ID is found even if the redirect query carries other
            // parameters.
            return Regex.Match(site.Location.Query, "DiscountID=(\\d+)").Groups[1].Value;
        }


        [Fact]
        public void CountriesStatesAndCitiesAreListedAndAdded()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            string[] place = AddPlace(site, name);
            // The site is still on the Cities page, which shows the new city in a cell and its
            // state name in a span.
            Assert.Contains("<td>C" + name + "</td>", site.Html);
            Assert.Contains(">S" + name + "</span>", site.Html);
            site.Get(Geo + "Destinations.aspx");
            Assert.Contains("States.aspx?CountryID=" + place[0] + "\">" + name + "</a>", site.Html);
        }

        [Fact]
        public void AnEmptyCountryNameAddsNothing()
        {
            var site = new Site().AdminLogin();
            site.Get(Geo + "Countries.aspx");
            // The count is read after loading the form and before posting, so only the empty add
            // can change it; both counts are compared as strings.
            string count = Site.Scalar("SELECT COUNT(*) FROM Countries");
            site.Post(Fields("NewCountryName", "", "AddNew", "Add"));
            Assert.Equal(count, Site.Scalar("SELECT COUNT(*) FROM Countries"));
        }

        [Fact]
        public void DestinationTakesCountriesStatesCitiesAndRules()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            string[] place = AddPlace(site, name);
            // AddDestination leaves the site on the new destination's page, so the posts below all
            // go to that page.
            string id = AddDestination(site, "D" + name);
            Assert.Contains(">D" + name + "</span>", site.Html);
            // Moving a country into the selected list is a separate postback from saving it; the
            // following Update post is what writes the set to the database.
            site.Post(Fields("CountriesSource", place[0], "AddCountries", ">"));
            site.Post(Fields("UpdateCountries", "Update countries"));
            site.Get(Geo + "Destination.aspx?DestinationID=" + id);
            site.Post(Fields("StatesSource", place[1], "AddSelected", ">"));
            site.Post(Fields("UpdateStates", "Update states"));
            // A postback on ToogleCities comes before any city field is posted.
            site.Post(Fields("__EVENTTARGET", F + "ToogleCities"));
            site.Post(Fields("CitiesAvailable", place[2], "AddCities", ">"));
            site.Post(Fields("UpdateCities", "Update cities"));
            // Saves a new name with the zip pattern "10*" and empty city and address boxes; the
            // check below joins name and zip with a space, e.g. "R" + name + " 10*".
            site.Post(Fields("DestinationName", "R" + name, "ZipCodestb", "10*", "Citiestb", "", "Addressestb", "", "SubmitAll", "Save"));
            Assert.Equal(place[0], Site.Scalar("SELECT CountryID FROM DestinationsCountries WHERE DestinationID = @p0", id));
            Assert.Equal(place[1], Site.Scalar("SELECT StateID FROM DestinationsStates WHERE DestinationID = @p0", id));
            Assert.Equal(place[2], Site.Scalar("SELECT CityID FROM DestinationsCities WHERE DestinationID = @p0", id));
            Assert.Equal("R" + name + " 10*", Site.Scalar("SELECT CONCAT(DestionationName, ' ', DestionationZip) FROM Destinations WHERE DestinationID = @p0", id));
        }

        [Fact]
        public void UpdatingCountriesReplacesTheDestinationsSet()
        {
            var site = new Site().AdminLogin();
            // Two separate places are made, but only their country IDs are used.
            string first = AddPlace(site, Unique())[0], second = AddPlace(site, Unique())[0];
            string id = AddDestination(site, Unique());
            site.Post(Fields("CountriesSource", first, "AddCountries", ">"));
            site.Post(Fields("UpdateCountries", "Update countries"));
            // "<<" clears the selected list before the second country is added; GROUP_CONCAT
            // returning only the second ID shows the update replaces the stored set instead of
            // appending to it.
            site.Post(Fields("RemoveAllCountries", "<<"));
            site.Post(Fields("CountriesSource", second, "AddCountries", ">"));
            site.Post(Fields("UpdateCountries", "Update countries"));
            Assert.Equal(second, Site.Scalar("SELECT GROUP_CONCAT(CountryID) FROM DestinationsCountries WHERE DestinationID = @p0", id));
        }

        [Fact]
        public void TaxIsAddedEditedAndTakesDestinationFormulas()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), destination = AddDestination(site, "D" + name);
            site.Get("/Admin/Catalog/Taxes/Taxes.aspx");
            site.Post(Fields("NewTaxName", name, "AddNewTaxName", "Add"));
            // Adding a tax redirects to its edit page, whose query carries the new TaxID.
            string id = site.Location.Query.Replace("?TaxID=", "");
            // The dropdown value "True" and the checked box "on" are both stored as 1, giving "C"
            // + name + " 1 1".
            site.Post(Fields("TaxCodetb", "C" + name, "DependsOndl", "True", "Enabledcb", "on", "UpdateDetailsbt", "Update"));
            Assert.Equal("C" + name + " 1 1", Site.Scalar("SELECT CONCAT(TaxCode, ' ', DependsOn, ' ', Taxavailable) FROM Taxes WHERE TaxID = @p0", id));

            site.Post(Fields("NewDestinationdd", destination, "AddNewDestination", "Add destination"));
            // Controls for each destination row are named "Dest_" plus the destination ID, so the
            // field names are built from the ID returned earlier.
            site.Post(Fields("Dest_" + destination + "$Formulatb", "PP * 0.2", "Dest_" + destination + "$UpdateFormula", "Update formula"));
            Assert.Equal("PP * 0.2", Site.Scalar("SELECT DestinationFormula FROM TaxesDestinations WHERE TaxID = @p0 AND DestinationID = @p1", id, destination));
            site.Post(Fields("__EVENTTARGET", F + "Dest_" + destination + "$DeleteDestionationTaxlkb"));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM TaxesDestinations WHERE TaxID = @p0", id));
            // Only the HTML before the NewDestinationdd dropdown is searched, because the dropdown
            // may still offer the destination after its row is removed.
            Assert.DoesNotContain("D" + name, site.Html.Substring(0, site.Html.IndexOf("NewDestinationdd")));
        }

        [Fact]
        public void AnEmptyTaxNameAddsNothing()
        {
            var site = new Site().AdminLogin();
            site.Get("/Admin/Catalog/Taxes/Taxes.aspx");
            string count = Site.Scalar("SELECT COUNT(*) FROM Taxes");
            site.Post(Fields("NewTaxName", "", "AddNewTaxName", "Add"));
            // A refused empty name leaves the site on the tax list instead of redirecting to an
            // edit page.
            Assert.EndsWith("/Taxes.aspx", site.Location.AbsolutePath);
            Assert.Equal(count, Site.Scalar("SELECT COUNT(*) FROM Taxes"));
        }

        [Fact]
        public void TaxFormulasCountTheirOwnVariablesOnly()
        {
            // 50 × 0.08 = 4.
            Assert.Equal(4m, GarlaRix.AdminTaxes.GetProductTaxAddition(50m, "PP * 0.08"));
            // 50 × 0.1 = 5, so ST and SH add nothing in a product formula.
            Assert.Equal(5m, GarlaRix.AdminTaxes.GetProductTaxAddition(50m, "PP * 0.1 + ST + SH"));
            // (20 + 100) × 0.1 = 12, so both shipping variables count here.
            Assert.Equal(12m, GarlaRix.AdminTaxes.GetShippingTaxAddition(20m, 100m, "(ST + SH) * 0.1"));
            // 5 equals 100 × 0.05 with nothing added for PP.
            Assert.Equal(5m, GarlaRix.AdminTaxes.GetOveralTaxAddition(0m, 100m, "ST * 0.05 + PP"));
        }

        [Fact]
        public void ShippingMethodIsAddedWithDetailsTaxesAndRules()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), destination = AddDestination(site, "D" + name);
            site.Get("/Admin/Catalog/Taxes/Taxes.aspx");
            site.Post(Fields("NewTaxName", "T" + name, "AddNewTaxName", "Add"));
            string tax = site.Location.Query.Replace("?TaxID=", "");
            site.Get("/Admin/Catalog/Shipping/Shippings.aspx");
            site.Post(Fields("NewName", name, "Add", "Add"));
            string id = site.Location.Query.Replace("?ShippingID=", "");
            // One post saves delivery time, weight limit, destination, the selected tax and
            // availability together; control names are spelled as the page defines them.
            site.Post(Fields("DeliveryTimetb", "2 days", "WightLimitUptb", "30", "Destinationdd", destination, "TaxesListBox", tax, "Availablecb", "on", "Update", "Update"));
            // CONCAT_WS shows the weight limit as stored, with four decimals, and the checked box
            // as 1.
            Assert.Equal("2 days 30.0000 " + destination + " 1", Site.Scalar(
                "SELECT CONCAT_WS(' ', DeliveryTime, WeightLimitUp, DestinationID, ShippingAvailable) FROM Shipping WHERE ShippingID = @p0", id));
            Assert.Equal(tax, Site.Scalar("SELECT GROUP_CONCAT(TaxID) FROM ShippingTaxes WHERE ShippingID = @p0", id));

            // The price rule and the weight rule are each added by a postback on their own
            // control, and the page then lists each rule's two values in cells with four decimals.
            site.Post(Fields("PriceMoreThantb", "100", "PriceDiscountValue", "5", "__EVENTTARGET", F + "AddCostDependecy"));
            site.Post(Fields("AboveLimit", "2", "WeightCost", "7.5", "__EVENTTARGET", F + "AddWeightDependecy"));
            Assert.Contains("<td>100.0000</td><td>5.0000</td>", site.Html);
            Assert.Contains("<td>2.0000</td><td>7.5000</td>", site.Html);
            site.Get("/Admin/Catalog/Shipping/Shippings.aspx");
            Assert.Contains("Shipping.aspx?ShippingID=" + id + "\">" + name + "<", site.Html);
        }

        [Fact]
        public void PaymentMethodIsListedAndEdited()
        {
            var site = new Site().AdminLogin();
            // row is the prefix of the grid's first data row; the current Paypal description is
            // kept so it can be written back at the end.
            string row = F + "PaymentsGV$ctl02$", desc = Site.Scalar("SELECT PaymentDesc FROM Payments WHERE PaymentName = 'Paypal'"), name = Unique();
            site.Get("/Admin/Catalog/Payment/Payments.aspx");
            Assert.Contains("<td>Paypal</td>", site.Html);
            // "Edit$0" puts the first grid row into edit mode before its text box can be posted.
            site.Post(Fields("__EVENTTARGET", F + "PaymentsGV", "__EVENTARGUMENT", "Edit$0"));
            // The postback on the row's ctl00 control saves the text posted in its ctl03 box.
            site.Post(Fields("__EVENTTARGET", row + "ctl00", "PaymentsGV$ctl02$ctl03", name));
            Assert.Equal(name, Site.Scalar("SELECT PaymentDesc FROM Payments WHERE PaymentName = 'Paypal'"));
            site.Post(Fields("__EVENTTARGET", F + "PaymentsGV", "__EVENTARGUMENT", "Edit$0"));
            // Writes the saved description back so the shared Paypal row is left as it was.
            site.Post(Fields("__EVENTTARGET", row + "ctl00", "PaymentsGV$ctl02$ctl03", desc));
        }

        [Fact]
        public void DiscountIsCreatedAndTheListOpensTheEditPageOfItsKind()
        {
            var site = new Site().AdminLogin();
            string code = Unique(), id = AddDiscount(site, code, "5");
            // A discount of type "5" redirects to Discount_Category.aspx, which shows the kind and
            // a "$" sign.
            Assert.EndsWith("/Discount_Category.aspx", site.Location.AbsolutePath);
            Assert.Contains(">Category (each)</span>", site.Html);
            Assert.Contains(">$</span>", site.Html);
            site.Get(Disc + "Discounts.aspx");
            // Finds the cell holding the discount ID, then the first "Select$n" after it;
            // Singleline lets ".*?" cross line breaks, and n is the grid row index posted next.
            string index = Regex.Match(site.Html, "<td>" + id + "</td>.*?Select\\$(\\d+)", RegexOptions.Singleline).Groups[1].Value;
            site.Post(Fields("__EVENTTARGET", F + "GridDiscountsGW", "__EVENTARGUMENT", "Select$" + index));
            Assert.Equal("/Admin/Catalog/Discounts/Discount_Category.aspx?DiscountID=" + id, site.Location.PathAndQuery);
            site.Get(Disc + "DiscountHistory.aspx?DiscountID=" + id);
            Assert.Contains(">N" + code + "</span>", site.Html);
        }

        [Fact]
        public void ADiscountCodeInUseOrEmptyIsRefused()
        {
            var site = new Site().AdminLogin();
            string code = Unique();
            AddDiscount(site, code, "9");
            // The code already used and an empty code are each tried; both must leave the site on
            // the list page with the error text.
            foreach (string refused in new[] { code, "" })
            {
                AddDiscount(site, refused, "9");
                Assert.EndsWith("/Discounts.aspx", site.Location.AbsolutePath);
                Assert.Contains("The discount code is empty or already in use", site.Html);
            }
            // A count of exactly 1 shows neither refused attempt stored a row.
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Discounts WHERE DiscountCode = @p0", code));
        }

        [Fact]
        public void DiscountUpdateMovesAnEndBeforeTheStartSixMonthsOn()
        {
            var site = new Site().AdminLogin();
            string id = AddDiscount(site, Unique(), "4");
            // The end date 2030-01-01 falls before the start 2030-03-01, so the stored end becomes
            // six months after the start, 2030-09-01, as checked below along with value 15, max
            // usage 3 and active 1.
            site.Post(Fields("DiscountedValue", "15", "DiscountMaxUsage", "3", "FromDatetb", "2030-03-01", "ToDatetb", "2030-01-01", "DiscountActivecb", "on", "Updatebtn", "Update"));
            Assert.Equal("15.0000 3 1 2030-03-01 2030-09-01", Site.Scalar("SELECT CONCAT_WS(' ', DiscountedValue, MaxUsage, DiscountActive, "
                + "DATE(DiscountStartDate), DATE(DiscountEndDate)) FROM Discounts WHERE DiscountID = @p0", id));
            // Empty dates keep the defaults: from today to six months ahead.
            site.Post(Fields("FromDatetb", "", "ToDatetb", "", "Updatebtn", "Update"));
            // The expected dates are computed from the test machine's clock and compared as
            // "yyyy-MM-dd" strings.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + " " + DateTime.Today.AddMonths(6).ToString("yyyy-MM-dd"), Site.Scalar(
                "SELECT CONCAT_WS(' ', DATE(DiscountStartDate), DATE(DiscountEndDate)) FROM Discounts WHERE DiscountID = @p0", id));
        }

        [Fact]
        public void CategoryDiscountKeepsTheCheckedCategories()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            // A top-level category row (ParentID and SectionID 0) is inserted straight into the
            // database; LAST_INSERT_ID returns its new ID.
            string section = Site.Scalar("INSERT INTO Categories (CategoryName, ParentID, SectionID) VALUES (@p0, 0, 0); SELECT LAST_INSERT_ID()", "S" + name);
            // The child category uses the top-level row as both its parent and its section.
            string category = Site.Scalar("INSERT INTO Categories (CategoryName, ParentID, SectionID) VALUES (@p0, @p1, @p1); SELECT LAST_INSERT_ID()", name, section);
            string id = AddDiscount(site, Unique(), "1");
            // Captures the full name of the checkbox placed just before the link with the new
            // category's name in the category tree.
            string box = Regex.Match(site.Html, "name=\"(\\w+_cs_[\\d_]+)\" type=\"checkbox\"[^>]*><a[^>]*>" + name + "</a>").Groups[1].Value;
            // The captured name is already complete, so this map is built directly instead of
            // through Fields.
            site.Post(new Dictionary<string, string> { { box, "on" }, { F + "Updatebtn", "Update" } });
            Assert.Equal(category, Site.Scalar("SELECT GROUP_CONCAT(CategoryID) FROM DiscountsCategories WHERE DiscountID = @p0", id));
        }

        [Fact]
        public void ProductDiscountAddsAndRemovesProducts()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            // The product uses the unique name as its name, URL and code.
            string product = Site.Scalar("INSERT INTO Product (ProductName, ProductURL, ProductCode) VALUES (@p0, @p0, @p0); SELECT LAST_INSERT_ID()", name);
            string id = AddDiscount(site, Unique(), "2");
            site.Post(Fields("__EVENTTARGET", F + "ToogleRelatedProductsSearch"));
            site.Post(Fields("NewRelatedNameSearch", name, "__EVENTTARGET", F + "NewRelatedSearch"));
            // Selects the first search result; the unique name makes the new product that row.
            site.Post(Fields("__EVENTTARGET", F + "RelatedSearchGV", "__EVENTARGUMENT", "Select$0"));
            Assert.Equal(product, Site.Scalar("SELECT GROUP_CONCAT(ProductID) FROM DiscountsProducts WHERE DiscountID = @p0", id));
            Assert.Contains("Product.aspx?ProductID=" + product + "\">" + name + "</a>", site.Html);
            // The remove control is named after the product ID, so removing it empties the
            // discount's product set.
            site.Post(Fields("__EVENTTARGET", F + "RelatedProductUC_" + product + "$DeleteRelatedProduct"));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM DiscountsProducts WHERE DiscountID = @p0", id));
        }

        [Fact]
        public void UserDiscountAddsAndRemovesCustomers()
        {
            var site = new Site().AdminLogin();
            string email = Unique() + "@test.com";
            site.Get("/Admin/Users/Users.aspx");
            site.Post(Fields("NewEmailAddresstb", email, "FullNametb", "Buyer", "AddNewUser", "Add user"));
            // Adding a user redirects to the user's page, whose query carries the new UserID.
            string user = site.Location.Query.Replace("?UserID=", "");
            string id = AddDiscount(site, Unique(), "3");
            site.Post(Fields("__EVENTTARGET", F + "ToogleRelatedUsersSearch"));
            // The search is by the user's email, and the unique email makes the new user the first
            // result.
            site.Post(Fields("NewRelatedCodeSearch", email, "__EVENTTARGET", F + "NewRelatedSearch"));
            site.Post(Fields("__EVENTTARGET", F + "RelatedSearchGV", "__EVENTARGUMENT", "Select$0"));
            Assert.Equal(user, Site.Scalar("SELECT GROUP_CONCAT(UserID) FROM DiscountsUsers WHERE DiscountID = @p0", id));
            Assert.Contains("/Admin/Users/User.aspx?UserID=" + user + "\">" + email + "</a>", site.Html);
            site.Post(Fields("__EVENTTARGET", F + "RelatedUserUC_" + user + "$DeleteRelatedUser"));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM DiscountsUsers WHERE DiscountID = @p0", id));
        }
    }
}
