/*
 * Tests the admin product pages by posting WebForms fields, then reading the database and the
 * served pages back. Seed rows come from Site.Scalar and the helpers AddCategory and AddVariant.
 * AddProduct creates a product through its page and returns the ID from the page it ends on, so
 * most tests add their own product named by Unique before opening its images, details,
 * specifications, variants, related products, stock or wholesale page. SelectRow, Tick and TreeBox
 * find generated control names in the last HTML the site returned, so each must follow the Get or
 * Post that rendered the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Admin pages of products and their stock
    /// </summary>
    public class AdminProductsTests
    {
        /// <summary>
        /// Folder of the product pages under the admin area; F is the name prefix of controls in
        /// the admin placeholder.
        /// </summary>
        private const string Pages = "/Admin/Catalog/Products/";
        private const string F = "ctl00$AdminPlaceHolder$";

        /// <summary>
        /// Each call gives "t" plus eight hex characters of a new Guid, so names, URLs and codes
        /// built from it differ between calls.
        /// </summary>
        private static string Unique()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A section with one category, both named name; returns the category's ID</summary>
        private static string AddCategory(string name)
        {
            // The section is itself a Categories row with ParentID 0. Its SectionID can point at
            // itself only once its ID is known, hence the update after the insert.
            string section = Site.Scalar("INSERT INTO Categories (CategoryName, ParentID, SectionID) VALUES (@p0, 0, 0); SELECT LAST_INSERT_ID()", "S" + name);
            Site.Scalar("UPDATE Categories SET SectionID = @p0 WHERE CategoryID = @p0", section);
            // The category has the section as both its parent and its section.
            return Site.Scalar("INSERT INTO Categories (CategoryName, ParentID, SectionID) VALUES (@p0, @p1, @p1); SELECT LAST_INSERT_ID()", name, section);
        }

        /// <summary>A variant of the given type with its values; returns its ID</summary>
        private static string AddVariant(string name, int type, params string[] values)
        {
            // The tests pass type 3 with values to tick, and type 5 with no values, whose values
            // are then typed on the page.
            string id = Site.Scalar("INSERT INTO Variants (VariantName, VariantType) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", name, type);
            foreach (string value in values)
                Site.Scalar("INSERT INTO VariantsValues (VariantID, VariantValue) VALUES (@p0, @p1)", id, value);
            return id;
        }

        /// <summary>Adds a product through AddProduct, in the category of that name when given, and returns its ID</summary>
        private static string AddProduct(Site site, string name, string category = null)
        {
            // Adds a manufacturer named Maker only when the table is empty, so the add page has at
            // least one manufacturer.
            Site.Scalar("INSERT INTO Manufacturers (ManufacturerName) SELECT 'Maker' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Manufacturers)");
            site.Get(Pages + "AddProduct.aspx");
            // The category box is ticked and saved before the product is added; TreeBox reads its
            // name from the AddProduct page just fetched.
            if (category != null)
                site.Post(new Dictionary<string, string> { { TreeBox(site, category), "on" }, { F + "UpdateCategories", "Update categories" } });
            // URL and name are the same; the code is C plus the name, and the price is 12.5, which
            // the cart test expects as 12.5000.
            site.Post(new Dictionary<string, string> { { F + "ProductName", name }, { F + "ProductURL", name }, { F + "ProductCode", "C" + name },
                { F + "BasePrice", "12.5" }, { F + "Button1", "Add product" } });
            // The ID is read from the query of the page the post ends on. When the page refuses
            // the product, as for a URL in use, the result is not an ID and callers ignore it.
            return site.Location.Query.Replace("?ProductID=", "");
        }

        /// <summary>The link of the products list to a product's page</summary>
        private static string Link(string id)
        {
            // The closing quote ends the match at the ID, so the link of product 12 is not found
            // inside the link of product 123.
            return "Product.aspx?ProductID=" + id + "'";
        }

        /// <summary>Clicks the select link of a grid row that shows the text</summary>
        private static void SelectRow(Site site, string text)
        {
            // Finds the cell whose whole text is text, then lazily the first Select$n postback
            // link after it in the same row; the lookahead stops at </tr>. If nothing matches, the
            // groups are empty and an empty event is posted.
            Match link = Regex.Match(site.Html, ">" + text + "</td>(?:(?!</tr>).)*?__doPostBack\\(&#39;([^&]+)&#39;,&#39;(Select\\$\\d+)&#39;\\)", RegexOptions.Singleline);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", link.Groups[1].Value }, { "__EVENTARGUMENT", link.Groups[2].Value } });
        }

        /// <summary>Ticks the auto-postback checkbox that shows the text</summary>
        private static void Tick(Site site, string text)
        {
            // The checkbox name comes from the input directly followed by a label with the text.
            // Posting that name both as the value on and as the event target fires its
            // auto-postback.
            string box = Regex.Match(site.Html, "name=\"([^\"]+)\"[^>]*/><label[^>]*>" + text + "</label>").Groups[1].Value;
            site.Post(new Dictionary<string, string> { { box, "on" }, { "__EVENTTARGET", box } });
        }

        /// <summary>The name of the tree checkbox of a category</summary>
        private static string TreeBox(Site site, string category)
        {
            // Tree checkboxes have names with _cs_ followed by digits and underscores, and are
            // followed by a link with the category name. An empty string comes back when none
            // matches.
            return Regex.Match(site.Html, "name=\"(\\w+_cs_[\\d_]+)\" type=\"checkbox\"[^>]*><a[^>]*>" + category + "</a>").Groups[1].Value;
        }

        /// <summary>A 40x30 PNG image</summary>
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAACgAAAAeCAIAAADRv8uKAAAAK0lEQVR42u3NMQ0AAAgDsEmZfxVIQwYcTfo3056IWCwWi8VisVgsFov/xgu+7rA96jsSHQAAAABJRU5ErkJggg==");

        /// <summary>Whether the site serves a file</summary>
        private static bool Serves(string path)
        {
            // Any exception from Get counts as not served, so the image tests read a failed
            // request as a missing file.
            try { new Site().Get(path); return true; }
            catch (Exception) { return false; }
        }

        [Fact]
        public void ProductsListFiltersByNameCodeAndCategoryAndFindsAnID()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), other = Unique();
            // Only the first product is in category K + name; the other product has no category.
            AddCategory("K" + name);
            string id = AddProduct(site, name, "K" + name), link = Link(id), otherLink = Link(AddProduct(site, other));

            site.Get(Pages + "Products.aspx");
            // The header search box sits outside the admin placeholder, so its names have no F
            // prefix.
            site.Post(new Dictionary<string, string> { { "prodnameSearch", name }, { "__EVENTTARGET", "ctl00$prodNameSearchLK" } });
            Assert.Contains(link, site.Html);
            Assert.DoesNotContain(otherLink, site.Html);
            // The name filter is cleared, so only the other product's code applies.
            site.Post(new Dictionary<string, string> { { F + "ProductNameFilter", "" }, { F + "ProductCodeFilter", "C" + other }, { "__EVENTTARGET", F + "Searchbtn" } });
            Assert.Contains(otherLink, site.Html);
            Assert.DoesNotContain(link, site.Html);
            // With the code filter cleared and the category box ticked, only the first product,
            // which is in that category, is listed.
            site.Post(new Dictionary<string, string> { { F + "ProductCodeFilter", "" }, { TreeBox(site, "K" + name), "on" }, { "__EVENTTARGET", F + "Searchbtn" } });
            Assert.Contains(link, site.Html);
            Assert.DoesNotContain(otherLink, site.Html);

            // A search by ID goes straight to that product's page.
            site.Get(Pages + "Products.aspx?prodIDSearch=" + id);
            Assert.EndsWith("/Product.aspx", site.Location.AbsolutePath);
        }

        [Fact]
        public void AddProductSavesItWithItsCategoryAndRefusesAURLInUse()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            string category = AddCategory(name);
            string id = AddProduct(site, name, name);
            Assert.EndsWith("/Product.aspx", site.Location.AbsolutePath);
            Assert.Contains("value=\"" + name + "\"", site.Html);
            Assert.Equal(category, Site.Scalar("SELECT CategoryID FROM ProductsCategories WHERE ProductID = @p0", id));

            // A second product with the same URL is refused: the page stays on AddProduct.aspx,
            // and only one row has that URL.
            AddProduct(site, name);
            Assert.EndsWith("/AddProduct.aspx", site.Location.AbsolutePath);
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Product WHERE ProductURL = @p0", name));
        }

        [Fact]
        public void ProductPageUpdatesDetailsAndCategoriesButNotToAURLInUse()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), taken = Unique();
            AddCategory(name);
            // taken is a URL already used by another product, for the refused update at the end.
            AddProduct(site, taken);
            string id = AddProduct(site, name, name);
            AddCategory(name + "b");

            // The product page links to its images page. Ticking the second category then adds a
            // second ProductsCategories row.
            Assert.Contains("ProductImages.aspx?ProductID=" + id + "\"", site.Get(Pages + "Product.aspx?ProductID=" + id));
            site.Post(new Dictionary<string, string> { { TreeBox(site, name + "b"), "on" }, { F + "UpdateCategories", "Update categories" } });
            // Name and base price are updated in one post, and 20 is stored as 20.0000.
            site.Post(new Dictionary<string, string> { { F + "ProductName", "N" + name }, { F + "BasePrice", "20" }, { F + "Button1", "Update" } });
            Assert.Equal("N" + name + " 20.0000", Site.Scalar("SELECT CONCAT(ProductName, ' ', ProductPrice) FROM Product WHERE ProductID = @p0", id));
            Assert.Equal("2", Site.Scalar("SELECT COUNT(*) FROM ProductsCategories WHERE ProductID = @p0", id));

            // With a URL in use, the whole update is refused: the name stays N + name rather than
            // X, and the URL is unchanged.
            site.Post(new Dictionary<string, string> { { F + "ProductURL", taken }, { F + "ProductName", "X" }, { F + "Button1", "Update" } });
            Assert.Equal(name, Site.Scalar("SELECT ProductURL FROM Product WHERE ProductID = @p0 AND ProductName = @p1", id, "N" + name));
        }

        [Fact]
        public void ProductImagesUploadsThePrimaryAndAnotherImageWithTheirThumbnailsAndDeletes()
        {
            var site = new Site().AdminLogin();
            string id = AddProduct(site, Unique());
            // Integer division rounds the ID down to a thousand and adds 1000: ID 2345 gives 2000
            // + 1000 = 3000, ID 999 gives 1000, and ID 1000 gives 2000.
            string dir = "/Files/images/products/" + (int.Parse(id) / 1000 * 1000 + 1000) + "/";
            site.Get(Pages + "ProductImages.aspx?ProductID=" + id);
            // photo.png is posted as the FileUploadPrimary upload. It becomes image 1, named
            // <id>_1.png, stored with a size of 40x30.
            site.Post(new Dictionary<string, string> { { F + "UploadPrimarybtn", "Upload" } }, F + "FileUploadPrimary", "photo.png", Png);
            Assert.Equal(id + "_1.png 40x30", Site.Scalar("SELECT CONCAT(ProductImage, ' ', ProductImageWidth, 'x', ProductImageHeight) FROM ProductImages WHERE ProductID = @p0 AND ProductImageID = 1", id));
            Assert.Contains(dir + "thumb_220_165_" + id + "_1.png", site.Html);
            // The primary image is served at full size and as four thumbnails.
            foreach (string prefix in new[] { "", "thumb_220_165_", "thumb_180_135_", "thumb_80_60_", "thumb_60_45_" })
                Assert.True(Serves(dir + prefix + id + "_1.png"), prefix);

            // A second image gets ID 2. Of the sizes checked, it has the 220x165 thumbnail but no
            // 60x45 one.
            site.Post(new Dictionary<string, string> { { F + "UploadSecondarybtn", "Upload" } }, F + "FileUploadSecondary", "other.png", Png);
            Assert.Equal(id + "_2.png", Site.Scalar("SELECT ProductImage FROM ProductImages WHERE ProductID = @p0 AND ProductImageID = 2", id));
            Assert.True(Serves(dir + "thumb_220_165_" + id + "_2.png"));
            Assert.False(Serves(dir + "thumb_60_45_" + id + "_2.png"));

            // Deleting the primary leaves only image 2 and removes the primary's files; image 2 is
            // then deleted through its own control, imgUC_2.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "DeletePrimaryImagetbn" } });
            Assert.Equal("2", Site.Scalar("SELECT GROUP_CONCAT(ProductImageID) FROM ProductImages WHERE ProductID = @p0", id));
            Assert.False(Serves(dir + id + "_1.png"));
            Assert.False(Serves(dir + "thumb_60_45_" + id + "_1.png"));
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "imgUC_2$DeleteImagetbn" } });
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM ProductImages WHERE ProductID = @p0", id));
            Assert.False(Serves(dir + "thumb_220_165_" + id + "_2.png"));
        }

        [Fact]
        public void TheStorefrontTileShowsTheUploadedThumbnail()
        {
            var site = new Site().AdminLogin();
            string category = Unique(), categoryID = AddCategory(category), id = AddProduct(site, Unique(), category);
            site.Get(Pages + "ProductImages.aspx?ProductID=" + id);
            site.Post(new Dictionary<string, string> { { F + "UploadPrimarybtn", "Upload" } }, F + "FileUploadPrimary", "photo.png", Png);
            // A visitor's category page shows the 80x60 thumbnail, and the src it uses is served.
            string html = new Site().Get("/Categories/Category.aspx?PageID=1&CategoryID=" + categoryID);
            Assert.True(Serves(Regex.Match(html, "src=\"([^\"]*thumb_80_60_" + id + "_1.png)\"").Groups[1].Value));
        }

        [Fact]
        public void AProductFreshFromAddProductGoesIntoTheCartAtItsPrice()
        {
            var site = new Site().AdminLogin();
            string category = Unique(), categoryID = AddCategory(category), id = AddProduct(site, Unique(), category);
            var visitor = new Site();
            visitor.Get("/Products/Product.aspx?ProductID=" + id + "&CategoryID=" + categoryID);
            // One item added by a visitor is stored with stack 1 at the base price of 12.5 from
            // AddProduct, without any visit to a stock page.
            visitor.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$Quantitytb", "1" }, { "ctl00$ContentPlaceHolder1$AddToCartbtn", "Add to cart" } });
            Assert.Equal("1 12.5000", Site.Scalar("SELECT CONCAT(StackID, ' ', UnitPrice) FROM OrdersProducts WHERE ProductID = @p0", id));
        }

        [Fact]
        public void ProductOthersSavesTheDetailsAndKeepsShowsAndDeletesTheDownloadableFile()
        {
            var site = new Site().AdminLogin();
            string id = AddProduct(site, Unique());
            site.Get(Pages + "ProductOthers.aspx?ProductID=" + id);
            // One post saves the web page, enables comments and uploads manual.txt with the bytes
            // 65 and 66.
            site.Post(new Dictionary<string, string> { { F + "ProductWebpagetb", "http://maker" }, { F + "EnableCommentscb", "on" }, { F + "Update", "Update" } }, F + "ProductFilefu", "manual.txt", new byte[] { 65, 66 });
            Assert.Equal("http://maker 1 manual.txt", Site.Scalar("SELECT CONCAT(ProductWebpage, ' ', EnableComments, ' ', ProductFile) FROM Product WHERE ProductID = @p0", id));

            // The page is fetched again before each postback. The ViewFilelb post returns the file
            // as the response body, read back as AB.
            site.Get(Pages + "ProductOthers.aspx?ProductID=" + id);
            Assert.Equal("AB", site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "ViewFilelb" } }));
            site.Get(Pages + "ProductOthers.aspx?ProductID=" + id);
            // Deleting empties ProductFile, and the page no longer names the file.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "DeleteProductFilelb" } });
            Assert.Equal("", Site.Scalar("SELECT ProductFile FROM Product WHERE ProductID = @p0", id));
            Assert.DoesNotContain("manual.txt", site.Html);
        }

        [Fact]
        public void ProductSHPSavesWeightShippingTaxesAndDiscount()
        {
            var site = new Site().AdminLogin();
            string id = AddProduct(site, Unique());
            // Tax and shipping rows with only a name give the list boxes an entry to select.
            string tax = Site.Scalar("INSERT INTO Taxes (TaxName) VALUES (@p0); SELECT LAST_INSERT_ID()", Unique());
            string shipping = Site.Scalar("INSERT INTO Shipping (ShippingName) VALUES (@p0); SELECT LAST_INSERT_ID()", Unique());
            site.Get(Pages + "ProductSHP.aspx?ProductID=" + id);
            site.Post(new Dictionary<string, string> { { F + "TaxesListBox", tax }, { F + "ShippingListBox", shipping }, { F + "BaseWeighttb", "2.5" },
                { F + "FreeShippingcb", "on" }, { F + "DiscountedValuetb", "10" }, { F + "DiscountTypeddl", "1" }, { F + "Update", "Update" } });
            // Weight 2.5, free shipping on, and a discount of 10 with type 1 are stored as 2.5000,
            // 1, 10.0000 and 1.
            Assert.Equal("2.5000 1 10.0000 1", Site.Scalar("SELECT CONCAT_WS(' ', ProductBaseWeight, ProductFreeShipping, DiscounteValue, DiscounteType) FROM Product WHERE ProductID = @p0", id));
            Assert.Equal(tax, Site.Scalar("SELECT GROUP_CONCAT(TaxID) FROM ProductsTaxes WHERE ProductID = @p0", id));
            Assert.Equal(shipping, Site.Scalar("SELECT GROUP_CONCAT(ShippingID) FROM ProductsShipping WHERE ProductID = @p0", id));
            // Reloading the page shows the saved tax as selected.
            site.Get(Pages + "ProductSHP.aspx?ProductID=" + id);
            Assert.Matches("<option selected=\"selected\" value=\"" + tax + "\"", site.Html);
        }

        [Fact]
        public void ProductSpecificationsSavesSpecificationsAndFieldsAndAddsAnOtherField()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), category = AddCategory(name);
            // One field is required in the product's category. The other is tied to no category
            // and is added later as an other field.
            string field = Site.Scalar("INSERT INTO Fields (FieldName, FieldType) VALUES (@p0, 1); SELECT LAST_INSERT_ID()", name);
            Site.Scalar("INSERT INTO CategoriesFields (CategoryID, FieldID, Required) VALUES (@p0, @p1, 1)", category, field);
            string other = Site.Scalar("INSERT INTO Fields (FieldName, FieldType) VALUES (@p0, 2); SELECT LAST_INSERT_ID()", "O" + name);
            // A spec category with one spec, under the same category.
            string specCat = Site.Scalar("INSERT INTO SpecificationsCategories (CategoryID, SpecCatName) VALUES (@p0, 'General'); SELECT LAST_INSERT_ID()", category);
            string spec = Site.Scalar("INSERT INTO Specifications (SpecCatID, SpecName, SpecType) VALUES (@p0, 'CPU', 1); SELECT LAST_INSERT_ID()", specCat);
            string id = AddProduct(site, name, name);

            site.Get(Pages + "ProductSpecifications.aspx?ProductID=" + id);
            // Control names nest the category, spec category and spec IDs for the spec, and the
            // category and field IDs for the field.
            site.Post(new Dictionary<string, string> { { F + "ProdCat_" + category + "$ProdCatSpecCat_" + specCat + "$ProdSpecID_" + spec + "$SpecValue", "i7" },
                { F + "ProdFieldCat_" + category + "$fieldUC_" + field + "$FieldValue", "2 years" }, { F + "UpdateSpecsbtn", "Update" } });
            Assert.Equal("i7", Site.Scalar("SELECT SpecValue FROM ProductsSpecifications WHERE ProductID = @p0 AND SpecID = @p1", id, spec));
            Assert.Equal("2 years", Site.Scalar("SELECT FieldValue FROM ProductsFields WHERE ProductID = @p0 AND FieldID = @p1", id, field));

            // Adding the other field renders its control, and the spec value just saved is still
            // shown.
            site.Post(new Dictionary<string, string> { { F + "OtherFieldsdd", other }, { "__EVENTTARGET", F + "AddOtherFieldbtn" } });
            Assert.Contains(F + "OtherFieldsUC$fieldUC_" + other + "$FieldValue", site.Html);
            Assert.Contains("value=\"i7\"", site.Html);
        }

        [Fact]
        public void TwoMultiSelectFieldsOnOneProductBothKeepTheirValues()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), id = AddProduct(site, name);
            var fields = new List<string>();
            var values = new List<string>();
            foreach (string field in new[] { "Care", "Tags" })
            {
                fields.Add(Site.Scalar("INSERT INTO Fields (FieldName, FieldType) VALUES (@p0, 4); SELECT LAST_INSERT_ID()", field + name));
                // Values A and B are inserted in one statement, and MAX picks the ID of B, the
                // later insert.
                values.Add(Site.Scalar("INSERT INTO FieldsValues (FieldID, FieldValue) VALUES (@p0, 'A'), (@p0, 'B'); SELECT MAX(FieldValueID) FROM FieldsValues WHERE FieldID = @p0", fields.Last()));
            }
            site.Get(Pages + "ProductSpecifications.aspx?ProductID=" + id);
            // Both fields are added through the other fields dropdown, one postback each, so the
            // page shows a list for each.
            foreach (string field in fields)
                site.Post(new Dictionary<string, string> { { F + "OtherFieldsdd", field }, { "__EVENTTARGET", F + "AddOtherFieldbtn" } });
            var lists = fields.Select(field => F + "OtherFieldsUC$fieldUC_" + field + "$FieldValues").ToList();

            // Saving one value in each list stores both, ordered by ID.
            site.Post(new Dictionary<string, string> { { lists[0], values[0] }, { lists[1], values[1] }, { F + "UpdateSpecsbtn", "Update" } });
            Assert.Equal(values[0] + "," + values[1], Site.Scalar("SELECT GROUP_CONCAT(FieldValueID ORDER BY FieldValueID) FROM ProductsFieldsValues WHERE ProductID = @p0", id));
            // Sending the first list with null and the second unchanged leaves only the second
            // value, while both ProductsFields rows stay.
            site.Post(new Dictionary<string, string> { { lists[0], null }, { lists[1], values[1] }, { F + "UpdateSpecsbtn", "Update" } });
            Assert.Equal(values[1], Site.Scalar("SELECT GROUP_CONCAT(FieldValueID) FROM ProductsFieldsValues WHERE ProductID = @p0", id));
            Assert.Equal("2", Site.Scalar("SELECT COUNT(*) FROM ProductsFields WHERE ProductID = @p0", id));
        }

        [Fact]
        public void ACategoryAddedUnderAProductsURLLeavesThatURLOpeningTheProduct()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), categories = "/Admin/Catalog/Sections/Categories.aspx?SectionID=";
            site.Get("/Admin/Catalog/Sections/Sections.aspx");
            // The section is added through the page, and its ID is read back from Categories.
            site.Post(new Dictionary<string, string> { { F + "SectionName", "S" + name }, { F + "SectionURL", "s" + name }, { F + "SectionDesc", "About" }, { F + "Button1", "Add section" } });
            categories += Site.Scalar("SELECT CategoryID FROM Categories WHERE CategoryName = @p0", "S" + name);
            site.Get(categories);
            site.Post(new Dictionary<string, string> { { F + "CategoryName", name }, { F + "CategoryURL", "c" + name }, { F + "CategoryDesc", "About" }, { F + "Button1", "Add category" } });
            // The product's URL is name, the same text used as the next category's URL.
            AddProduct(site, name, name);

            site.Get(categories);
            // Adding a category whose URL is the product's URL throws in Post and leaves no
            // category named K + name.
            Assert.ThrowsAny<Exception>(() => site.Post(new Dictionary<string, string> { { F + "CategoryName", "K" + name }, { F + "CategoryURL", name },
                { F + "CategoryDesc", "About" }, { F + "Button1", "Add category" } }));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Categories WHERE CategoryName = @p0", "K" + name));

            // A visitor asking for /<name>.aspx still gets the product page, with the name as its
            // title.
            Assert.Matches("<title>\\s*" + name + "\\s*</title>", new Site().Get("/" + name + ".aspx"));
        }

        [Fact]
        public void ProductVariantsAttachesVariantsAndOptionsWithTheirValuesAndPrices()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), id = AddProduct(site, name);
            // A type 3 variant with Red and Blue, a type 5 variant with no values, and a type 1
            // option.
            string color = AddVariant("V" + name, 3, "Red", "Blue"), size = AddVariant("S" + name, 5);
            string engraving = Site.Scalar("INSERT INTO Options (OptionName, OptionType) VALUES (@p0, 1); SELECT LAST_INSERT_ID()", "O" + name);
            // Control name prefixes of the variant and option panels, built from their IDs.
            string v = F + "Variant_" + color + "$", s = F + "Variant_" + size + "$", o = F + "Option_" + engraving + "$";

            site.Get(Pages + "ProductVariants.aspx?ProductID=" + id);
            // After the variant's row is selected, its price is set, EditValues opens the value
            // boxes, and Blue is ticked.
            SelectRow(site, "V" + name);
            site.Post(new Dictionary<string, string> { { v + "VariantPrice", "5" }, { "__EVENTTARGET", v + "Updatebtn" } });
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", v + "EditValues" } });
            Tick(site, "Blue");
            // The joins return the price together with the one value ticked.
            Assert.Equal("5.0000 Blue", Site.Scalar("SELECT CONCAT(pv.VariantPrice, ' ', vv.VariantValue) FROM ProductsVariants pv JOIN ProductsVariantsValues pvv ON pvv.ProductID = pv.ProductID JOIN VariantsValues vv ON vv.VariantValueID = pvv.VariantValueID WHERE pv.ProductID = @p0", id));

            // The type 5 variant takes typed values: XL is stored in ProductsVariantsSourceValues
            // and shown on the page.
            SelectRow(site, "S" + name);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", s + "EditValues" } });
            site.Post(new Dictionary<string, string> { { s + "NewFieldValuetb", "XL" }, { "__EVENTTARGET", s + "AddFieldlb" } });
            Assert.Equal("XL", Site.Scalar("SELECT GROUP_CONCAT(VariantValue) FROM ProductsVariantsSourceValues WHERE ProductID = @p0", id));
            Assert.Contains(">XL<", site.Html);

            // The option's price and value are saved by its own Updatebtn.
            SelectRow(site, "O" + name);
            site.Post(new Dictionary<string, string> { { o + "OptionPrice", "2.5" }, { o + "OptionValue", "Hi" }, { "__EVENTTARGET", o + "Updatebtn" } });
            Assert.Equal("2.5000 Hi", Site.Scalar("SELECT CONCAT(OptionPrice, ' ', OptionValue) FROM ProductsOptions WHERE ProductID = @p0", id));
        }

        [Fact]
        public void RelatedProductsAddsAndDeletesFreeAndRelatedProductsFoundBySearch()
        {
            var site = new Site().AdminLogin();
            string free = Unique(), related = Unique(), id = AddProduct(site, Unique()), freeID = AddProduct(site, free), relatedID = AddProduct(site, related);
            site.Get(Pages + "RelatedProducts.aspx?ProductID=" + id);
            // Each toggle is posted before its search. The free product is found by name, the
            // related one by its code, C + name.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "ToogleAddFreeProduct" } });
            site.Post(new Dictionary<string, string> { { F + "NewProductNameSearch", free }, { "__EVENTTARGET", F + "SearchNewProduct" } });
            SelectRow(site, free);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "ToogleRelatedProductsSearch" } });
            site.Post(new Dictionary<string, string> { { F + "NewRelatedCodeSearch", "C" + related }, { "__EVENTTARGET", F + "NewRelatedSearch" } });
            SelectRow(site, related);
            // Selecting a found row adds it: one ProductsFree row and one ProductsRelated row, and
            // the page links the related product by name.
            Assert.Equal(freeID, Site.Scalar("SELECT GROUP_CONCAT(FreeProductID) FROM ProductsFree WHERE ProductID = @p0", id));
            Assert.Equal(relatedID, Site.Scalar("SELECT GROUP_CONCAT(RelatedProductID) FROM ProductsRelated WHERE ProductID = @p0", id));
            Assert.Contains("Product.aspx?ProductID=" + relatedID + "\">" + related + "</a>", site.Html);

            // Each is deleted through the control named by its product ID; the sum of both counts
            // is then 0.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "FreeProductUC_" + freeID + "$DeleteFreeProduct" } });
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "RelatedProductUC_" + relatedID + "$DeleteRelatedProduct" } });
            Assert.Equal("0", Site.Scalar("SELECT (SELECT COUNT(*) FROM ProductsFree WHERE ProductID = @p0) + (SELECT COUNT(*) FROM ProductsRelated WHERE ProductID = @p0)", id));
        }

        [Fact]
        public void ProductStockRecreatesEveryCombinationOfTheVariantValuesAndUpdatesAStack()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), id = AddProduct(site, name);
            // Green is a value of the variant but is never ticked, so only Red and Blue enter the
            // combinations.
            string color = AddVariant("V" + name, 3, "Red", "Blue", "Green"), size = AddVariant("S" + name, 5);
            site.Get(Pages + "ProductVariants.aspx?ProductID=" + id);
            SelectRow(site, "V" + name);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "Variant_" + color + "$EditValues" } });
            Tick(site, "Red");
            Tick(site, "Blue");
            SelectRow(site, "S" + name);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "Variant_" + size + "$EditValues" } });
            // S and M are added as typed values of the size variant.
            foreach (string value in new[] { "S", "M" })
                site.Post(new Dictionary<string, string> { { F + "Variant_" + size + "$NewFieldValuetb", value }, { "__EVENTTARGET", F + "Variant_" + size + "$AddFieldlb" } });

            site.Get("/Admin/Catalog/Stock/ProductStock.aspx?ProductID=" + id);
            // Recreate makes 2 colors x 2 sizes = 4 stacks with IDs 1 to 4, and 12.5000 is the
            // highest price among them.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", F + "Recreate" } });
            Assert.Equal("1,2,3,4 12.5000", Site.Scalar("SELECT CONCAT(GROUP_CONCAT(StackID ORDER BY StackID), ' ', MAX(Price)) FROM ProductStacks WHERE ProductID = @p0", id));
            // The self-join pairs each stack's color value (c) with its size value (s); @p1 is the
            // size and @p2 the color. Four distinct pairs over four stacks means no combination
            // repeats.
            Assert.Equal("4", Site.Scalar("SELECT COUNT(DISTINCT c.VariantValueID, s.VariantValueID) FROM StacksCombinations c JOIN StacksCombinations s ON s.ProductID = c.ProductID AND s.StackID = c.StackID AND s.VariantID = @p1 WHERE c.ProductID = @p0 AND c.VariantID = @p2", id, size, color));
            Assert.Contains("Blue", site.Html);

            // Stack 2's controls; its text boxes have names ending in lbl.
            string stack = F + "StackUC_2$";
            site.Post(new Dictionary<string, string> { { stack + "StackPricelbl", "15" }, { stack + "StackCodelbl", "X2" }, { stack + "StackStocklbl", "7" },
                { stack + "StackHoldlbl", "1" }, { stack + "UpdateStack", "Update" } });
            Assert.Equal("15.0000 X2 7 1", Site.Scalar("SELECT CONCAT_WS(' ', Price, Code, Stock, Hold) FROM ProductStacks WHERE ProductID = @p0 AND StackID = 2", id));
        }

        [Fact]
        public void WholesaleAddsATierAndIgnoresANonNumericQuantity()
        {
            var site = new Site().AdminLogin();
            string id = AddProduct(site, Unique());
            site.Get("/Admin/Catalog/Stock/Holes_Sales.aspx?ProductID=" + id);
            // A tier of quantity 10 with reduction 5 and dropdown value 1 is stored with
            // ReductionType 0 and listed as 5.0000 %.
            site.Post(new Dictionary<string, string> { { F + "Quantitytb", "10" }, { F + "Reductiontb", "5" }, { F + "ReductionTypedd", "1" }, { "__EVENTTARGET", F + "AddValue" } });
            Assert.Equal("10 5.0000 0", Site.Scalar("SELECT CONCAT_WS(' ', Quantity, Reduction, ReductionType) FROM ProductsWholesale WHERE ProductID = @p0", id));
            Assert.Contains("5.0000 %", site.Html);
            // A quantity written as the word ten adds no row, so the count stays 1.
            site.Post(new Dictionary<string, string> { { F + "Quantitytb", "ten" }, { F + "Reductiontb", "5" }, { "__EVENTTARGET", F + "AddValue" } });
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM ProductsWholesale WHERE ProductID = @p0", id));
        }
    }
}
