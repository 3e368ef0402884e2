/*
 * Checks the public storefront pages. Each test builds its catalogue through the site's stored
 * procedures, fetches the pages with a fresh Site session and matches the HTML. Each test instance
 * gets its own eight-character id, and the helpers name sections, categories, products and URLs
 * after it, so lists and searches can be narrowed to this run's rows. Registering a friendly URL
 * with every new row is what lets the tests reach pages such as /c{id}.aspx. Titles pulls product
 * names out of listing tiles so that order and paging can be compared as lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// The storefront: home, category, manufacturer, top products, product, compare, search, CMS and contact
    /// pages, the destinations web service and the friendly URLs
    /// </summary>
    public class StorefrontTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test method, so every test gets its own id.
        /// </summary>
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);

        #region Catalogue data through the site's procedures

        /// <summary>Adds a row through its procedure and registers its URL for it, as the admin pages do</summary>
        private static int Add(int urlType, string url, string call, params object[] values)
        {
            // The URL is added before the row exists and is then pointed at the ID the procedure
            // returns. Types used here are 1 for products, 2 for sections and categories, and 3
            // for manufacturers. int.Parse throws if the call returns no number.
            Site.Scalar("CALL AddNewUrl(@p0, @p1)", url, urlType);
            int newID = int.Parse(Site.Scalar(call, values));
            Site.Scalar("CALL UpdateUrlID(@p0, @p1)", url, newID);
            return newID;
        }

        /// <summary>A section with one category, named and reached as c{id}{suffix}</summary>
        private int Category(string suffix = "")
        {
            string url = "c" + id + suffix;
            // With id 1a2b3c4d and suffix "a", the section is sc1a2b3c4da and the category inside
            // it is c1a2b3c4da.
            int section = Add(2, "s" + url, "CALL AddNewSection(@p0, @p0, '')", "s" + url);
            return Add(2, url, "CALL AddNewCategory(@p0, @p0, '', @p1, @p1)", url, section);
        }

        private static int Product(string name, decimal price, int manufacturerID, params int[] categories)
        {
            // The name is used as the product's name, its second text argument and its URL. The
            // two description texts are what the product page tests look for. Tests pass
            // manufacturer 0 when no manufacturer page is involved.
            int productID = Add(1, name, "CALL AddNewProduct(@p0, @p0, '', @p1, @p2, 1, 0, 0, '<b>Big text</b>', 'Small text', 0, 0, 0, 0, NULL, 1, 0, 0, 0, NOW(), NOW())",
                name, manufacturerID.ToString(), price);
            foreach (int category in categories)
                Site.Scalar("CALL AddProductToCategory(@p0, @p1)", productID, category);
            return productID;
        }

        /// <summary>A name that sorts before the names of every earlier run, for lists capped by name order</summary>
        private static string Early(string name)
        {
            // DateTime ticks grow, so the number shrinks over time, and "!" sorts before digits
            // and letters. A run one second later subtracts 10,000,000 more ticks. The number
            // stays nineteen digits long, so text order follows numeric order and the later name
            // sorts first.
            return "!" + (long.MaxValue - DateTime.UtcNow.Ticks) + name;
        }

        /// <summary>The product names of the listing tiles, in page order</summary>
        private static List<string> Titles(string html)
        {
            // Each capture is the anchor text that follows a ProductTitlea link's href and title.
            return Regex.Matches(html, "ProductTitlea\" href=\"[^\"]*\" title=\"[^\"]*\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        #endregion

        [Fact]
        public void HomePageShowsTheCmsBlocksTheTopCategoriesAndTheTopProducts()
        {
            int category = Category();
            string name = Early(id);
            int product = Product(name, 5, 0, category);
            // The product is placed in the category's top list and in the site-wide top list,
            // where 0 stands in place of a category.
            Site.Scalar("CALL AddProductInTop(@p0, @p1)", product, category);
            Site.Scalar("CALL AddProductInTop(@p0, 0)", product);
            Site.Scalar("CALL UpdateCategoryContent(0, @p0, 'Bottom')", "<p>Bottom " + id + "</p>");

            string html = new Site().Get("/Default.aspx");
            Assert.Matches("<title>\\s*CyvoRio\\s*</title>", html);
            Assert.Contains("<p>Bottom " + id + "</p>", html);
            Assert.Contains($"<a href=\"/c{id}.aspx\">c{id}</a>", html);
            // The category's top list links the product under the category path, numbered from 1.
            Assert.Contains($"<a href=\"c{id}/{name}.aspx\">1. {name}</a>", html);
            // The site-wide top list shows the price with two decimals.
            Assert.Contains($"<a href=\"/{name}.aspx\">{name}</a> 5.00", html);
            foreach (string page in new[] { "/Users/Login.aspx", "/Users/Default.aspx", "/Orders/OrderStep1.aspx", "/Cms/Contact.aspx" })
                Assert.Contains($"<a href=\"{page}\">", html);
        }

        [Fact]
        public void CategoryPageShowsItsTopProductsThenAllItsProductsUnderItsMenuEntry()
        {
            int category = Category();
            // Three products priced 1 to 3, and only the second is put in the category's top list.
            // The category page is expected to show that one product alone.
            int[] products = Enumerable.Range(1, 3).Select(i => Product("p" + id + i, i, 0, category)).ToArray();
            Site.Scalar("CALL AddProductInTop(@p0, @p1)", products[1], category);

            var site = new Site();
            string html = site.Get($"/c{id}.aspx");
            Assert.Equal(new[] { "p" + id + 2 }, Titles(html));
            Assert.Contains($"class=\"catLevel1 catLevelSelected\"><a style=\"margin-left:8px;\" href=\"/Categories/Category.aspx?CategoryID={category}\">c{id}</a>", html);
            Assert.Contains($"&raquo; <span class=\"Span\">c{id}</span>", html);
            Assert.Contains($"href=\"/c{id}/p{id}2.aspx\"", html);

            // Follows the page's "All products" link to the full listing.
            html = site.Get(Regex.Match(html, "href=\"([^\"]*)\">All products").Groups[1].Value);
            Assert.Equal(new[] { "p" + id + 1, "p" + id + 2, "p" + id + 3 }, Titles(html));
            Assert.Contains($"Products/Product.aspx?ProductID={products[0]}&amp;CategoryID={category}&amp;Section=Buy_Product", html);
        }

        [Fact]
        public void CategoryListingsArePagedAndSortedThroughTheirFriendlyUrls()
        {
            int category = Category();
            // Prices run from 19 down to 8, and the names are zero-padded so that name order
            // matches number order.
            for (int i = 1; i <= 12; i++)
                Product($"p{id}{i:00}", 20 - i, 0, category);
            var site = new Site();

            string html = site.Get($"/c{id}/2.aspx");
            // At ten per page, page 2 holds the last two names.
            Assert.Equal(new[] { $"p{id}11", $"p{id}12" }, Titles(html));
            Assert.Contains($"<a href=\"/c{id}/1.aspx\">1</a>", html);
            Assert.Contains($"href=\"/c{id}/1/PriceUp.aspx\"", html);

            // PriceUp puts p12 first, since at 8 it is the cheapest.
            Assert.Equal($"p{id}12", Titles(site.Get($"/c{id}/1/PriceUp.aspx"))[0]);
            html = site.Get($"/c{id}/2/NameDown.aspx");
            // NameDown reverses the name order, so page 2 ends with 02 and 01.
            Assert.Equal(new[] { $"p{id}02", $"p{id}01" }, Titles(html));
            Assert.Contains($"<a href=\"/c{id}/1/NameDown.aspx\">1</a>", html);
        }

        [Fact]
        public void ManufacturerPageListsItsProductsInPagesAndSortOrders()
        {
            int manufacturer = Add(3, "m" + id, "CALL AddNewManufacturer(@p0, @p0)", "m" + id);
            // Eleven products priced 1 to 11, with no category, reached only through the
            // manufacturer.
            int[] products = Enumerable.Range(1, 11).Select(i => Product($"q{id}{i:00}", i, manufacturer)).ToArray();

            var site = new Site();
            string html = site.Get($"/m{id}.aspx");
            Assert.Equal(10, Titles(html).Count);
            Assert.Contains($"<span id=\"ctl00_PageTitlelbl\">m{id}</span>", html);
            Assert.Contains($"<a href=\"/m{id}/2.aspx\">2</a>", html);
            Assert.Equal(new[] { $"q{id}11" }, Titles(site.Get($"/m{id}/2.aspx")));
            // Follows the NameDown sort link, after which q11 comes first.
            html = site.Get(Regex.Match(html, "OrderNameDown\" href=\"([^\"]*)\"").Groups[1].Value);
            Assert.Equal($"q{id}11", Titles(html)[0]);
            Assert.Contains($"href=\"/q{id}11.aspx\"", html);

            // Once one of its products is in the site-wide top list, the manufacturer page is
            // expected to drop the page-2 link and offer an "All products" link instead.
            Site.Scalar("CALL AddProductInTop(@p0, 0)", products[4]);
            html = site.Get($"/m{id}.aspx");
            Assert.DoesNotContain($"/m{id}/2.aspx", html);
            Assert.Contains($"href=\"/m{id}/1.aspx\">All products</a>", html);
        }

        [Fact]
        public void ProductPageShowsPriceStockDescriptionsSpecificationsFieldsAndManufacturer()
        {
            int category = Category();
            int manufacturer = Add(3, "m" + id, "CALL AddNewManufacturer(@p0, @p0)", "m" + id);
            int product = Product("p" + id, 12.5m, manufacturer, category);
            string specCategory = Site.Scalar("CALL AddSpecificationCategory(@p0, @p1)", category, "Sizes" + id);
            // The specification belongs to a specification category of the product's category, and
            // its ID comes from the nested AddSpecification call.
            Site.Scalar("CALL UpdateProductSpecificationValue(@p0, @p1, '30 cm')", product, Site.Scalar("CALL AddSpecification(@p0, 'Height', 1)", specCategory));
            Site.Scalar("CALL UpdateProductFieldValue('Steel', @p0, @p1)", product, Site.Scalar("CALL AddNewField(@p0, '', 1)", "F" + id));
            Site.Scalar("CALL UpdateProductFieldValueID(1, @p0, @p1)", product, Site.Scalar("CALL AddNewField(@p0, '', 2)", "G" + id));

            var site = new Site();
            string html = site.Get($"/p{id}.aspx");
            // The short product URL ends on the path that goes through its category.
            Assert.Equal($"/c{id}/p{id}.aspx", site.Location.AbsolutePath);
            Assert.Matches("ProductPricelbl\">[^<0-9]*12.50</span>", html);
            // With no stock stack yet, the product reads as Out of Stock.
            Assert.Contains("ProductStockInfo\">Out of Stock<", html);
            Assert.Contains("value=\"1\" size=\"4\" name=\"ctl00$ContentPlaceHolder1$Quantitytb\"", html);
            Assert.Contains("SmallDesclbl\">Small text<", html);
            Assert.Contains("<b>Big text</b>", html);
            Assert.Contains($">Sizes{id}</td>", html);
            Assert.Contains(">Height</td><td align=\"left\" class=\"caset_sus_alb\" style=\"padding-left:5px\">30 cm</td>", html);
            Assert.Contains($">F{id}</td><td align=\"left\">Steel</td>", html);
            Assert.Contains($">G{id}</td><td align=\"left\"> yes</td>", html);
            Assert.Contains($"<a href=\"/m{id}.aspx\" class=\"albastru133uline\">m{id}</a>", html);
            Assert.Contains("No taxes for this product", html);
            Assert.Contains($"value=\"Question about: p{id}\"", html);
            Assert.Contains($"<a class=\"Link\" href=\"/c{id}.aspx\">c{id}</a> &raquo; <span class=\"Span\">p{id}</span>", html);
        }

        [Fact]
        public void ProductStockReadsOutOfStockCriticalOrInStockFromWhatIsLeft()
        {
            int product = Product("p" + id, 1, 0, Category());
            var site = new Site();
            Func<string> stock = () => Regex.Match(site.Get($"/c{id}/p{id}.aspx"), "ProductStockInfo\">([^<]*)<").Groups[1].Value;

            Site.Scalar("CALL AddStackID(@p0, 1, 1, '')", product);
            // With 5 as the fifth argument the page reads Critical Stock, and with 6 it reads In
            // Stock, while the last argument stays 2.
            Site.Scalar("CALL UpdateStack(@p0, 1, 1, '', 5, 2)", product);
            Assert.Equal("Critical Stock", stock());
            Site.Scalar("CALL UpdateStack(@p0, 1, 1, '', 6, 2)", product);
            Assert.Equal("In Stock", stock());
        }

        [Fact]
        public void ProductTabsShowItsImagesRelatedProductsAndComments()
        {
            int category = Category();
            int product = Product("p" + id, 1, 0, category);
            Site.Scalar("CALL AddRelatedProduct(@p0, @p1)", product, Product("r" + id, 2, 0, category));
            Site.Scalar("CALL UpdateImageID(@p0, 1, 'front.jpg', 100, 80)", product);
            Site.Scalar("CALL Front_Comments_AddProductComment(@p0, 0, 'Ann', @p1, 4, '', 1)", product, "Nice " + id);
            // Image folders group products by thousands, using integer division: product 2345
            // gives 2000 + 1000 = 3000, product 999 gives 1000, and product 1000 gives 2000.
            string page = $"/Products/Product.aspx?ProductID={product}&CategoryID={category}&Section=", dir = "/Files/images/products/" + (product / 1000 * 1000 + 1000);
            var site = new Site();

            string html = site.Get(page + "Images");
            // The Images tab shows a 220×165 thumbnail that links to the full image.
            Assert.Contains($"src=\"{dir}/thumb_220_165_front.jpg\"", html);
            Assert.Contains($"<a href=\"{dir}/front.jpg\" rel=\"lightbox[product]\">", html);
            Assert.Contains("ImageslnkTd\" class=\"caset_alb2 negru13\"", html);
            Assert.Contains($"ProductTitlea\" href=\"/c{id}/r{id}.aspx\" title=\"Small text\">r{id}</a>", site.Get(page + "Related_Products"));
            Assert.Contains("<strong>Ann</strong> (4/5, ", html = site.Get(page + "Comments"));
            Assert.Contains("Nice " + id, html);
        }

        [Fact]
        public void ProductConfigurationOffersItsVariantsAndOptionsThroughTheSiteScript()
        {
            int product = Product("p" + id, 1, 0, Category());
            string variant = Site.Scalar("CALL AddNewVariant(@p0, '', 3)", "V" + id);
            Site.Scalar("CALL AddVariantValue(@p0, 'Red')", variant);
            Site.Scalar("CALL AddProductVariant(@p0, @p1)", product, variant);
            Site.Scalar("CALL AddProductVariantValueID(@p0, @p1, @p2)", product, variant, Site.Scalar("SELECT VariantValueID FROM VariantsValues WHERE VariantID = @p0", variant));
            string option = Site.Scalar("CALL AddNewOption(@p0, '', 1)", "O" + id);
            Site.Scalar("CALL AddProductOption(@p0, @p1)", product, option);

            var site = new Site();
            string html = site.Get($"/c{id}/p{id}.aspx");
            // The variant becomes a select named Variant[id] listing its Red value.
            Assert.Matches($"V{id}</span>:</td>.*\\s*<select  name=\"Variant\\[{variant}\\]\" class=\"caset_mov3\"  >\\s*<option value=\"\\d+\">Red</option>", html);
            // The option's check box toggles its field through toogleEnabled, which the page loads
            // from Functions.js.
            Assert.Contains($"<input name=\"OptionEnabled[{option}]\" type=\"checkbox\" onClick=\"toogleEnabled(this,'Option[{option}]')\" />", html);
            Assert.Contains("<script type=\"text/javascript\" language=\"JavaScript\" src=\"/Images/js/Functions.js\">", html);
            Assert.Contains("function toogleEnabled(checkbox, id)", site.Get("/Images/js/Functions.js"));
        }

        [Fact]
        public void ProductFileIsDownloadedFromTheGeneralTab()
        {
            int product = Product("p" + id, 1, 0, Category());
            // Climbs four folders from the test output to the site's source tree and uses the same
            // thousands bucket as the images. The file is stored with an extra ".upload" suffix,
            // while the product names it id.txt.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../CyvoRio/src/Files/files/products", (product / 1000 * 1000 + 1000).ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, id + ".txt.upload"), "Manual " + id);
            Site.Scalar("CALL UpdateProductFile(@p0, @p1)", product, id + ".txt");

            var site = new Site();
            string html = site.Get($"/c{id}/p{id}.aspx");
            // The download link posts back through __doPostBack with an empty argument, and the
            // response body is the file's text.
            string link = Regex.Match(html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + id + ".txt</a>").Groups[1].Value;
            Assert.Equal("Manual " + id, site.Post(new Dictionary<string, string> { { "__EVENTTARGET", link } }));
        }

        [Fact]
        public void CompareShowsTheChosenProductsAddsOneFromTheListAndRemovesOne()
        {
            int category = Category();
            int first = Product("p" + id + 1, 1, 0, category), second = Product("p" + id + 2, 2, 0, category);
            var site = new Site();
            site.Get($"/Products/Compare.aspx?CategoryID={category}&ProductsIDs={first}");
            // SelectProd1 is posted as both the field and the event target. The new address joins
            // the product IDs with "-".
            string html = site.Post(new Dictionary<string, string> { { "SelectProd1", second.ToString() }, { "__EVENTTARGET", "SelectProd1" } });

            Assert.Equal($"?CategoryID={category}&ProductsIDs={first}-{second}", site.Location.Query);
            Assert.Contains($"<a href=\"/c{id}/p{id}1.aspx\">p{id}1</a>", html);
            Assert.Contains($"<a href=\"/c{id}/p{id}2.aspx\">p{id}2</a>", html);
            Assert.Contains("<td align=\"left\"  width=\"200\">Small text</td>", html);
            // Each product's remove link keeps the other IDs only.
            Assert.Contains($"<a href=\"/Products/Compare.aspx?CategoryID={category}&ProductsIDs={second}\">remove</a>", html);

            string page = $"/Products/Compare.aspx?CategoryID={category}";
            // Three plain-text answers: no IDs at all, IDs that do not parse, and IDs not found in
            // the database.
            Assert.Equal("no GET ProductsIDs", site.Get(page));
            Assert.Equal("no ProductsIDs fetched", site.Get(page + "&ProductsIDs=a-b"));
            Assert.Equal("no ProductsIDs from database", site.Get(page + "&ProductsIDs=0"));
        }

        [Fact]
        public void SearchFromTheQuickBoxFindsTheMatchingProducts()
        {
            Product($"s{id}alpha", 1, 0, Category());
            var site = new Site();
            site.Get("/Default.aspx");
            // The quick search box lives on the master page, so its names carry only the ctl00$
            // prefix.
            string html = site.Post(new Dictionary<string, string> { { "ctl00$Searchtb", "s" + id }, { "ctl00$Searchbtn", "Search" } });

            Assert.Equal(new[] { $"s{id}alpha" }, Titles(html));
            Assert.Contains($"<span class=\"Span\">s{id}</span>", html);
            // A two-letter search is refused with a message.
            Assert.StartsWith("At least 3 characters must be used in search", site.Get("/Products/Search.aspx?String=ab"));
        }

        [Fact]
        public void SearchResultsArePagedSortedAndARecentSearchIsReused()
        {
            for (int i = 1; i <= 11; i++)
                Product($"s{id}{i:00}", i, 0);
            var site = new Site();
            string html = site.Get($"/Products/Search.aspx?String=s{id}");
            // The first search stores a SearchID, and its paging and sort links reuse it.
            string searchID = Regex.Match(html, "SearchID=(\\d+)").Groups[1].Value;
            Assert.Equal(10, Titles(html).Count);

            html = site.Get($"/Products/Search.aspx?String=s{id}&PageID=2");
            Assert.Equal(new[] { $"s{id}11" }, Titles(html));
            Assert.Contains($"SearchID={searchID}&amp;PageID=1&amp;Sort=PriceDown", html);
            // PriceDown puts s11 first, since at 11 it is the dearest.
            Assert.Equal($"s{id}11", Titles(site.Get($"/Products/Search.aspx?SearchID={searchID}&PageID=1&Sort=PriceDown"))[0]);
        }

        [Fact]
        public void AdvancedSearchLooksOnlyInTheTickedCategories()
        {
            Product($"s{id}alpha", 1, 0, Category("a"));
            Product($"s{id}beta", 1, 0, Category("b"));
            var site = new Site();
            string html = site.Get("/Products/Search.aspx");
            // Finds the check box whose link follows it for category c{id}a, so the search is
            // limited to that category.
            string box = Regex.Match(html, $"<input name=\"([^\"]*)\" type=\"checkbox\" /><a [^>]*>c{id}a</a>").Groups[1].Value;
            html = site.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$SearchTermtb", "s" + id }, { box, "on" }, { "ctl00$ContentPlaceHolder1$Searchbtn", "Search" } });
            Assert.Equal(new[] { $"s{id}alpha" }, Titles(html));
            // A plain search with no boxes ticked finds the products in both categories.
            Assert.Equal(new[] { $"s{id}alpha", $"s{id}beta" }, Titles(site.Get($"/Products/Search.aspx?String=s{id}")));
        }

        [Fact]
        public void CmsPageShowsItsTitleAndContent()
        {
            string page = Site.Scalar("CALL AddNewContentPage(@p0, @p1, '')", "page" + id, "Title " + id);
            Site.Scalar("CALL UpdatePageContent(@p0, @p1, @p2, '', @p3)", page, "page" + id, "Title " + id, "<p>About " + id + "</p>");

            string html = new Site().Get("/Cms/Page.aspx?Page=page" + id);
            Assert.Contains($"ContentPlaceHolder1_PageTitlelbl\">Title {id}</span>", html);
            Assert.Contains($"<p>About {id}</p></td>", html);
            Assert.Contains($"<span class=\"Span\">Title {id}</span>", html);
        }

        [Fact]
        public void ContactFormStoresTheMessageAndThanksTheSender()
        {
            var site = new Site();
            Assert.Contains("PageContent\"><p>", site.Get("/Cms/Contact.aspx"));
            string html = site.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$YourEmailtb", id + "@example.com" },
                { "ctl00$ContentPlaceHolder1$FullNametb", "Ann" }, { "ctl00$ContentPlaceHolder1$Subjecttb", "Hello" },
                { "ctl00$ContentPlaceHolder1$Messagetb", "Message " + id }, { "ctl00$ContentPlaceHolder1$Submitbtn", "Send" } });

            Assert.Contains("Resulttb\">Your request was successfully sent.</span>", html);
            // Once the message is sent, the form fields are no longer on the page.
            Assert.DoesNotContain("YourEmailtb", html);
            Assert.Equal("Message " + id, Site.Scalar("SELECT Question FROM SiteContacts WHERE Email = @p0", id + "@example.com"));
        }

        [Fact]
        public void BadIdsAndUnknownPagesEndOnTheErrorPageABlankPageOrNotFound()
        {
            var site = new Site();
            foreach (string bad in new[] { "/Categories/Category.aspx?CategoryID=abc", "/Manufacturers/Manufacturer.aspx",
                "/Products/Product.aspx?ProductID=1&CategoryID=x", "/Products/Compare.aspx", "/Cms/Page.aspx?Page=none" + id,
                "/Categories/Category.aspx?CategoryID=" + int.MaxValue, "/Products/Product.aspx?ProductID=1&CategoryID=" + int.MaxValue })
            {
                Assert.Contains("<span id=\"ctl00_PageTitlelbl\">Error</span>", site.Get(bad));
                Assert.Equal("/Errors/Error.aspx", site.Location.AbsolutePath);
            }
            // A ProductID that is not a number gives an empty body instead of the error page.
            Assert.Equal("", site.Get("/Products/Product.aspx?ProductID=abc"));
            // An unknown friendly URL answers 404, so Keep throws with the status name in its
            // message.
            Assert.Contains("NotFound", Assert.Throws<Exception>(() => site.Get($"/none{id}.aspx")).Message);
        }

        [Fact]
        public void DestinationsServiceListsTheCountriesAndTheStatesOfTheChosenCountry()
        {
            var admin = new Site().AdminLogin();
            admin.Get("/Admin/Catalog/Destinations/Countries.aspx");
            // The country and state are added through the admin pages, and the country's ID is
            // then read back by its name.
            admin.Post(new Dictionary<string, string> { { "ctl00$AdminPlaceHolder$NewCountryName", "C" + id }, { "ctl00$AdminPlaceHolder$AddNew", "Add" } });
            string country = Site.Scalar("SELECT CountryID FROM Countries WHERE CountryName = @p0", "C" + id);
            admin.Get("/Admin/Catalog/Destinations/States.aspx?CountryID=" + country);
            admin.Post(new Dictionary<string, string> { { "ctl00$AdminPlaceHolder$NewStateName", "S" + id }, { "ctl00$AdminPlaceHolder$AddNew", "Add" } });

            var site = new Site();
            // knownCategoryValues carries the chosen country as "country:{id};". When it is empty,
            // GetStates answers with a nil result.
            string service = "/WebServices/DestinationsWebService.asmx/", query = "?category=state&contextKey=0&knownCategoryValues=";
            Assert.Contains($"<name>C{id}</name>", site.Get(service + "GetCountries" + query));
            Assert.Contains($"<name>S{id}</name>", site.Get(service + "GetStates" + query + $"country:{country};"));
            Assert.Contains("xsi:nil=\"true\"", site.Get(service + "GetStates" + query));
        }

        [Fact]
        public void TopProductsPageListsTheTopProductsUpToItsCap()
        {
            string name = Early(id);
            // Early makes the name sort ahead of earlier runs' top products, so the capped list
            // still includes it.
            Site.Scalar("CALL AddProductInTop(@p0, 0)", Product(name, 3, 0));

            var site = new Site();
            string html = site.Get("/Top/Top.aspx");
            Assert.Contains($"href=\"/{name}.aspx\"", html);
            // The top page shows one to ten tiles and no link to a second page.
            Assert.InRange(Regex.Matches(html, "ProductTitlea\"").Count, 1, 10);
            Assert.DoesNotContain("?PageID=2", html);
            Assert.Contains("<span class=\"Span\">Top Products</span>", html);

            // A negative page number is redirected to page 1.
            site.Get("/Top/Top.aspx?PageID=-3");
            Assert.Equal("?PageID=1", site.Location.Query);
        }
    }
}
