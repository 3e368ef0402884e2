/*
 * Drives the admin pages of a running shop site by posting WebForms fields, then checks results in
 * the returned HTML and through SQL run with Site.Scalar. Every row, name, email and code a test
 * creates carries the suffix u, so the tests search only their own data. Catalog seeds a priced,
 * taxed and shippable product, AddField and AddCustomer create customer data, SetAddress and
 * OrderAtStep3 walk the multi-step order pages, and Link and Fields build the post dictionaries.
 * SetAddress posts to the User.aspx page that AddCustomer leaves open, and OrderAtStep3 needs
 * Catalog's product and a customer to select. The Smtp collection keeps this class from running in
 * parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Admin orders, order statuses, orders created for a customer, customers, their fields and letters
    /// </summary>
    [Collection("Smtp")]
    public class AdminOrdersTests
    {
        /// <summary>
        /// Name prefix of controls inside the admin placeholder; Fields adds it to every name that
        /// does not start with an underscore.
        /// </summary>
        private const string F = "ctl00$AdminPlaceHolder$";
        /// <summary>
        /// Eight hex characters of a new Guid. xUnit builds a new instance for each test, so each
        /// test gets its own suffix.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>The fields that post back the link named text in the table row holding cell</summary>
        private static Dictionary<string, string> Link(string html, string cell, string text)
        {
            // Matches each table row from <tr> to the first </tr> after it: Singleline lets the
            // dot cross line breaks, and the negative lookahead keeps a match from running into
            // the next row.
            foreach (Match row in Regex.Matches(html, "<tr>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline))
            {
                // The quotes of the rendered __doPostBack call are HTML-encoded as &#39;, so the
                // groups capture the event target and argument between them. text is inserted as a
                // regex fragment and must be followed directly by <, so it matches the whole link
                // label.
                Match m = Regex.Match(row.Value, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + text + "<");
                // cell is a plain substring test, so the first row holding it with a matching link
                // wins. Callers pass markers such as "<td>" + id + "</td>" or ">" + name + "<" so
                // a longer value is not matched.
                if (row.Value.Contains(cell) && m.Success)
                    return new Dictionary<string, string> { { "__EVENTTARGET", m.Groups[1].Value }, { "__EVENTARGUMENT", m.Groups[2].Value } };
            }
            // No row had both the cell and the link, so the test fails here, naming the link and
            // cell, instead of posting an empty event target.
            throw new Exception(text + " link of " + cell);
        }

        /// <summary>
        /// Reads pairs as name, value, name, value. A repeated name keeps its last value, and an
        /// odd count throws IndexOutOfRangeException when the missing last value is read.
        /// </summary>
        private static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                fields[pairs[i].StartsWith("_") ? pairs[i] : F + pairs[i]] = pairs[i + 1];
            return fields;
        }

        /// <summary>
        /// A country, state and city in a destination where a product of 50 (weight 1.5, tax PP*0.1 on
        /// the billing address) ships for 10 (2 off from a subtotal of 100, tax SH*0.2), orders pay
        /// ST*0.05 and the code "C" + u gives 5 off; returns the city's IDs and the shipping method
        /// </summary>
        private string[] Catalog()
        {
            // Country, state and city form a chain, each row keyed to the ID of the one before;
            // the LAST_INSERT_ID in each statement is the value Scalar returns.
            string country = Site.Scalar("INSERT INTO Countries (CountryName) VALUES (@p0); SELECT LAST_INSERT_ID()", "C" + u);
            string state = Site.Scalar("INSERT INTO States (CountryID, StateName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", country, "S" + u);
            string city = Site.Scalar("INSERT INTO Cities (StateID, CityName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", state, "T" + u);
            // The taxes and the shipping method below are attached to this destination, which
            // covers the new country.
            string dest = Site.Scalar("INSERT INTO Destinations (DestionationName) VALUES (@p0); SELECT LAST_INSERT_ID()", "D" + u);
            Site.Scalar("INSERT INTO DestinationsCountries VALUES (@p0, @p1)", dest, country);
            string[] taxes = new string[3];
            // Formula i goes with tax i: tax 0 is attached to the product, tax 1 to the shipping
            // method, and tax 2 is added as the order tax through the Taxes page.
            string[] formulas = { "PP*0.1", "SH*0.2", "ST*0.05" };
            for (int i = 0; i < 3; i++)
            {
                taxes[i] = Site.Scalar("INSERT INTO Taxes (TaxName, DependsOn, Taxavailable) VALUES (@p0, 1, 1); SELECT LAST_INSERT_ID()", "Tax" + i + u);
                Site.Scalar("INSERT INTO TaxesDestinations VALUES (@p0, @p1, @p2)", taxes[i], dest, formulas[i]);
            }
            // The order tax is added through the page, not by SQL, using an admin session separate
            // from the test's own.
            var admin = new Site().AdminLogin();
            admin.Get("/Admin/Catalog/Taxes/Taxes.aspx");
            admin.Post(Fields("OrderTaxDD", taxes[2], "AddOrderTax", "Add order tax"));
            string ship = Site.Scalar("INSERT INTO Shipping (ShippingName, DestinationID, ShippingAvailable) VALUES (@p0, @p1, 1); SELECT LAST_INSERT_ID()", "Ship" + u, dest);
            // One weight band from 0 with price 10 and one cost band at 100 with a discount of 2
            // produce the shipping figures checked in the first test.
            Site.Scalar("INSERT INTO ShippingMethodsWeights (ShippingID, AboveLimit, ShippingPrice) VALUES (@p0, 0, 10)", ship);
            Site.Scalar("INSERT INTO ShippingMethodsCosts (ShippingID, CostLimit, ShippingDiscount) VALUES (@p0, 100, 2)", ship);
            Site.Scalar("INSERT INTO ShippingTaxes VALUES (@p0, @p1)", ship, taxes[1]);
            // The repeated @p0 makes ProductURL the same text as ProductName; a stack with StackID
            // 1 at the same price of 50 is added next.
            string product = Site.Scalar("INSERT INTO Product (ProductName, ProductURL, ProductPrice, ProductBaseWeight) VALUES (@p0, @p0, 50, 1.5); SELECT LAST_INSERT_ID()", "P" + u);
            Site.Scalar("INSERT INTO ProductStacks (ProductID, StackID, Price) VALUES (@p0, 1, 50)", product);
            Site.Scalar("INSERT INTO ProductsTaxes VALUES (@p0, @p1)", product, taxes[0]);
            Site.Scalar("INSERT INTO ProductsShipping VALUES (@p0, @p1)", product, ship);
            // The discount's name and code are both "C" + u, the same text as the country name,
            // which is in another table.
            Site.Scalar("INSERT INTO Discounts (DiscountName, DiscountCode, DiscountTypeID, DiscountedTypeID, DiscountedValue, DiscountActive) VALUES (@p0, @p0, 3, 1, 5, 1)", "C" + u);
            // Callers index the result as city[0] country, city[1] state, city[2] city and city[3]
            // shipping method.
            return new[] { country, state, city, ship };
        }

        /// <summary>Adds a customer through Users.aspx and returns the ID of the User.aspx page it opens</summary>
        private static string AddCustomer(Site site, string email)
        {
            site.Get("/Admin/Users/Users.aspx");
            site.Post(Fields("NewEmailAddresstb", email, "FullNametb", "Ann " + email, "AddNewUser", "Add user"));
            // The user's ID is read from the query of the page the post ends on. Replace removes
            // only the "?UserID=" text, so any other query parameter would stay in the result.
            return site.Location.Query.Replace("?UserID=", "");
        }

        /// <summary>Makes the customer open in User.aspx active, with a billing address in the city of Catalog</summary>
        private static void SetAddress(Site site, string[] city)
        {
            // Country and then state are each posted as their own dropdown's event target before
            // the next one is set. After that, the city and the rest of the address are posted
            // with Updatebtn.
            site.Post(Fields("__EVENTTARGET", F + "CountriesBillingdd", "CountriesBillingdd", city[0]));
            site.Post(Fields("__EVENTTARGET", F + "StatesBillingdd", "StatesBillingdd", city[1]));
            site.Post(Fields("CityBillingdd", city[2], "AddressBillingtb", "1 Main St", "ZipCodeBillingtb", "1000", "UserEnabledcb", "on", "Updatebtn", "Update"));
        }

        /// <summary>Adds a customer field of the location and type through Fields.aspx and returns the ID of the Field.aspx page it opens</summary>
        private static string AddField(Site site, string name, string location, string type)
        {
            site.Get("/Admin/Users/Fields.aspx");
            // Location and type are posted as given. The tests use location 0 with type 1 for a
            // text box, and location 3 with type 3 for a field with a values panel. The FieldID is
            // read from the query in the same way as in AddCustomer.
            site.Post(Fields("FieldName", name, "FieldDescription", "About " + name, "FieldLocationdd", location, "FieldType", type, "Button1", "Add field"));
            return site.Location.Query.Replace("?FieldID=", "");
        }

        /// <summary>Creates an order of two of the product of Catalog for the customer and opens its step 3; returns the order's ID</summary>
        private string OrderAtStep3(Site site, string email)
        {
            // Visiting step 1 creates an order: its ID is in the query of the page the request
            // ends on.
            site.Get("/Admin/Orders/CreateOrderStep1.aspx");
            string order = site.Location.Query.Replace("?OrderID=", "");
            // Step 1 is four postbacks in order: filter by the product name, select its row, set a
            // quantity of 2 and add it. NextSteplkb then moves to the customer step.
            site.Post(Fields("ProductNameFilter", "P" + u, "__EVENTTARGET", F + "Searchbtn"));
            site.Post(Link(site.Html, "P" + u, "Select"));
            site.Post(Fields("ProductConfiguration$Quantitytb", "2", "__EVENTTARGET", F + "AddThisProduct"));
            site.Post(Fields("__EVENTTARGET", F + "NextSteplkb"));
            // Step 2 finds the customer by email and selects the row that shows it; the assert
            // below fails the test if the second NextSteplkb did not reach step 3.
            site.Post(Fields("EmailSearchtb", email, "__EVENTTARGET", F + "SearchUserlkb"));
            site.Post(Link(site.Html, email, "Select"));
            site.Post(Fields("__EVENTTARGET", F + "NextSteplkb"));
            Assert.EndsWith("/CreateOrderStep3.aspx", site.Location.AbsolutePath);
            return order;
        }

        [Fact]
        public void OrderIsCreatedForACustomerWithTaxesShippingAndDiscountUpToThePaymentForm()
        {
            var site = new Site().AdminLogin();
            string[] city = Catalog();
            string email = u + "@x.test";
            // The text field is created before the customer, so the customer's page has an input
            // for it.
            string field = AddField(site, "N" + u, "0", "1");
            string user = AddCustomer(site, email);
            // The field value goes with the UpdatePasslb postback, which also sets the password
            // used later to log in as the customer.
            site.Post(Fields("UserFieldUC_1_" + field + "$FieldValuetb", "Gift" + u, "Passwordtb", "secret" + u, "__EVENTTARGET", F + "UpdatePasslb"));
            SetAddress(site, city);
            string order = OrderAtStep3(site, email);
            // Moving to step 3 copied the customer's field value into OrdersFieldsData for this
            // order.
            Assert.Equal("Gift" + u, Site.Scalar("SELECT FieldValue FROM OrdersFieldsData WHERE OrderID = @p0 AND FieldID = @p1", order, field));
            // Removing the field row right after the check keeps it from appearing on customer
            // pages opened later.
            Site.Scalar("DELETE FROM UserFields WHERE FieldID = @p0", field);

            // Choosing the shipping method is an auto postback of its dropdown; city[3] is the
            // method from Catalog.
            site.Post(Fields("ShippingMethodsdd", city[3], "__EVENTTARGET", F + "ShippingMethodsdd"));
            string totals = "SELECT CONCAT_WS(' ', BaseTotal, TaxesTotal, SubTotal, Weight, ShippingPrice, ShippingDiscount, ShippingTax, ShippingTotal, OveralTaxes, OveralDiscount, FinalPrice) FROM Orders WHERE OrderID = @p0";
            // Two items at 50 give BaseTotal 100, and PP*0.1 adds 10 for SubTotal 110. Weight is 2
            // x 1.5 = 3. Shipping of 10 less the discount of 2 is 8, whose SH*0.2 tax is 1.6, so
            // ShippingTotal is 9.6. The order tax ST*0.05 of 110 is 5.5. FinalPrice is 110 + 9.6 +
            // 5.5 = 125.1.
            Assert.Equal("100.0000 10.0000 110.0000 3.0000 10.0000 2.0000 1.6000 9.6000 5.5000 0.0000 125.1000", Site.Scalar(totals, order));
            Assert.Contains("125.10</span>", site.Html);

            // Adding the code only lists it among the customer's discounts; SubTotal stays 110.
            site.Post(Fields("NewDiscounttb", "C" + u, "AddNewDiscountbtn", "Add"));
            Assert.Matches("Subtotallbl\">\\D*110.00<", site.Html);
            // The option value of the listed code is the discount's ID, taken from the dropdown so
            // that Apply can select it.
            string discount = Regex.Match(site.Html, "<option value=\"(\\d+)\">C" + u + "<").Groups[1].Value;
            site.Post(Fields("AvailableUserDiscountsDD", discount, "UpdateUsersDiscountsbtn", "Apply"));
            // After Apply, only OveralDiscount and FinalPrice change: 125.1 less the code's 5
            // gives 120.1.
            Assert.Equal("100.0000 10.0000 110.0000 3.0000 10.0000 2.0000 1.6000 9.6000 5.5000 5.0000 120.1000", Site.Scalar(totals, order));

            // Step 4 shows the discounted total. Choosing payment method 1 is its own postback
            // before Proceed.
            site.Post(Fields("__EVENTTARGET", F + "NextSteplkb"));
            Assert.Contains("120.10</span>", site.Html);
            site.Post(Fields("PaymentMethodsDD", "1", "__EVENTTARGET", F + "PaymentMethodsDD"));
            site.Post(Fields("ProceedToPaymentbtn", "Proceed to payment"));
            Assert.EndsWith("/Admin/Orders/CreateOrderStep5.aspx", site.Location.AbsolutePath);
            // Step 5 renders a payment form whose amount and invoice fields carry the final price
            // and the order ID.
            Assert.Contains("name=\"amount\" value=\"120.10\"", site.Html);
            Assert.Contains("name=\"invoice\" value=\"" + order + "\"", site.Html);

            // The order appears in the admin list of the customer's orders and, after logging in
            // with the password set earlier, in the customer's own list.
            Assert.Contains("<td>" + order + "</td>", site.Get("/Admin/Orders/UserOrders.aspx?UserID=" + user));
            var customer = new Site();
            customer.Get("/Users/Login.aspx");
            customer.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$LoginEmailtb", email }, { "ctl00$ContentPlaceHolder1$LoginPassword", "secret" + u }, { "ctl00$ContentPlaceHolder1$Loginbtn", "Login" } });
            Assert.Contains("<td>" + order + "</td>", customer.Get("/Users/Orders.aspx"));

            // Deleting Tax2, the order tax, also removes its OveralTaxes row. The > and < around
            // the name match exactly that tax's cell.
            site.Get("/Admin/Catalog/Taxes/Taxes.aspx");
            site.Post(Link(site.Html, ">Tax2" + u + "<", "Delete"));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM OveralTaxes o JOIN Taxes t ON t.TaxID = o.TaxID WHERE t.TaxName = @p0", "Tax2" + u));
        }

        [Fact]
        public void DiscountsApplyOnlyAfterShippingAndCodesOnlyWhileValid()
        {
            var site = new Site().AdminLogin();
            string[] city = Catalog();
            string email = u + "@x.test";
            AddCustomer(site, email);
            SetAddress(site, city);
            string order = OrderAtStep3(site, email);

            // Apply is refused with a message while no shipping method is chosen.
            site.Post(Fields("UpdateUsersDiscountsbtn", "Apply"));
            Assert.Contains("Please select a shipping method first", site.Html);
            site.Post(Fields("ShippingMethodsdd", city[3], "__EVENTTARGET", F + "ShippingMethodsdd"));

            // A second code, already expired, is inserted by SQL beside the valid one from
            // Catalog.
            Site.Scalar("INSERT INTO Discounts (DiscountName, DiscountCode, DiscountTypeID, DiscountActive, DiscountEndDate) VALUES (@p0, @p0, 3, 1, '2000-01-01')", "Old" + u);
            // A code that does not exist and the expired code both get the same error, and the
            // expired code is not listed.
            foreach (string code in new[] { "None" + u, "Old" + u })
            {
                site.Post(Fields("NewDiscounttb", code, "AddNewDiscountbtn", "Add"));
                Assert.Contains("Unable to get a valid discount", site.Html);
            }
            Assert.DoesNotContain(">Old" + u + "<", site.Html);
            // The valid code is listed, but the order still has DiscountID 0: adding a code does
            // not apply it.
            site.Post(Fields("NewDiscounttb", "C" + u, "AddNewDiscountbtn", "Add"));
            Assert.Contains(">C" + u + "<", site.Html);
            Assert.Equal("0", Site.Scalar("SELECT DiscountID FROM Orders WHERE OrderID = @p0", order));
        }

        [Fact]
        public void StatusIsAddedAndOrdersListsChangeStateAndStatus()
        {
            var site = new Site().AdminLogin();
            site.Get("/Admin/Orders/OrdersStatuses.aspx");
            // The new status is added on OrdersStatuses.aspx, and its ID is then read back by
            // name.
            site.Post(Fields("StatusNametb", "St" + u, "StatusDesctb", "d", "AddNewStatusbtn", "Add"));
            Assert.Contains("<td>St" + u + "</td>", site.Html);
            string status = Site.Scalar("SELECT OrderStatusID FROM OrderStatuses WHERE OrderStatusName = @p0", "St" + u);

            // Opening step 1 creates an incomplete order; cell is the grid cell holding its ID.
            site.Get("/Admin/Orders/CreateOrderStep1.aspx");
            string cell = "<td>" + site.Location.Query.Replace("?OrderID=", "") + "</td>";
            Assert.Contains(cell, site.Get("/Admin/Orders/IncompleteOrders.aspx"));
            Assert.DoesNotContain(cell, site.Get("/Admin/Orders/NewOrders.aspx"));

            site.Get("/Admin/Orders/Orders.aspx");
            // Edit puts the order's row into edit mode. The Update link is taken from that row,
            // and the state dropdown's generated name is found in the HTML and set to 2.
            site.Post(Link(site.Html, cell, "Edit"));
            var update = Link(site.Html, cell, "Update");
            update[Regex.Match(site.Html, "name=\"([^\"]*OrderStateDD)\"").Groups[1].Value] = "2";
            site.Post(update);
            // State 2 moves the order from the incomplete list to the new orders list.
            Assert.Contains(cell, site.Get("/Admin/Orders/NewOrders.aspx"));
            Assert.DoesNotContain(cell, site.Get("/Admin/Orders/IncompleteOrders.aspx"));

            site.Get("/Admin/Orders/NewOrders.aspx");
            site.Post(Link(site.Html, cell, "Edit"));
            // In NewOrders, the edited row shows state 2 selected as Waiting for payment; this
            // time the status dropdown is set to the new status.
            Assert.Contains("<option selected=\"selected\" value=\"2\">Waiting for payment", site.Html);
            update = Link(site.Html, cell, "Update");
            update[Regex.Match(site.Html, "name=\"([^\"]*OrderStatusDD)\"").Groups[1].Value] = status;
            site.Post(update);
            // Substring strips the four characters of <td> and the five of </td>. For
            // "<td>57</td>", which has length 11, it takes 2 characters from index 4, giving 57.
            Assert.Equal("2 " + status, Site.Scalar("SELECT CONCAT(OrderState, ' ', OrderStatusID) FROM Orders WHERE OrderID = @p0", cell.Substring(4, cell.Length - 9)));
        }

        [Fact]
        public void FieldIsAddedOnlyWithNameAndDescriptionAndIsEditedWithValues()
        {
            var site = new Site().AdminLogin();
            site.Get("/Admin/Users/Fields.aspx");
            // An empty name keeps the page on Fields.aspx instead of opening Field.aspx, so no
            // field is made.
            site.Post(Fields("FieldName", "", "FieldDescription", "d", "FieldType", "3", "Button1", "Add field"));
            Assert.EndsWith("/Fields.aspx", site.Location.AbsolutePath);

            // The page shows location 3 as Shipping and Billing address.
            string field = AddField(site, "F" + u, "3", "3");
            Assert.Contains("Shipping and Billing address", site.Html);
            // Renaming and marking the field required take one update; each value is a separate
            // Add value post.
            site.Post(Fields("FieldName", "G" + u, "FieldRequiredtb", "on", "UpdateButton", "Update"));
            foreach (string value in new[] { "Red", "Blue" })
                site.Post(Fields("ValueName", value + u, "AddValue", "Add value"));
            Assert.Contains("<td>Blue" + u + "</td>", site.Html);
            // CONCAT_WS gives the name, FieldRequired and the count of values: G + u, 1 and 2.
            Assert.Equal("G" + u + " 1 2", Site.Scalar("SELECT CONCAT_WS(' ', FieldName, FieldRequired, (SELECT COUNT(*) FROM UserFieldsValues v WHERE v.FieldID = f.FieldID)) FROM UserFields f WHERE FieldID = @p0", field));
            Assert.Contains("FieldID=" + field + "\">G" + u + "</a>", site.Get("/Admin/Users/Fields.aspx"));
            // A text field of type 1 gets no values panel.
            AddField(site, "T" + u, "0", "1");
            Assert.DoesNotContain("ValuesPanel", site.Html);
            Site.Scalar("DELETE FROM UserFields WHERE FieldName IN (@p0, @p1)", "G" + u, "T" + u);
        }

        [Fact]
        public void CustomerIsAddedOnlyWithEmailAndEditedWithFieldsAndPassword()
        {
            var site = new Site().AdminLogin();
            // A text field and a field with values are created first, so the customer's page has
            // inputs for both.
            string text = AddField(site, "T" + u, "0", "1");
            string select = AddField(site, "S" + u, "3", "3");
            site.Post(Fields("ValueName", "Red" + u, "AddValue", "Add value"));
            site.Post(Fields("ValueName", "Blue" + u, "AddValue", "Add value"));
            // The ID of the Blue value is what the dropdown posts.
            string blue = Site.Scalar("SELECT FieldValueID FROM UserFieldsValues WHERE FieldValue = @p0", "Blue" + u);

            site.Get("/Admin/Users/Users.aspx");
            // An empty email keeps the page on Users.aspx and adds no user with that name.
            site.Post(Fields("NewEmailAddresstb", "", "FullNametb", "Ann " + u, "AddNewUser", "Add user"));
            Assert.EndsWith("/Users.aspx", site.Location.AbsolutePath);
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Users WHERE FullName = @p0", "Ann " + u));

            string user = AddCustomer(site, u + "@x.test");
            // One Updatebtn post saves the phone and both field values. The text box is
            // UserFieldUC_1_<id>$FieldValuetb and the dropdown is UserFieldUC_3_<id>$FieldValuedd.
            site.Post(Fields("PhoneContacttb", "555", "UserFieldUC_1_" + text + "$FieldValuetb", "Note" + u, "UserFieldUC_3_" + select + "$FieldValuedd", blue, "Updatebtn", "Update"));
            // The password has its own postback, UpdatePasslb, which answers Password changed.
            site.Post(Fields("Passwordtb", "pw" + u, "__EVENTTARGET", F + "UpdatePasslb"));
            Assert.Contains("Password changed", site.Html);
            Assert.Equal("555 pw" + u, Site.Scalar("SELECT CONCAT(Phone, ' ', Password) FROM Users WHERE UserID = @p0", user));
            // The text field is stored with FieldLocation 0. The field added at location 3 is
            // checked in its row with FieldLocation 2.
            Assert.Equal("0 Note" + u, Site.Scalar("SELECT CONCAT(FieldLocation, ' ', FieldValue) FROM UsersFieldsData WHERE UserID = @p0 AND FieldID = @p1", user, text));
            Assert.Equal(blue, Site.Scalar("SELECT FieldValueID FROM UsersFieldsData WHERE UserID = @p0 AND FieldID = @p1 AND FieldLocation = 2", user, select));
            // Reopening the user page fills the text box with the saved value.
            Assert.Contains("value=\"Note" + u + "\"", site.Get("/Admin/Users/User.aspx?UserID=" + user));

            site.Get("/Admin/Users/Users.aspx");
            // Searching by u alone finds this customer: the page has exactly one UserAction link,
            // and it is this user's.
            site.Post(Fields("EmailSearchtb", u, "__EVENTTARGET", F + "SearchUserlkb"));
            Assert.Single(Regex.Matches(site.Html, "UserAction.aspx\\?UserID=" + user + "\""));
            Assert.Single(Regex.Matches(site.Html, "UserAction.aspx"));
            Site.Scalar("DELETE FROM UserFields WHERE FieldName IN (@p0, @p1)", "T" + u, "S" + u);
        }

        [Fact]
        public void CustomerIsDeletedOnlyWithTheBoxTicked()
        {
            var site = new Site().AdminLogin();
            string user = AddCustomer(site, u + "@x.test");
            site.Get("/Admin/Users/UserAction.aspx?UserID=" + user);
            // LinkButton1 without CheckDeleteckb leaves the user in place with a message. With the
            // box ticked, the user row is deleted and the page returns to Users.aspx.
            site.Post(Fields("__EVENTTARGET", F + "LinkButton1"));
            Assert.Contains("Check the checkbox first. User not deleted.", site.Html);
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Users WHERE UserID = @p0", user));
            site.Post(Fields("CheckDeleteckb", "on", "__EVENTTARGET", F + "LinkButton1"));
            Assert.EndsWith("/Users.aspx", site.Location.AbsolutePath);
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Users WHERE UserID = @p0", user));
        }

        [Fact]
        public void LettersComeFromTheirTemplatesAndTheirLinksActivateAndSetAPassword()
        {
            var site = new Site().AdminLogin();
            string email = u + "@x.test";
            string user = AddCustomer(site, email);
            site.Get("/Admin/Users/UserAction.aspx?UserID=" + user);
            Assert.Contains("Resend activation link", site.Html);
            // Mails is given the two posts, and its result is filtered to mails addressed to this
            // customer. Exactly two remain: the welcome letter first, then the activation letter.
            string[] mails = Array.FindAll(Site.Mails(() =>
            {
                site.Post(Fields("__EVENTTARGET", F + "ResendWelcomeLetterlb"));
                site.Post(Fields("__EVENTTARGET", F + "ActivateUserActionlkb"));
            }), m => m.Contains("To: " + email));
            Assert.Contains("Activation letter sent", site.Html);
            Assert.Equal(2, mails.Length);
            Assert.Contains("Subject: Welcome", mails[0]);
            Assert.Contains("<p>Dear Ann " + email + ",</p><p>Welcome to our shop. You can log in at <a href=\"http://127.0.0.1:8080/Users/Login.aspx\">", mails[0]);
            // Only the path and key of the activation link are taken from the mail, so the visitor
            // session can request it.
            string activate = Regex.Match(mails[1], "href=\"http://127.0.0.1:8080(/Tools/Activate.aspx\\?Key=[^\"]+)\"").Groups[1].Value;

            var visitor = new Site();
            // An unknown key is refused, while the mailed key activates the user, which is checked
            // by Active = 1.
            Assert.Contains("The activation link is not valid.", visitor.Get("/Tools/Activate.aspx?Key=x" + u));
            Assert.Contains("Your account is active.", visitor.Get(activate));
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Users WHERE UserID = @p0 AND Active = 1", user));

            site.Get("/Admin/Users/UserAction.aspx?UserID=" + user);
            // The activation key is refused on ResetPassword.aspx, while the key from the reset
            // mail lets the new password be saved.
            string reset = Array.Find(Site.Mails(() => site.Post(Fields("__EVENTTARGET", F + "PasswordResetlkb"))), m => m.Contains("To: " + email));
            Assert.Contains("Subject: Password reset", reset);
            visitor.Get(activate.Replace("Activate", "ResetPassword"));
            visitor.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$Passwordtb", "new" + u }, { "ctl00$ContentPlaceHolder1$Savebtn", "Save" } });
            Assert.Contains("The password reset link is not valid.", visitor.Html);
            visitor.Get(Regex.Match(reset, "href=\"http://127.0.0.1:8080(/Tools/ResetPassword.aspx\\?Key=[^\"]+)\"").Groups[1].Value);
            visitor.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$Passwordtb", "new" + u }, { "ctl00$ContentPlaceHolder1$Savebtn", "Save" } });
            Assert.Contains("Your password was changed.", visitor.Html);

            // Logging in with the new password ends on the customer's Orders.aspx.
            visitor.Get("/Users/Login.aspx");
            visitor.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$LoginEmailtb", email }, { "ctl00$ContentPlaceHolder1$LoginPassword", "new" + u }, { "ctl00$ContentPlaceHolder1$Loginbtn", "Login" } });
            Assert.EndsWith("/Users/Orders.aspx", visitor.Location.AbsolutePath);
        }
    }
}
