/*
 * Drives the storefront as a browser would, through Site sessions, after seeding each test's own
 * catalogue straight into the database with the shop's stored procedures. NewCatalogue builds a
 * country, state and city, a destination with two taxes, and a product with a variant, options,
 * stock stacks and a shipping method, all named with a fresh eight-character suffix so repeated
 * runs do not collide. Post, Choose and Click turn short control IDs into the full ASP.NET posting
 * names found in the session's current page, so each of them acts on whatever page was loaded
 * last. Tests then check the rendered HTML and read back the rows the site wrote.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Storefront: cart, customer account, checkout and payment
    /// </summary>
    public class CheckoutTests
    {
        /// <summary>
        /// A product of its own section, weighing 2: variant Color with Red (stack 1 at 50) and Blue
        /// (stack 2 at 60), a check box option Wrap at 5 and a select option Font (Serif) at 2; taxed
        /// PP*0.2 on the billing address and shipped by its own method (10, taxed SH*0.1 on the
        /// shipping address) to its own country, state and city.
        /// </summary>
        private class Catalogue
        {
            /// <summary>
            /// Name holds the product's display name; every other field holds a database ID as
            /// text, the way Scalar returned it, ready to go back in as a query parameter or into a
            /// URL.
            /// </summary>
            public string Name, Product, Category, Country, State, City, Shipping, Variant, Red, Blue, Wrap, Font, Serif;

            /// <summary>
            /// Opens the product inside its own section, so the page can resolve the section's
            /// stock, taxes and shipping.
            /// </summary>
            public string Url
            {
                get { return "/Products/Product.aspx?ProductID=" + Product + "&CategoryID=" + Category; }
            }
        }

        private static string Sql(string sql, params object[] values)
        {
            return Site.Scalar(sql, values);
        }

        private static string Unique()
        {
            // Format "N" gives 32 hex digits with no dashes, and eight of them are enough to keep
            // names from one run apart from another's.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static Catalogue NewCatalogue()
        {
            string g = Unique();
            var c = new Catalogue { Name = "Lamp " + g };
            // Each insert is followed by SELECT LAST_INSERT_ID() in the same command. The insert
            // yields no result set, so the first one Scalar reads is the new key. The state then
            // takes the country's key and the city takes the state's.
            c.Country = Sql("INSERT INTO Countries (CountryName) VALUES (@p0); SELECT LAST_INSERT_ID()", "Country " + g);
            c.State = Sql("INSERT INTO States (CountryID, StateName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", c.Country, "State " + g);
            c.City = Sql("INSERT INTO Cities (StateID, CityName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", c.State, "City " + g);
            string destination = Sql("CALL AddNewDestination(@p0)", "Dest " + g);
            // The destination is given its single country as an XML list of country IDs.
            Sql("CALL UpdateDestinationCountries(@p0, @p1)", destination, "<Countries><CountryID>" + c.Country + "</CountryID></Countries>");
            // The product tax applies on the billing address and the shipping tax on the shipping
            // address, and both use the one destination.
            string productTax = NewTax(destination, "PP*0.2", true), shippingTax = NewTax(destination, "SH*0.1", false);

            c.Product = Sql("CALL AddNewProduct(@p0, @p1, '', '0', 50, 1, 0, 0, '', '', 0, 0, 0, 0, NOW(), 1, 0, 0, 0, NOW(), NOW())", c.Name, "lamp-" + g);
            c.Category = Sql("CALL AddNewSection(@p0, @p1, '')", "Section " + g, "section-" + g);
            c.Variant = Sql("CALL AddNewVariant(@p0, '', 3)", "Color " + g);
            Sql("CALL AddVariantValue(@p0, 'Red'); CALL AddVariantValue(@p0, 'Blue')", c.Variant);
            // AddVariantValue's result is not kept, so each value's ID is read back by its variant
            // and text.
            c.Red = Sql("SELECT VariantValueID FROM VariantsValues WHERE VariantID = @p0 AND VariantValue = 'Red'", c.Variant);
            c.Blue = Sql("SELECT VariantValueID FROM VariantsValues WHERE VariantID = @p0 AND VariantValue = 'Blue'", c.Variant);
            c.Wrap = Sql("CALL AddNewOption(@p0, '', 2)", "Wrap " + g);
            c.Font = Sql("CALL AddNewOption(@p0, '', 3)", "Font " + g);
            Sql("CALL AddOptionValue(@p0, 'Serif')", c.Font);
            // Font has only the Serif value, so no filter on the value is needed to find it.
            c.Serif = Sql("SELECT OptionValueID FROM OptionsValues WHERE OptionID = @p0", c.Font);
            // Runs as one batch: @p0 is the product and @p1 to @p8 follow the argument list below.
            // Statements run in order, so the variant and its values are linked before the stacks
            // that name them, and each option exists on the product before its price or value is
            // set.
            Sql("CALL AddProductToCategory(@p0, @p1); CALL UpdateProductSHOptions(@p0, 2, 0, 0); CALL AddProductsTax(@p0, @p2);"
                + " CALL AddProductVariant(@p0, @p3); CALL AddProductVariantValueID(@p0, @p3, @p4); CALL AddProductVariantValueID(@p0, @p3, @p5);"
                + " CALL AddStackID(@p0, 1, 50, ''); CALL AddStockStack(@p0, 1, @p3, @p4); CALL AddStackID(@p0, 2, 60, ''); CALL AddStockStack(@p0, 2, @p3, @p5);"
                + " CALL AddProductOption(@p0, @p6); CALL UpdateProductOptionPrice(@p0, @p6, 5); CALL AddProductOption(@p0, @p7);"
                + " CALL UpdateProductOptionPrice(@p0, @p7, 2); CALL AddProductOptionValueID(@p0, @p7, @p8)",
                c.Product, c.Category, productTax, c.Variant, c.Red, c.Blue, c.Wrap, c.Font, c.Serif);

            // Creates the shipping method, which the next batch fills in with the destination, the
            // shipping tax and the product.
            c.Shipping = Sql("CALL AddNewShipping(@p0)", "Ship " + g);
            // One weight row with AboveLimit 0 and ShippingPrice 10. For the checkout test's
            // weight of 4, this is the shipping price its totals expect.
            Sql("CALL UpdateShippingDetails(@p0, @p1, '', '', 0, 0, 0, @p2, 1); CALL AddShippingTax(@p0, @p3); CALL AddProductsShipping(@p4, @p0);"
                + " INSERT INTO ShippingMethodsWeights (ShippingID, AboveLimit, ShippingPrice) VALUES (@p0, 0, 10)",
                c.Shipping, "Ship " + g, destination, shippingTax, c.Product);
            return c;
        }

        /// <summary>An available tax with a formula for the destination, on the billing address or else the shipping one</summary>
        private static string NewTax(string destination, string formula, bool onBilling)
        {
            // Each tax gets a unique name, so several taxes from one run stay apart.
            string tax = Sql("CALL AddNewTax(@p0)", "Tax " + Unique());
            // onBilling goes in as a bool parameter. The same destination is linked first and then
            // given the formula.
            Sql("CALL UpdateTaxDetails(@p0, 'Tax', '', '', '', @p1, 1); CALL AddTaxDestination(@p0, @p2); CALL UpdateTaxFormula(@p0, @p2, @p3)",
                tax, onBilling, destination, formula);
            return tax;
        }

        /// <summary>The optional contact text field "Reference" of users and orders, made once</summary>
        private static string ContactField()
        {
            // Looks the field up first and adds it only when no row comes back. Scalar returns
            // null for an empty result, so ?? falls through to AddNewUserField, and every later
            // call reuses the same FieldID.
            return Sql("SELECT FieldID FROM UserFields WHERE FieldName = 'Reference' AND FieldLocation = 0 AND FieldType = 1 LIMIT 1")
                ?? Sql("CALL AddNewUserField('Reference', '', 1, 0, 0)");
        }

        /// <summary>Posts the current page back with the fields named by their control IDs</summary>
        private static string Post(Site s, params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            // pairs alternates name, value, name, value. An odd count reads past the end and
            // throws.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // Finds a posting name that ends in $ plus the ID. For example, Quantitytb matches
                // a name such as ctl00$ContentPlaceHolder1$Quantitytb. Names with no such prefix,
                // like __EVENTTARGET or Variant[...], find no match and are posted as given.
                Match name = Regex.Match(s.Html, "name=\"([^\"]*\\$" + Regex.Escape(pairs[i]) + ")\"");
                fields[name.Success ? name.Groups[1].Value : pairs[i]] = pairs[i + 1];
            }
            return s.Post(fields);
        }

        /// <summary>Chooses a value in an auto-posting drop-down list or check box</summary>
        private static string Choose(Site s, string id, string value)
        {
            // Posts the control's full name as __EVENTTARGET together with its new value, which is
            // what the auto-postback script sends. The ID goes into the pattern unescaped, so it
            // must contain no regex metacharacters.
            return Post(s, "__EVENTTARGET", Regex.Match(s.Html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value, id, value);
        }

        /// <summary>Clicks a link button (or grid command) whose posting name ends with the ID</summary>
        private static string Click(Site s, string id, string argument = "")
        {
            // Takes the first argument of a __doPostBack call that ends with the ID, with quotes
            // either plain or HTML-encoded as &#39;. If nothing matches, the target is empty and
            // the page posts back with no event.
            string target = Regex.Match(s.Html, "__doPostBack\\((?:'|&#39;)([^'&]*" + Regex.Escape(id) + ")(?:'|&#39;)").Groups[1].Value;
            return Post(s, "__EVENTTARGET", target, "__EVENTARGUMENT", argument);
        }

        /// <summary>Registers a new customer and logs in, in the given browser session or a new one</summary>
        private static Site NewCustomer(out string email, Site s = null)
        {
            // Passing a session keeps its cookies, so anything done before, such as a cart filled
            // while anonymous, follows into the new account.
            s = s ?? new Site();
            email = "c" + Unique() + "@test.com";
            s.Get("/Users/Login.aspx");
            // Expects the login page's join form as the current page.
            Post(s, "NewEmailtb", email, "FullNametb", "Ann Buyer", "Passwordtb", "secret1", "PasswordAgaintb", "secret1", "JoinNowbtn", "Join now");
            Assert.Contains("You may now login", s.Html);
            // Reloads the login page so the login form is posted from a fresh copy rather than
            // from the join result.
            s.Get("/Users/Login.aspx");
            Post(s, "LoginEmailtb", email, "LoginPassword", "secret1", "Loginbtn", "Login");
            return s;
        }

        /// <summary>Adds the catalogue's product in Blue with both options: 60 + 5 + 2 each</summary>
        private static string AddToCart(Site s, Catalogue c, string quantity)
        {
            s.Get(c.Url);
            // Variant[...], Option[...] and OptionEnabled[...] have no $ prefix and post as plain
            // names. OptionEnabled turns on the Font select option so its Serif value counts,
            // while the Wrap check box is sent as "on".
            return Post(s, "Quantitytb", quantity, "Variant[" + c.Variant + "]", c.Blue, "Option[" + c.Wrap + "]", "on",
                "OptionEnabled[" + c.Font + "]", "on", "Option[" + c.Font + "]", c.Serif, "AddToCartbtn", "Add to cart");
        }

        [Fact]
        public void RegisterLogInAndLogOut()
        {
            string email;
            Site s = NewCustomer(out email);
            // Login ends on the orders page, and a logged-in visit to the login page is sent there
            // too.
            Assert.EndsWith("/Users/Orders.aspx", s.Location.AbsolutePath);
            s.Get("/Users/Login.aspx");
            Assert.EndsWith("/Users/Orders.aspx", s.Location.AbsolutePath);
            s.Get("/Users/Logout.aspx");
            // After logout, the user area sends the browser back to the login page.
            s.Get("/Users/");
            Assert.EndsWith("/Users/Login.aspx", s.Location.AbsolutePath);
            // The driver returns the Active column as a boolean, so its text is "True".
            Assert.Equal("True", Sql("SELECT Active FROM Users WHERE Email = @p0 AND Password = 'secret1'", email));
        }

        [Fact]
        public void RegisterAndLogInMistakesAnswerAsTheCodeSays()
        {
            string email;
            NewCustomer(out email);
            // A fresh session that is not logged in. Each later post reuses the page the previous
            // one returned, which still holds both forms.
            var s = new Site();
            s.Get("/Users/Login.aspx");
            Assert.Contains("Email is already in use", Post(s, "NewEmailtb", email, "FullNametb", "B", "Passwordtb", "secret1", "JoinNowbtn", "Join now"));
            // The "n" prefix gives an unused address, so the only error left is the five-character
            // password. The next post gives a valid password and an empty name.
            Assert.Contains("Password must be at least 6 characters.", Post(s, "NewEmailtb", "n" + email, "FullNametb", "B", "Passwordtb", "12345", "JoinNowbtn", "Join now"));
            Assert.Contains("Full name is incorect.", Post(s, "NewEmailtb", "n" + email, "FullNametb", "", "Passwordtb", "123456", "JoinNowbtn", "Join now"));
            Assert.Contains("Email is register but password is wrong.", Post(s, "LoginEmailtb", email, "LoginPassword", "wrong1", "Loginbtn", "Login"));
            Assert.Contains("Both email and password are wrong.", Post(s, "LoginEmailtb", "n" + email, "LoginPassword", "secret1", "Loginbtn", "Login"));
            // None of the refused joins created the prefixed address.
            Assert.Null(Sql("SELECT UserID FROM Users WHERE Email = @p0", "n" + email));
        }

        [Fact]
        public void TheUserAreaAsksForALogin()
        {
            var s = new Site();
            // Every page is requested with OrderID=1, and each one is expected to answer with the
            // login page whatever the ID.
            foreach (string page in new[] { "AccountInfo", "WishList", "Orders", "ViewOrder", "CreateOrderStep5" })
            {
                s.Get("/Users/" + page + ".aspx?OrderID=1");
                Assert.EndsWith("/Users/Login.aspx", s.Location.AbsolutePath);
            }
            // Order step 2 is guarded in the same way.
            s.Get("/Orders/OrderStep2.aspx");
            Assert.EndsWith("/Users/Login.aspx", s.Location.AbsolutePath);
        }

        [Fact]
        public void AddToCartStoresTheChosenVariantAndOptions()
        {
            Catalogue c = NewCatalogue();
            string email;
            Site s = NewCustomer(out email);
            string html = AddToCart(s, c, "2");
            Assert.Contains("Product added", html);
            // The mini cart shows the product link followed by the quantity 2.
            Assert.Matches(c.Name + "</a> x <span[^>]*>2</span>", html);
            // OrderState 0 picks the open cart row for this user.
            string order = Sql("SELECT o.OrderID FROM Orders o JOIN Users u ON u.UserID = o.UserID WHERE u.Email = @p0 AND o.OrderState = 0", email);
            // Stack 2 is Blue's stack, and the unit price is 60 + 5 + 2 = 67, shown with the
            // column's four decimals.
            Assert.Equal("2 67.0000", Sql("SELECT CONCAT(StackID, ' ', UnitPrice) FROM OrdersProducts WHERE OrderID = @p0 AND Quantity = 2", order));
            // One option row each for Wrap and Font on the Blue line.
            Assert.Equal("2", Sql("SELECT COUNT(*) FROM OrdersProductsOptions WHERE OrderID = @p0 AND StackID = 2", order));
        }

        [Fact]
        public void AddToCartDropsWhatTheProductDoesNotOffer()
        {
            Catalogue c = NewCatalogue();
            string email;
            Site s = NewCustomer(out email);
            s.Get(c.Url);
            // A quantity of "abc" still answers "Product added", but the count below expects no
            // line to be stored.
            Assert.Contains("Product added", Post(s, "Quantitytb", "abc", "AddToCartbtn", "Add to cart"));
            string order = Sql("SELECT o.OrderID FROM Orders o JOIN Users u ON u.UserID = o.UserID WHERE u.Email = @p0", email);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM OrdersProducts WHERE OrderID = @p0", order));
            // An unknown variant value and an unknown Font value, both 999999. The expected line
            // falls back to stack 1 at 50 and keeps no options.
            Post(s, "Quantitytb", "1", "Variant[" + c.Variant + "]", "999999", "OptionEnabled[" + c.Font + "]", "on", "Option[" + c.Font + "]", "999999", "AddToCartbtn", "Add to cart");
            Assert.Equal("1 50.0000 0", Sql("SELECT CONCAT(StackID, ' ', UnitPrice, ' ', (SELECT COUNT(*) FROM OrdersProductsOptions WHERE OrderID = @p0)) FROM OrdersProducts WHERE OrderID = @p0", order));
        }

        [Fact]
        public void ProductPageCommentWishListRecommendationAndQuestion()
        {
            Catalogue c = NewCatalogue();
            var s = new Site();
            s.Get(c.Url);
            // An anonymous visitor adding to favorites leaves no Favorites row.
            Post(s, "AddThisProductbtn", "Add Product");
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM Favorites WHERE ProductID = @p0", c.Product));
            Post(s, "RecomandYourName", "Ann", "RecomandDestinationEmail", "friend@test.com", "RecomandSubmit", "Send");
            Assert.Contains("Recommandation email is queued for submission", s.Html);
            Post(s, "AskMoreYourNametb", "Ann", "AskMoreYourEmailtb", "ann@test.com", "AskMoreQuestiontb", "Why?", "AskMoreSubmit", "Send");
            Assert.Contains("The request was sent.", s.Html);
            // A second question is sent, yet the count below still expects a single
            // ProductRequests row for the product.
            Post(s, "AskMoreYourNametb", "Ann", "AskMoreYourEmailtb", "ann@test.com", "AskMoreQuestiontb", "Is it bright?", "AskMoreSubmit", "Send");
            Assert.Equal("1 1", Sql("SELECT CONCAT((SELECT COUNT(*) FROM ProductRecommendations WHERE ProductID = @p0 AND Email = 'friend@test.com'),"
                + " ' ', (SELECT COUNT(*) FROM ProductRequests WHERE ProductID = @p0))", c.Product));

            // The Comments tab must be open before its add link appears. Clicking the link shows
            // the comment form that the next post fills.
            s.Get(c.Url + "&Section=Comments");
            Click(s, "AddCommentlkb");
            Post(s, "Commenttb", "Bright and warm", "ProductRating", "4", "YourNametb", "Ann", "AddCommentbtn", "Add comment");
            Assert.Contains("Bright and warm", s.Html);
            Assert.Equal("4", Sql("SELECT Stars FROM Comments WHERE ProductID = @p0", c.Product));

            string email;
            // Switches to a logged-in customer, whose favorite is stored and listed.
            s = NewCustomer(out email);
            s.Get(c.Url);
            Assert.Contains("Product added to favorites", Post(s, "AddThisProductbtn", "Add Product"));
            Assert.Contains(c.Name, s.Get("/Users/WishList.aspx"));
        }

        [Fact]
        public void WishListIsPaged()
        {
            string email, g = Unique();
            Site s = NewCustomer(out email);
            string user = Sql("SELECT UserID FROM Users WHERE Email = @p0", email);
            // Eleven favorites, one more than a page. All share the name "Wish " + g, so matches
            // count only this run's rows, and i keeps their URLs distinct.
            for (int i = 0; i < 11; i++)
            {
                string product = Sql("CALL AddNewProduct(@p0, @p1, '', '0', 5, 1, 0, 0, '', '', 0, 0, 0, 0, NOW(), 1, 0, 0, 0, NOW(), NOW())", "Wish " + g, "wish-" + g + i);
                Sql("CALL AddFavoriteProduct(@p0, @p1)", user, product);
            }
            // The first page holds ten favorites and links to page 2, which holds the eleventh.
            Assert.Equal(10, Regex.Matches(s.Get("/Users/WishList.aspx"), "Wish " + g).Count);
            Assert.Contains("PageID=2", s.Html);
            Assert.Single(Regex.Matches(s.Get("/Users/WishList.aspx?PageID=2"), "Wish " + g));
        }

        [Fact]
        public void AccountInfoSavesContactAddressesAndFields()
        {
            Catalogue c = NewCatalogue();
            string field = ContactField();
            string email;
            Site s = NewCustomer(out email);
            string user = Sql("SELECT UserID FROM Users WHERE Email = @p0", email);
            s.Get("/Users/AccountInfo.aspx");
            // Picks the country, then the state, each by its own postback, before the main post
            // sets the city from that state.
            Choose(s, "CountriesBillingdd", c.Country);
            Choose(s, "StatesBillingdd", c.State);
            // The user field's text box is named through its user-control path, which is why the
            // whole "UserFieldUC_1_{field}$FieldValuetb" suffix is given.
            Post(s, "FullNameContacttb", "Ann Buyer", "PhoneContacttb", "555", "FullNameBillingtb", "Ann B", "AddressBillingtb", "Main 1",
                "CityBillingdd", c.City, "ZipCodeBillingtb", "400", "UserFieldUC_1_" + field + "$FieldValuetb", "R-7", "Updatebtn", "Update");
            Assert.Equal("555", Sql("SELECT Phone FROM Users WHERE UserID = @p0", user));
            Assert.Equal("R-7", Sql("SELECT FieldValue FROM UsersFieldsData WHERE UserID = @p0 AND FieldID = @p1", user, field));
            // The test expects two address rows holding the billing address and city.
            Assert.Equal("2", Sql("SELECT COUNT(*) FROM UsersAddresses WHERE UserID = @p0 AND Address = 'Main 1' AND CityID = @p1", user, c.City));
            // On reload, the saved city is the selected option.
            Assert.Contains("selected=\"selected\" value=\"" + c.City + "\"", s.Get("/Users/AccountInfo.aspx"));

            // Clears SameAsBilling directly so the shipping fields show. Ticking the box through
            // Choose then hides them and stores True.
            Sql("CALL SetSameAsBilling(@p0, 0)", user);
            Assert.Contains("$FullNameShippingtb\"", s.Get("/Users/AccountInfo.aspx"));
            Assert.DoesNotContain("$FullNameShippingtb\"", Choose(s, "ShippingSameAsBilling", "on"));
            Assert.Equal("True", Sql("SELECT SameAsBilling FROM Users WHERE UserID = @p0", user));
        }

        [Fact]
        public void CartRemovesALine()
        {
            Catalogue c = NewCatalogue();
            string email;
            Site s = NewCustomer(out email);
            AddToCart(s, c, "1");
            s.Get("/Users/Orders.aspx");
            // The orders page links the open cart to order step 1 for editing.
            Assert.Contains("href=\"/Orders/OrderStep1.aspx\">Edit", s.Html);
            Assert.Contains(c.Name, s.Get("/Orders/OrderStep1.aspx"));
            // Delete$0 is the grid's command argument for its first row, posted through the grid's
            // own postback target.
            Click(s, "ProductsOrderGV", "Delete$0");
            Assert.DoesNotContain("Delete$0", s.Html);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM OrdersProducts WHERE ProductID = @p0", c.Product));
        }

        /// <summary>
        /// 2 x 67 taxed 20% is 160.80; weight 4 ships for 10 plus 10% tax; the order-wide tax
        /// ST*0.05 adds 8.04: 179.84 in all.
        /// </summary>
        [Fact]
        public void CheckoutLeavesTheOrderWaitingForPaymentAndPayPalTakesIt()
        {
            Catalogue c = NewCatalogue();
            // The catalogue's country is new to this run, so the only destination that lists it is
            // the one NewCatalogue made. The order-wide tax ST*0.05 is attached to that
            // destination.
            string overalTax = NewTax(Sql("SELECT MAX(DestinationID) FROM DestinationsCountries WHERE CountryID = @p0", c.Country), "ST*0.05", true);
            var admin = new Site().AdminLogin();
            admin.Get("/Admin/Catalog/Taxes/Taxes.aspx");
            // The admin taxes page turns the tax into an order-wide tax.
            Post(admin, "OrderTaxDD", overalTax, "AddOrderTax", "Add order tax");
            try
            {
                string email, field = ContactField();
                var s = new Site();
                // The cart is filled before registering, in the same session. The order is then
                // found by the new user's email, so the cart must have moved to the account.
                AddToCart(s, c, "2");
                NewCustomer(out email, s);
                s.Get("/Orders/OrderStep2.aspx");
                string order = Sql("SELECT o.OrderID FROM Orders o JOIN Users u ON u.UserID = o.UserID WHERE u.Email = @p0", email);
                // Finishing before any address is given answers "Please select one".
                Assert.Contains("Please select one", Post(s, "Finishbtn", "Finish"));
                Choose(s, "CountriesBillingdd", c.Country);
                Choose(s, "StatesBillingdd", c.State);
                Post(s, "FullNameContacttb", "Ann Buyer", "EmailContacttb", email, "PhoneContacttb", "555", "FullNameBillingtb", "Ann B",
                    "AddressBillingtb", "Main 1", "CityBillingdd", c.City, "ZipCodeBillingtb", "400", "UserFieldUC_1_" + field + "$FieldValuetb", "G3", "Updatebtn", "Update");
                // At checkout, the field value is stored against the order in OrdersFieldsData;
                // the account page stores it in UsersFieldsData.
                Assert.Equal("G3", Sql("SELECT FieldValue FROM OrdersFieldsData WHERE OrderID = @p0 AND FieldID = @p1", order, field));
                // Choosing the shipping method posts back, and the page then shows the full total.
                Choose(s, "ShippingMethodsdd", c.Shipping);
                Assert.Contains("179.84", s.Html);
                Post(s, "Finishbtn", "Finish");

                Assert.EndsWith("/Users/ViewOrder.aspx", s.Location.AbsolutePath);
                Assert.Contains("Waiting for payment", s.Html);
                // OrderState 2 goes with the "Waiting for payment" text. BaseTotal 134 plus
                // TaxesTotal 26.80 makes SubTotal 160.80. Weight 4 is two units at 2, and
                // ShippingTax 1.00 is 10% of the shipping price of 10.
                Assert.Equal("2 134.0000 26.8000 160.8000 4.0000 10.0000 1.0000 8.0400 179.8400", Sql("SELECT CONCAT_WS(' ', OrderState, BaseTotal,"
                    + " TaxesTotal, SubTotal, Weight, ShippingPrice, ShippingTax, OveralTaxes, FinalPrice) FROM Orders WHERE OrderID = @p0", order));
                // Each unit is 67 × 1.2 = 80.40 and the line is twice that. ROUND trims the stored
                // four decimals to two.
                Assert.Equal("80.40 160.80", Sql("SELECT CONCAT_WS(' ', ROUND(PriceWithTaxes, 2), ROUND(FinalPrice, 2)) FROM OrdersProducts WHERE OrderID = @p0", order));
                Assert.Contains("/Users/ViewOrder.aspx?OrderID=" + order + "\">View", s.Get("/Users/Orders.aspx"));
                s.Get("/Users/ViewOrder.aspx?OrderID=" + order);
                // The product details link shows the variant value chosen in the cart.
                Assert.Contains("Blue", Click(s, "ViewProductDetailslkb"));
                // Another customer is sent to their own orders rather than shown or paying this one.
                string otherEmail;
                Site other = NewCustomer(out otherEmail);
                foreach (string page in new[] { "ViewOrder", "CreateOrderStep5" })
                {
                    other.Get("/Users/" + page + ".aspx?OrderID=" + order);
                    Assert.EndsWith("/Users/Orders.aspx", other.Location.AbsolutePath);
                }

                // The PayPal payment's ID is looked up by its name.
                Choose(s, "PaymentMethodsDD", Sql("SELECT PaymentID FROM Payments WHERE PaymentName = 'Paypal'"));
                Post(s, "ProceedToPaymentbtn", "Proceed to payment");
                // The payment form carries the final price as amount and the order ID as invoice.
                Assert.Contains("name=\"amount\" value=\"179.84\"", s.Html);
                Assert.Contains("name=\"invoice\" value=\"" + order + "\"", s.Html);
                // The form's action points back at the local site's orders page.
                Assert.Matches("<form[^>]*action=\"http://127.0.0.1:8080/Users/Orders.aspx\"", s.Html);
                // Proceeding to payment leaves the order in state 2. Only the return page moves it
                // to 4, together with "Payment needs approval".
                Assert.Equal("2", Sql("SELECT OrderState FROM Orders WHERE OrderID = @p0", order));
                Assert.Contains("Payment needs approval", s.Get("/Users/CreateOrderStep5.aspx?Payment=PayPal&OrderID=" + order));
                Assert.Equal("4", Sql("SELECT OrderState FROM Orders WHERE OrderID = @p0", order));
            }
            finally
            {
                // Removes the order-wide tax once the test ends, even after a failed assertion, so
                // it does not stay on.
                Sql("DELETE FROM OveralTaxes WHERE TaxID = @p0", overalTax);
            }
        }
    }
}
