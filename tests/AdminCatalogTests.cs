/*
 * Tests for the admin catalog pages. Each test logs in through Site, opens a page, posts its form
 * back, and checks the returned HTML or reads the database with Site.Scalar. Send builds each
 * postback: bare field names get the placeholder prefix F, and Post and Upload are shorthands for
 * it. AddSection, AddCategory and AddProduct create the rows a test needs. Many helpers act on
 * whatever page the Site object has open, so a Get or an earlier post must leave the right page
 * current. Names come from Unique(), so rows from other runs don't collide.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Admin pages of sections, categories, specifications, fields, options, variants, manufacturers and suppliers
    /// </summary>
    public class AdminCatalogTests
    {
        /// <summary>
        /// Name prefix of the page's own fields inside the admin placeholder. Send adds it to any
        /// name that lacks it and doesn't start with "__".
        /// </summary>
        private const string F = "ctl00$AdminPlaceHolder$";
        /// <summary>
        /// Folder of the section, category and specification pages.
        /// </summary>
        private const string Sections = "/Admin/Catalog/Sections/";

        /// <summary>A 300x100 PNG image</summary>
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAASwAAABkCAIAAACzY5qXAAAA6ElEQVR42u3TAQkAAAzDsGmafwGXdRnnEIiCQjMtcCgSgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYSACcGEgAnBhIAJwYRgQhXAhGBCwIRgQsCEYELAhGBCwIRgQsCEYELAhGBCwIRgQsCEYELAhGBCwIRgQsCEYELAhGBCwIRgQsCEYELAhGBCwITw2QJsMlxIV3BGhwAAAABJRU5ErkJggg==");

        /// <summary>
        /// A name unlikely to exist yet: "t" and eight hex digits, nine characters in all. That is
        /// long enough for the three-character URL rule, and letters and digits only.
        /// </summary>
        private static string Unique()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Posts the current page back with the given name/value pairs (names without "__" or the page prefix are
        /// the page's own fields) and, when a file name is given, the image in ProductFile</summary>
        private static void Send(Site site, string fileName, params string[] pairs)
        {
            // Keyed by full field name, so a later pair with the same name replaces an earlier
            // one.
            var fields = new Dictionary<string, string>();
            // Pairs are read two at a time as name then value, so the count must be even.
            for (int i = 0; i < pairs.Length; i += 2)
                fields[pairs[i].StartsWith("__") || pairs[i].StartsWith(F) ? pairs[i] : F + pairs[i]] = pairs[i + 1];
            // With no file name, no file is sent. Otherwise the same PNG bytes go under any name,
            // so "logo.txt" and "photo.jpg" carry PNG content.
            site.Post(fields, fileName == null ? null : F + "ProductFile", fileName, Png);
        }

        /// <summary>Posts the current page back with the given fields changed</summary>
        private static void Post(Site site, params string[] pairs)
        {
            // A postback without a file.
            Send(site, null, pairs);
        }

        /// <summary>Uploads the image under the given file name with the UpdateImage button</summary>
        private static void Upload(Site site, string fileName, params string[] pairs)
        {
            // The extra pairs come first, then UpdateImage with its caption, so the postback is
            // handled as that button's click with the crop, keep and size options set.
            Send(site, fileName, new List<string>(pairs) { "UpdateImage", "Upload image" }.ToArray());
        }

        /// <summary>Adds a section through Sections.aspx and returns its ID</summary>
        private static string AddSection(Site site, string name)
        {
            // Starts on Sections.aspx, so afterwards the site shows that page's postback result.
            site.Get(Sections + "Sections.aspx");
            // A button's name posted with its caption counts as its click.
            Post(site, "SectionName", name, "SectionURL", name, "SectionDesc", "About " + name, "Button1", "Add section");
            // Sections are rows of Categories. The ID is found by name, so the name must be unique
            // there.
            return Site.Scalar("SELECT CategoryID FROM Categories WHERE CategoryName = @p0", name);
        }

        /// <summary>Adds a category under the selected node of the open Categories.aspx and returns its ID</summary>
        private static string AddCategory(Site site, string name)
        {
            // The caller must already have Categories.aspx open, with a parent node selected or a
            // section given in the query.
            Post(site, "CategoryName", name, "CategoryURL", name, "CategoryDesc", "About " + name, "Button1", "Add category");
            return Site.Scalar("SELECT CategoryID FROM Categories WHERE CategoryName = @p0", name);
        }

        /// <summary>A product in the category (products are added by the product pages)</summary>
        private static string AddProduct(string name, string categoryID)
        {
            // Written straight to the database. LAST_INSERT_ID() makes the scalar the new
            // product's ID, and @p0 serves as both name and URL.
            string id = Site.Scalar("INSERT INTO Product (ProductName, ProductURL) VALUES (@p0, @p0); SELECT LAST_INSERT_ID()", name);
            // Links the product to the category or section.
            Site.Scalar("INSERT INTO ProductsCategories (ProductID, CategoryID) VALUES (@p0, @p1)", id, categoryID);
            return id;
        }

        /// <summary>Checks or clears the grid checkbox on the row showing the text, as its auto postback does</summary>
        private static void Tick(Site site, string text, bool on)
        {
            // Captures the name attribute of the self-closing input just before the cell with the
            // text. One more self-closing input may sit between them. The text goes in as a regex
            // pattern, which matches literally for Unique() names.
            string box = Regex.Match(site.Html, "name=\"([^\"]+)\"[^>]*/>(?:<input[^>]*/>)?</td><td>" + text + "</td>").Groups[1].Value;
            // A cleared box is sent as empty. Naming the box in __EVENTTARGET makes the page
            // handle the post as that checkbox's auto postback.
            Post(site, box, on ? "on" : "", "__EVENTTARGET", box);
        }

        /// <summary>The stored image name and size of a row, e.g. "12.png 150x50"</summary>
        private static string Size(string table, string prefix, string id)
        {
            // Table and prefix are pasted into the SQL; only the ID is a parameter. For prefix
            // "Category" it reads CategoryImage, CategoryImageWidth and CategoryImageHeight. A row
            // without an image gives " 0x0".
            return Site.Scalar("SELECT CONCAT(" + prefix + "Image, ' ', " + prefix + "ImageWidth, 'x', " + prefix + "ImageHeight) FROM " + table
                + " WHERE " + prefix + "ID = @p0", id);
        }

        [Fact]
        public void SectionsAddsASectionWithItsURLAndIgnoresShortFields()
        {
            // AdminLogin returns the logged-in Site, so it chains.
            var site = new Site().AdminLogin();
            string name = Unique(), other = Unique();
            string id = AddSection(site, name);
            // The closing quote keeps the ID from matching the start of a longer one.
            Assert.Contains("Section.aspx?SectionID=" + id + "\"", site.Html);
            // The test expects URL type 2 for a section, with the section's ID.
            Assert.Equal("2 " + id, Site.Scalar("SELECT CONCAT(URLType, ' ', ID) FROM URLs WHERE URL = @p0", name));

            // A two-character name is refused, so no row holds the other URL.
            Post(site, "SectionName", "ab", "SectionURL", other, "SectionDesc", "About it", "Button1", "Add section");
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Categories WHERE CategoryURL = @p0", other));
        }

        [Fact]
        public void URLChecksAnswerForShortTakenAndFreeURLs()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            string id = AddSection(site, name);
            // An image button posts its click coordinates as .x and .y; sending them counts as a
            // click of CheckURLbtn.
            Post(site, "SectionURL", "ab", "CheckURLbtn.x", "1", "CheckURLbtn.y", "1");
            Assert.Contains("The url must have at least 3 characters", site.Html);
            Post(site, "SectionURL", name, "CheckURLbtn.x", "1", "CheckURLbtn.y", "1");
            Assert.Contains("The url is already in use", site.Html);
            Post(site, "SectionURL", Unique(), "CheckURLbtn.x", "1", "CheckURLbtn.y", "1");
            Assert.Contains("The url is available", site.Html);

            // On a section's own page its current URL is not reported as taken.
            site.Get(Sections + "Section.aspx?SectionID=" + id);
            Post(site, "CheckURLbtn.x", "1", "CheckURLbtn.y", "1");
            Assert.Contains("The url is available", site.Html);
        }

        [Fact]
        public void HomepageContentAndTopProductsAreSaved()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            // The product is placed in the new section so it shows in the Sections.aspx product
            // grid.
            string product = AddProduct(name, AddSection(site, name));
            site.Get(Sections + "Sections.aspx");
            // Homepage content is stored under CategoryID 0, with a Position per editor.
            Post(site, "TopFCK", "<b>" + name + "</b>", "BottomFCK", "End " + name, "UpdateHomepageContent", "Update homepage");
            // A fresh Site has no admin login, so this reads the public homepage.
            Assert.Contains("<b>" + name + "</b>", new Site().Get("/Default.aspx"));
            Assert.Equal("End " + name, Site.Scalar("SELECT Content FROM CategoryContent WHERE CategoryID = 0 AND Position = 'Bottom'"));

            // Homepage top products are ProductsTop rows with CategoryID 0.
            Tick(site, name, true);
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM ProductsTop WHERE ProductID = @p0 AND CategoryID = 0", product));
            Tick(site, name, false);
            // After clearing, no ProductsTop row of the product remains in any category.
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM ProductsTop WHERE ProductID = @p0", product));
        }

        [Fact]
        public void SectionDetailsAreSavedUnlessTheURLIsTakenOrTheNameShort()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), taken = Unique();
            string id = AddSection(site, name);
            // Gives a URL that is already taken for the failing update below.
            AddSection(site, taken);
            site.Get(Sections + "Section.aspx?SectionID=" + id);
            Post(site, "SectionName", "New" + name, "SectionURL", "new" + name, "SectionDetails", "Details", "TopFCK", "Top " + name, "UpdateDetails", "Update");
            Assert.Equal("New" + name + " new" + name + " Details", Site.Scalar("SELECT CONCAT_WS(' ', CategoryName, CategoryURL, CategoryDetails) FROM Categories WHERE CategoryID = @p0", id));
            // The URLs entry follows the renamed URL.
            Assert.Equal(id, Site.Scalar("SELECT ID FROM URLs WHERE URL = @p0", "new" + name));
            Assert.Equal("Top " + name, Site.Scalar("SELECT Content FROM CategoryContent WHERE CategoryID = @p0 AND Position = 'Top'", id));

            // Refused for the taken URL; the next post is refused for the two-character name.
            Post(site, "SectionName", "Other", "SectionURL", taken, "UpdateDetails", "Update");
            Post(site, "SectionName", "ab", "SectionURL", "ab" + name, "UpdateDetails", "Update");
            // Neither refused update changed the name saved first.
            Assert.Equal("New" + name, Site.Scalar("SELECT CategoryName FROM Categories WHERE CategoryID = @p0", id));
        }

        [Fact]
        public void SectionImageIsResizedCroppedOrKeptAndDeleted()
        {
            var site = new Site().AdminLogin();
            string id = AddSection(site, Unique());
            site.Get(Sections + "Section.aspx?SectionID=" + id);
            // Without options the 300x100 image is stored as the ID plus ".png" at 150x50, the
            // same 3:1 ratio.
            Upload(site, "logo.png");
            Assert.Equal(id + ".png 150x50", Size("Categories", "Category", id));
            new Site().Get("/Files/images/categories/" + id + ".png");
            // Cropping gives exactly the requested 80x80.
            Upload(site, "logo.png", "CropImage", "on", "SectionWidth", "80", "SectionHeight", "80");
            Assert.Equal(id + ".png 80x80", Size("Categories", "Category", id));
            // KeepOriginal keeps the full 300x100.
            Upload(site, "logo.png", "KeepOriginal", "on");
            Assert.Equal(id + ".png 300x100", Size("Categories", "Category", id));
            // A ".txt" name is refused, and the stored image stays unchanged.
            Upload(site, "logo.txt", "SectionWidth", "40");
            Assert.Equal(id + ".png 300x100", Size("Categories", "Category", id));

            Post(site, "DeleteImage", "Delete image");
            // Deleting empties the name and zeroes both sizes; the file is then no longer served.
            Assert.Equal(" 0x0", Size("Categories", "Category", id));
            Assert.Throws<Exception>(() => new Site().Get("/Files/images/categories/" + id + ".png"));
        }

        [Fact]
        public void CategoriesAreAddedUnderTheSelectedNodeAndShownInTheStorefrontMenu()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), sub = Unique();
            string section = AddSection(site, "S" + name);
            site.Get(Sections + "Categories.aspx?SectionID=" + section);
            // Added directly under the section, the category has the section as both SectionID and
            // ParentID.
            string id = AddCategory(site, name);
            Assert.Equal(section + " " + section, Site.Scalar("SELECT CONCAT(SectionID, ' ', ParentID) FROM Categories WHERE CategoryID = @p0", id));
            // The public homepage menu links the new category by name.
            Assert.Contains("/Categories/Category.aspx?CategoryID=" + id + "\">" + name + "<", new Site().Get("/Default.aspx"));

            // The tree view's link calls its postback with an argument starting "sel|" in
            // HTML-encoded quotes, followed by the node text. That argument, posted as
            // __EVENTARGUMENT, selects the node.
            string node = Regex.Match(site.Html, "&#39;(sel\\|[\\d_]+)&#39;\\)\">" + name + "<").Groups[1].Value;
            Post(site, "__EVENTTARGET", F + "CategoriesTreeView", "__EVENTARGUMENT", node);
            // With a category selected, the page links to its edit and specifications pages.
            Assert.Contains("href=\"Category.aspx?CategoryID=" + id + "\"", site.Html);
            Assert.Contains("href=\"Specifications.aspx?CategoryID=" + id + "\"", site.Html);
            // The next category added goes under the selected category.
            Assert.Equal(id, Site.Scalar("SELECT ParentID FROM Categories WHERE CategoryID = @p0", AddCategory(site, sub)));
        }

        [Fact]
        public void CategoriesAskForAParentWhenTheSectionHasNoneAndTheListOpensASection()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), section = AddSection(site, "S" + name);
            // The largest int as SectionID; the test expects no parent to be selected, so adding
            // asks for one.
            site.Get(Sections + "Categories.aspx?SectionID=2147483647");
            AddCategory(site, name);
            Assert.Contains("Please select the parent category/section first", site.Html);
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Categories WHERE CategoryName = @p0", name));
            // Changing SectionsDD posts back and moves to Categories.aspx for that section, which
            // is then selected in the list.
            Post(site, "SectionsDD", section, "__EVENTTARGET", F + "SectionsDD");
            Assert.EndsWith("Categories.aspx?SectionID=" + section, site.Location.PathAndQuery);
            Assert.Matches("<option selected=\"selected\" value=\"" + section + "\">", site.Html);
        }

        [Fact]
        public void CategoryDetailsAndImageAreSaved()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), section = Unique();
            site.Get(Sections + "Categories.aspx?SectionID=" + AddSection(site, section));
            string id = AddCategory(site, name);
            site.Get(Sections + "Category.aspx?CategoryID=" + id);
            // BottomFCK is posted with the details.
            Post(site, "CategoryName", "New" + name, "CategoryURL", "new" + name, "CategoryDesc", "Desc", "BottomFCK", "End", "UpdateDetails", "Update");
            Assert.Equal("New" + name + " new" + name + " Desc", Site.Scalar("SELECT CONCAT_WS(' ', CategoryName, CategoryURL, CategoryDesc) FROM Categories WHERE CategoryID = @p0", id));
            // The section's URL is taken for a category too, so this update is refused.
            Post(site, "CategoryName", "Other", "CategoryURL", section, "UpdateDetails", "Update");
            Assert.Equal("New" + name, Site.Scalar("SELECT CategoryName FROM Categories WHERE CategoryID = @p0", id));

            // The upload is named ".jpg" but holds PNG bytes. The test expects it stored as ".png"
            // at full size.
            Upload(site, "photo.jpg", "KeepOriginal", "on");
            Assert.Equal(id + ".png 300x100", Size("Categories", "Category", id));
            Post(site, "DeleteImage", "Delete image");
            Assert.Equal(" 0x0", Size("Categories", "Category", id));
        }

        [Fact]
        public void CategoryRequiredFieldsAndTopProductsAreSaved()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            site.Get(Sections + "Categories.aspx?SectionID=" + AddSection(site, "S" + name));
            string id = AddCategory(site, name);
            string product = AddProduct("P" + name, id);
            site.Get("/Admin/Catalog/Fields/Fields.aspx");
            // A new field leads to its page, whose query is "FieldID=<id>". The split takes the
            // value after the only '='.
            Post(site, "FieldName", "F" + name, "FieldDescription", "About", "FieldType", "1", "Button1", "Add field");
            string field = site.Location.Query.Split('=')[1];

            site.Get(Sections + "Category.aspx?CategoryID=" + id);
            // Category.aspx lists fields with a Required checkbox. Scalar gives the stored flag as
            // "True" or "False".
            Tick(site, "F" + name, true);
            Assert.Equal("True", Site.Scalar("SELECT Required FROM CategoriesFields WHERE CategoryID = @p0 AND FieldID = @p1", id, field));
            Tick(site, "F" + name, false);
            Assert.Equal("False", Site.Scalar("SELECT Required FROM CategoriesFields WHERE CategoryID = @p0 AND FieldID = @p1", id, field));
            // The same page's product grid marks the category's top products.
            Tick(site, "P" + name, true);
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM ProductsTop WHERE ProductID = @p0 AND CategoryID = @p1", product, id));
        }

        [Fact]
        public void SpecificationsOfACategoryHaveGroupsSpecificationsAndValues()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            site.Get(Sections + "Categories.aspx?SectionID=" + AddSection(site, "S" + name));
            string id = AddCategory(site, name);
            site.Get(Sections + "Specifications.aspx?CategoryID=" + id);
            // A one-character group name is refused, so only "Screen" is stored.
            Post(site, "NewSpecCatName", "X", "AddNewCat", "Add group");
            Post(site, "NewSpecCatName", "Screen", "AddNewCat", "Add group");
            Assert.Equal("Screen", Site.Scalar("SELECT GROUP_CONCAT(SpecCatName) FROM SpecificationsCategories WHERE CategoryID = @p0", id));

            // Prefix of the controls inside the group's naming container.
            const string G = "ctl00$";
            // RenameCatButton opens the rename box; UpdateNewName saves it.
            Post(site, "__EVENTTARGET", F + G + "RenameCatButton");
            Post(site, G + "NewCategoryName", "Display", "__EVENTTARGET", F + G + "UpdateNewName");
            // The types Text, CheckBox and SelectBox are expected as 1, 2 and 3.
            Post(site, G + "NewSpecName", "Size", G + "NewSpecType", "Text", G + "AddSpec", "Add specification");
            Post(site, G + "NewSpecName", "Touch", G + "NewSpecType", "CheckBox", G + "AddSpec", "Add specification");
            Post(site, G + "NewSpecName", "Panel", G + "NewSpecType", "SelectBox", G + "AddSpec", "Add specification");
            Assert.Equal("Display: Size 1,Touch 2,Panel 3", Site.Scalar("SELECT CONCAT(c.SpecCatName, ': ', GROUP_CONCAT(s.SpecName, ' ', s.SpecType ORDER BY s.SpecID)) "
                + "FROM SpecificationsCategories c JOIN Specifications s ON s.SpecCatID = c.SpecCatID WHERE c.CategoryID = @p0 GROUP BY c.SpecCatID", id));

            // The ctlNN segments are generated row IDs. ctl01 is the first specification, renamed
            // here; ctl03's values grid is opened below.
            Post(site, "__EVENTTARGET", F + G + "ctl01$EditButton");
            Post(site, G + "ctl01$NewSpecName", "Diagonal", "__EVENTTARGET", F + G + "ctl01$UpdateButton");
            Post(site, "__EVENTTARGET", F + G + "ctl03$ValueButton");
            // The first value goes through the controls whose IDs end in "a", the second through
            // row ctl03 of ValuesGrid. Both are expected, in that order.
            Post(site, G + "ctl03$ValuesGrid$ctl01$NewValuea", "IPS", "__EVENTTARGET", F + G + "ctl03$ValuesGrid$ctl01$AddValueButtona");
            Post(site, G + "ctl03$ValuesGrid$ctl03$NewValue", "OLED", "__EVENTTARGET", F + G + "ctl03$ValuesGrid$ctl03$AddValueButton");
            Assert.Contains("<td>OLED</td>", site.Html);
            Assert.Equal("Diagonal,Touch,Panel IPS,OLED", Site.Scalar("SELECT CONCAT(GROUP_CONCAT(DISTINCT s.SpecName ORDER BY s.SpecID), ' ', GROUP_CONCAT(v.SpecValue ORDER BY v.SpecValueID)) "
                + "FROM SpecificationsCategories c JOIN Specifications s ON s.SpecCatID = c.SpecCatID LEFT JOIN SpecificationsValues v ON v.SpecID = s.SpecID WHERE c.CategoryID = @p0", id));
        }

        [Fact]
        public void DeletedSpecificationsAreGoneFromTheCategoryAndItsProduct()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            site.Get(Sections + "Categories.aspx?SectionID=" + AddSection(site, "S" + name));
            string id = AddCategory(site, name);
            // The procedure returns the new group's ID as the scalar.
            string group = Site.Scalar("CALL AddSpecificationCategory(@p0, 'G')", id);
            string product = Site.Scalar("INSERT INTO Product (ProductName) VALUES (@p0); SELECT LAST_INSERT_ID()", name);
            // For types 1 to 3: a specification named "Spec<type><name>", one value with that same
            // text, and the product set to that value. The new specification is taken as
            // MAX(SpecID) and the value as LAST_INSERT_ID().
            for (int type = 1; type <= 3; type++)
                Site.Scalar("CALL AddSpecification(@p0, @p1, @p2); INSERT INTO SpecificationsValues (SpecID, SpecValue) SELECT MAX(SpecID), @p1 FROM Specifications;"
                    + " CALL UpdateProductSpecificationValueID(@p3, (SELECT MAX(SpecID) FROM Specifications), LAST_INSERT_ID())", group, "Spec" + type + name, type, product);
            site.Get(Sections + "Specifications.aspx?CategoryID=" + id);
            for (int type = 1; type <= 3; type++)
            {
                Assert.Contains("Spec" + type + name, site.Html);
                // Always the first row's DeleteButton, so each pass removes the specification then
                // listed first.
                Post(site, "__EVENTTARGET", F + "ctl00$ctl01$DeleteButton");
                Assert.DoesNotContain("Spec" + type + name, site.Html);
            }
            // In the LIKE pattern, '_' matches the one type digit, so all three values count.
            // Specifications, values and the product's links must all be gone.
            Assert.Equal("0 0 0", Site.Scalar("SELECT CONCAT_WS(' ', (SELECT COUNT(*) FROM Specifications WHERE SpecCatID = @p0),"
                + " (SELECT COUNT(*) FROM SpecificationsValues WHERE SpecValue LIKE CONCAT('Spec_', @p2)), (SELECT COUNT(*) FROM ProductsSpecifications WHERE ProductID = @p1))", group, product, name));
        }

        [Fact]
        public void FieldsAreAddedEditedGivenValuesAndDeleted()
        {
            var site = new Site().AdminLogin();
            string name = Unique();
            site.Get("/Admin/Catalog/Fields/Fields.aspx");
            // An empty description is refused, so the page stays on Fields.aspx.
            Post(site, "FieldName", name, "FieldDescription", "", "FieldType", "3", "Button1", "Add field");
            Assert.EndsWith("/Fields.aspx", site.Location.AbsolutePath);
            Post(site, "FieldName", name, "FieldDescription", "About", "FieldType", "3", "Button1", "Add field");
            // Success leads to the field's own page with its ID in the query.
            string id = site.Location.Query.Split('=')[1];
            Assert.Contains(">Select<", site.Html);
            Post(site, "FieldName", "New" + name, "UpdateButton", "Update");
            Post(site, "ValueName", "Red", "AddValue", "Add value");
            Post(site, "ValueName", "Blue", "AddValue", "Add value");
            Assert.Contains("<td>Blue</td>", site.Html);
            Assert.Equal("New" + name + " Red,Blue", Site.Scalar("SELECT CONCAT(f.FieldName, ' ', GROUP_CONCAT(v.FieldValue ORDER BY v.FieldValueID)) FROM Fields f JOIN FieldsValues v ON v.FieldID = f.FieldID WHERE f.FieldID = @p0", id));

            site.Get("/Admin/Catalog/Fields/Fields.aspx");
            // The field's grid row index is the count of field links before its own. Two earlier
            // links give 2, and the GridView argument becomes "Delete$2".
            int row = Regex.Matches(site.Html.Substring(0, site.Html.IndexOf("Field.aspx?FieldID=" + id + "\"")), "Field.aspx\\?FieldID=").Count;
            Post(site, "__EVENTTARGET", F + "GridView1", "__EVENTARGUMENT", "Delete$" + row);
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Fields WHERE FieldID = @p0", id));
        }

        [Fact]
        public void OptionsAndVariantsAreAddedEditedAndGivenValues()
        {
            var site = new Site().AdminLogin();
            // The same flow for both kinds; field, table and column names are built from the kind,
            // such as OptionsValues.OptionID.
            foreach (string kind in new[] { "Option", "Variant" })
            {
                string name = Unique(), pages = "/Admin/Catalog/" + kind + "s/";
                site.Get(pages + kind + "s.aspx");
                // An empty name is refused.
                Post(site, kind + "Name", "", kind + "Description", "About", kind + "Type", "4", "Button1", "Add");
                Assert.EndsWith("/" + kind + "s.aspx", site.Location.AbsolutePath);
                Post(site, kind + "Name", name, kind + "Description", "About", kind + "Type", "4", "Button1", "Add");
                string id = site.Location.Query.Split('=')[1];
                // Type 4 is shown as MultiSelect.
                Assert.Contains(">MultiSelect<", site.Html);
                Post(site, kind + "Description", "Changed", "UpdateButton", "Update");
                Post(site, "ValueName", "Small", "AddValue", "Add value");
                Assert.Contains("<td>Small</td>", site.Html);
                Assert.Equal("Changed Small", Site.Scalar("SELECT CONCAT(o." + kind + "Description, ' ', v." + kind + "Value) FROM " + kind + "s o JOIN "
                    + kind + "sValues v ON v." + kind + "ID = o." + kind + "ID WHERE o." + kind + "ID = @p0", id));
                site.Get(pages + kind + "s.aspx");
                Assert.Contains(kind + ".aspx?" + kind + "ID=" + id + "\">" + name + "<", site.Html);
            }
        }

        [Fact]
        public void ManufacturersAreAddedAndEditedUnlessTheURLIsTaken()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), other = Unique();
            site.Get("/Admin/Catalog/Manufacturers/Manufacturers.aspx");
            Post(site, "ManufacturerName", name, "ManufacturerURL", name, "Button1", "Add manufacturer");
            string id = site.Location.Query.Split('=')[1];
            // The test expects URL type 3 for a manufacturer.
            Assert.Equal("3 " + id, Site.Scalar("SELECT CONCAT(URLType, ' ', ID) FROM URLs WHERE URL = @p0", name));
            Post(site, "ManufacturerName", "New" + name, "ManufacturerWebsite", "http://maker", "ManufacturerDetails", "Makes things", "UpdateDetails", "Update");
            Assert.Equal("New" + name + " http://maker Makes things", Site.Scalar("SELECT CONCAT_WS(' ', ManufacturerName, ManufacturerWebsite, ManufacturerDetails) FROM Manufacturers WHERE ManufacturerID = @p0", id));

            site.Get("/Admin/Catalog/Manufacturers/Manufacturers.aspx");
            Assert.Contains("Manufacturer.aspx?ManufacturerID=" + id + "\">New" + name + "<", site.Html);
            // The public manufacturer page shows the new name.
            Assert.Contains("New" + name, new Site().Get("/Manufacturers/Manufacturer.aspx?ManufacturerID=" + id));
            // One add is refused for the taken URL, the next for the two-character name, so no row
            // has the other name or URL.
            Post(site, "ManufacturerName", other, "ManufacturerURL", name, "Button1", "Add manufacturer");
            Post(site, "ManufacturerName", "ab", "ManufacturerURL", other, "Button1", "Add manufacturer");
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Manufacturers WHERE ManufacturerName = @p0 OR ManufacturerURL = @p0", other));
        }

        [Fact]
        public void ManufacturerImageIsResizedToTheConfiguredWidthAndMustMatchItsType()
        {
            var site = new Site().AdminLogin();
            site.Get("/Admin/Catalog/Manufacturers/Manufacturers.aspx");
            Post(site, "ManufacturerName", Unique(), "ManufacturerURL", Unique(), "Button1", "Add manufacturer");
            string id = site.Location.Query.Split('=')[1];
            // Resized to 150x50 from the 300x100 source.
            Upload(site, "logo.png");
            Assert.Equal(id + ".png 150x50", Size("Manufacturers", "Manufacturer", id));
            // A ".jpg" name on PNG content is refused even with KeepOriginal, so the earlier
            // 150x50 image stays.
            Upload(site, "logo.jpg", "KeepOriginal", "on");
            Assert.Equal(id + ".png 150x50", Size("Manufacturers", "Manufacturer", id));
            Post(site, "DeleteImage", "Delete image");
            Assert.Equal(" 0x0", Size("Manufacturers", "Manufacturer", id));
        }

        [Fact]
        public void SupliersAreAddedEditedAndFiltered()
        {
            var site = new Site().AdminLogin();
            string name = Unique(), other = Unique();
            // Each supplier is added, then its details are saved on the page the add leads to.
            foreach (string s in new[] { name, other })
            {
                site.Get("/Admin/Catalog/Supliers/Supliers.aspx");
                Post(site, "NewSuplierName", s, "AddSuplier", "Add suplier");
                Post(site, "SuplierCompany", "Co" + s, "SuplierEmail", s + "@mail", "Submit", "Update");
            }
            Assert.Equal("Co" + name + " " + name + "@mail", Site.Scalar("SELECT CONCAT_WS(' ', SuplierCompany, SuplierEmail) FROM Supliers WHERE SuplierName = @p0", name));

            site.Get("/Admin/Catalog/Supliers/Supliers.aspx");
            // Naming the filter button in __EVENTTARGET runs the filter; only the matching
            // supplier is listed.
            Post(site, "SuplierNameFilter", name, "__EVENTTARGET", F + "SubmitFilter");
            Assert.Contains(">" + name + "<", site.Html);
            Assert.DoesNotContain(other, site.Html);
            // The name filter is cleared and the company filter alone selects the other supplier.
            Post(site, "SuplierNameFilter", "", "SuplierCompanyFilter", "Co" + other, "__EVENTTARGET", F + "SubmitFilter");
            Assert.Contains(">" + other + "<", site.Html);
            Assert.DoesNotContain(">" + name + "<", site.Html);
            // The company filter from the last post stays in the form. Together with this name
            // filter it no longer lists the first supplier.
            Post(site, "SuplierNameFilter", name, "__EVENTTARGET", F + "SubmitFilter");
            Assert.DoesNotContain(">" + name + "<", site.Html);
        }
    }
}
