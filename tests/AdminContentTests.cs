/*
 * Drives the admin area of the site end to end and checks both the returned HTML and database rows
 * read back through Site.Scalar. Each test logs in through Site, loads pages and posts form
 * fields, or seeds rows directly with SQL. The helpers make unique names, pull the message texts
 * out of the master page, and work grid rows. RowArg finds a grid command argument in the row that
 * shows a given text, and UpdateRow uses it to open that row for editing and post its Update link.
 * The Smtp collection makes xUnit run these tests one after another with the other classes in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Admin access, administrators, tools, reorder, content pages, templates, requests, contacts and comments
    /// </summary>
    [Collection("Smtp")]
    public class AdminContentTests
    {
        /// <summary>
        /// Naming-container prefix of the controls inside the master's AdminPlaceHolder, so a
        /// posted field name is this plus the control ID, e.g. Field + "Usernametb".
        /// </summary>
        private const string Field = "ctl00$AdminPlaceHolder$";
        private const string Content = "/Admin/Catalog/Content/";

        private static string NewName()
        {
            // "t" plus the first 8 hex digits of a new GUID, e.g. "t3f9a0c12", so each run's rows
            // can be found by a name that no earlier run used.
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The texts the master shows in its error and info tables</summary>
        private static List<string> Messages(string html)
        {
            // Each message is the cell that follows a cell holding only a dot. The lazy group
            // stops at the first closing cell, so every message row yields one string, in page
            // order, and a page without messages gives an empty list.
            return Regex.Matches(html, "<td>\\.</td><td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>The postback argument of a grid command (e.g. "Edit$2") in the row that shows the text</summary>
        private static string RowArg(string html, string text, string command)
        {
            // Splits the page into chunks at each row start and takes the first chunk containing
            // the text; First throws, failing the test, if no row shows it.
            string row = html.Split(new[] { "<tr>" }, StringSplitOptions.None).First(r => r.Contains(text));
            // Returns e.g. "Edit$2" for command "Edit", or an empty string if that row has no such
            // command.
            return Regex.Match(row, command + "\\$\\d+").Value;
        }

        /// <summary>Opens a grid row for editing and posts its Update link with the given fields of that row</summary>
        private static void UpdateRow(Site site, string grid, string text, Func<string, Dictionary<string, string>> fields)
        {
            // Posting the grid as event target with an "Edit$n" argument is what a click on the
            // row's Edit link sends, and it puts row n into edit mode.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", Field + grid }, { "__EVENTARGUMENT", RowArg(site.Html, text, "Edit") } });
            // In edit mode, the Update link's postback target is the row prefix followed by
            // "ctl00" and an HTML-encoded quote. The lookahead matches only that prefix, e.g.
            // "ctl00$AdminPlaceHolder$AdminsGV$ctl03$", without the trailing "ctl00".
            string row = Regex.Match(site.Html, Regex.Escape(Field + grid) + "\\$ctl\\d+\\$(?=ctl00&#39;)").Value;
            // The callback gets the row prefix so it can name that row's own inputs.
            var post = fields(row);
            // Targeting the row's ctl00 control fires its Update link, which posts the edited
            // fields.
            post["__EVENTTARGET"] = row + "ctl00";
            site.Post(post);
        }

        [Fact]
        public void AdminPagesSendAVisitorToTheLoginAndLogoutEndsTheSession()
        {
            // Each of these pages must redirect a visitor who has no session to the login page,
            // including pages reached with query arguments.
            foreach (string page in new[] { "Admin/Admin/Admin.aspx", "Admin/Admin/Settings.aspx", "Admin/Admin/Tools.aspx", "Admin/Tools/Reorder.aspx?What=Categories",
                "Admin/Content/Template.aspx?TemplateCode=newsletter", "Admin/Catalog/Content/CMS.aspx", "Admin/Catalog/Content/CMSPage.aspx?PageID=1",
                "Admin/Catalog/Content/Comments.aspx", "Admin/Catalog/Content/Contacts.aspx", "Admin/Catalog/Content/Contact.aspx?ContactID=1",
                "Admin/Catalog/Content/Requests.aspx", "Admin/Catalog/Content/Request.aspx?RequestID=1" })
            {
                var visitor = new Site();
                visitor.Get("/" + page);
                Assert.Equal("/Admin/Login.aspx", visitor.Location.AbsolutePath);
            }
            var site = new Site().AdminLogin();
            // After logout, a page that worked while logged in redirects to login again, which
            // shows the session really ended.
            site.Get("/Admin/Logout.aspx");
            Assert.Equal("/Admin/Login.aspx", site.Location.AbsolutePath);
            site.Get("/Admin/Admin/Tools.aspx");
            Assert.Equal("/Admin/Login.aspx", site.Location.AbsolutePath);
        }

        [Fact]
        public void MenusLeadToEachAdminSection()
        {
            var site = new Site().AdminLogin();
            // In each group the first name is the top menu link on Default.aspx and the rest are
            // links on the section page it opens. "Content" appears twice because the top link and
            // a submenu item share that text.
            foreach (var group in new[] { new[] { "Admin", "Admins", "Settings", "Tools" }, new[] { "Content", "Content", "Comments", "Contact", "Requests" } })
            {
                site.Get("/Admin/Default.aspx");
                foreach (string name in group)
                {
                    // The link may carry class="selected" when it is the current section, so the
                    // regex accepts both forms.
                    string href = Regex.Match(site.Html, "<a (?:class=\"selected\" )?href=\"([^\"]+)\">" + name + "</a>").Groups[1].Value;
                    // The href is resolved against the current page; only its path is requested,
                    // so any query is dropped.
                    site.Get(new Uri(site.Location, href).AbsolutePath);
                    // The Admin top link opens the administrators page, whose section label reads
                    // "Admins".
                    Assert.Contains("SectionNamelbl\">" + (name == "Admin" ? "Admins" : name) + "<", site.Html);
                }
            }
        }

        [Fact]
        public void QuickProductSearchOfTheMasterReachesTheProductsList()
        {
            var site = new Site().AdminLogin();
            // The search link posts the master's form to the products list, as its PostBackUrl script does.
            site.Html = site.Html.Replace("action=\"Default.aspx\"", "action=\"Catalog/Products/Products.aspx\"");
            site.Post(new Dictionary<string, string> { { "prodnameSearch", "Laptop" }, { "__EVENTTARGET", "ctl00$prodNameSearchLK" } });
            // The search must land on the products list with the searched name on the page.
            Assert.Equal("/Admin/Catalog/Products/Products.aspx", site.Location.AbsolutePath);
            Assert.Contains("Laptop", site.Html);
        }

        [Fact]
        public void AdministratorIsAddedEditedAndDeleted()
        {
            var site = new Site().AdminLogin();
            string user = NewName();
            site.Get("/Admin/Admin/Admin.aspx");
            // A checkbox posts "on" when checked, so the new admin is expected with IsAdmin stored
            // true.
            site.Post(new Dictionary<string, string> { { Field + "Usernametb", user }, { Field + "FullNametb", "Full " + user }, { Field + "IsAdminckb", "on" }, { Field + "AddNewAdminbtn", "Add" } });
            Assert.Equal("True", Site.Scalar("SELECT IsAdmin FROM Admins WHERE AdminUser = @p0", user));

            // Sets a password in the grid's edit row; the fresh session below then proves the
            // stored password works for login.
            UpdateRow(site, "AdminsGV", user, row => new Dictionary<string, string> { { row + "AdminPasswordtb", "pw" + user } });
            Assert.Equal("pw" + user, Site.Scalar("SELECT AdminPassword FROM Admins WHERE AdminUser = @p0", user));
            var newAdmin = new Site();
            newAdmin.Get("/Admin/Login.aspx");
            newAdmin.Post(new Dictionary<string, string> { { "UserNametb", user }, { "Passwordtb", "pw" + user }, { "Loginbtn", "Login" } });
            Assert.Equal("/Admin/Default.aspx", newAdmin.Location.AbsolutePath);

            // The Delete argument is read from the grid as it stands after the update.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", Field + "AdminsGV" }, { "__EVENTARGUMENT", RowArg(site.Html, user, "Delete") } });
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Admins WHERE AdminUser = @p0", user));
        }

        [Fact]
        public void ToolsClearOldNewslettersTempFoldersAndCacheAndRefuseAnUnparsableDate()
        {
            var site = new Site().AdminLogin();
            string title = NewName();
            site.Get("/Admin/Newsletter/AddMessage.aspx");
            // Saves a newsletter with a January 2001 window that the clearing below should match.
            site.Post(new Dictionary<string, string> { { Field + "NewsletterTitletb", title }, { Field + "EmailSubjecttb", title },
                { Field + "SendAftertb", "2001-01-01" }, { Field + "SendBeforetb", "2001-01-31" }, { Field + "UpdateNewsletter", "Save" } });
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Newsletters WHERE NewsletterName = @p0", title));

            site.Get("/Admin/Admin/Tools.aspx");
            // An unparsable start date must give exactly one error and leave the newsletter in
            // place.
            site.Post(new Dictionary<string, string> { { Field + "SendAftertb", "not a date" }, { Field + "ClearOldNewsletter", "Clear old newsletters" } });
            Assert.Equal(new[] { "Unable to parse the start date" }, Messages(site.Html));
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Newsletters WHERE NewsletterName = @p0", title));

            // With 2001-01-02 as the date, the newsletter whose SendAfter is 2001-01-01 is
            // expected to be removed.
            site.Post(new Dictionary<string, string> { { Field + "SendAftertb", "2001-01-02" }, { Field + "ClearOldNewsletter", "Clear old newsletters" } });
            Assert.Equal(new[] { "All matched newsletters where cleared" }, Messages(site.Html));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Newsletters WHERE NewsletterName = @p0", title));

            site.Post(new Dictionary<string, string> { { Field + "ClearTempFolders", "Clear temp folders" } });
            // The file count varies from run to run, so only the form of the last message is
            // checked.
            Assert.Matches("^\\d+ files deleted from the temp folders\\.$", Messages(site.Html).Last());
            site.Post(new Dictionary<string, string> { { Field + "ClearServerCache", "Clear server cache" } });
            // Clearing the cache is only checked by the Tools page still rendering after the post.
            Assert.Equal("Tools", Regex.Match(site.Html, "SectionNamelbl\">([^<]*)").Groups[1].Value);
        }

        [Fact]
        public void ACategoryMovedUpOnReorderKeepsItsNewPlace()
        {
            var site = new Site().AdminLogin();
            var names = new[] { NewName(), NewName() };
            foreach (string name in names)
            {
                site.Get("/Admin/Catalog/Sections/Sections.aspx");
                // Adds two categories in order, so names[1] is listed after names[0] on the
                // reorder page.
                site.Post(new Dictionary<string, string> { { Field + "SectionName", name }, { Field + "SectionURL", name }, { Field + "SectionDesc", "About " + name }, { Field + "Button1", "Add section" } });
            }

            site.Get("/Admin/Tools/Reorder.aspx?What=Categories");
            // Takes the name prefix of the hidden IDhf field in names[1]'s row and appends "Up" to
            // get that row's Up button name.
            string up = Regex.Match(site.Html, "name=\"([^\"]*\\$)IDhf\"[^>]*>" + names[1]).Groups[1].Value + "Up";
            // Clicks Up until names[1] appears before names[0] in the page, capped at 100 posts so
            // the test ends even if the move never happens.
            for (int i = 0; i < 100 && site.Html.IndexOf(names[1]) > site.Html.IndexOf(names[0]); i++)
                site.Post(new Dictionary<string, string> { { up, "Up" } });
            // The hidden IDs in page order give each category's expected position once the order
            // is saved.
            var listed = Regex.Matches(site.Html, "name=\"ItemsReorderLIst\\$[^\"]*\\$IDhf\"[^>]*value=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            site.Post(new Dictionary<string, string> { { "UpdateItemsOrderbtn", "Update order" } });
            foreach (string name in names)
            {
                string id = Site.Scalar("SELECT CategoryID FROM Categories WHERE CategoryName = @p0", name);
                // The stored order must equal the zero-based list position, e.g. an ID fifth in
                // the list must have CategoryOrder "4".
                Assert.Equal(listed.IndexOf(id).ToString(), Site.Scalar("SELECT CategoryOrder FROM Categories WHERE CategoryID = @p0", id));
            }
            string home = new Site().Get("/Default.aspx");
            // On the public home page names[1] must appear at or after the start and before
            // names[0]; InRange bounds are inclusive.
            Assert.InRange(home.IndexOf(names[1]), 0, home.IndexOf(names[0]));
        }

        [Fact]
        public void ContentPageIsAddedEditedAndDeleted()
        {
            var site = new Site().AdminLogin();
            string url = NewName();
            site.Get(Content + "CMS.aspx");
            // Adding a page redirects to its edit page, whose query must carry the new row's
            // PageID.
            site.Post(new Dictionary<string, string> { { Field + "PageNametb", "Title " + url }, { Field + "PageURLrb", url }, { Field + "PageDesctb", "Desc" }, { Field + "AddNewPagebtn", "Add page" } });
            Assert.Equal(Content + "CMSPage.aspx", site.Location.AbsolutePath);
            string id = Site.Scalar("SELECT PageID FROM Pages WHERE PageURL = @p0", url);
            Assert.Equal("?PageID=" + id, site.Location.Query);

            // Changes the URL and body at once; the check below finds the row by both its ID and
            // its new URL.
            site.Post(new Dictionary<string, string> { { Field + "PageURLrb", url + "b" }, { Field + "PageContenttb", "<p>Body</p>" }, { Field + "UpdatePagebtn", "Update" } });
            Assert.Equal(new[] { "Page Updated" }, Messages(site.Html));
            Assert.Equal("<p>Body</p>", Site.Scalar("SELECT Content FROM Pages WHERE PageID = @p0 AND PageURL = @p1", id, url + "b"));
            // The page list must link to the edited page's edit form.
            Assert.Contains("CMSPage.aspx?PageID=" + id, site.Get(Content + "CMS.aspx"));

            site.Get(Content + "CMSPage.aspx?PageID=" + id);
            // Deleting returns to the list and removes the row.
            site.Post(new Dictionary<string, string> { { Field + "Deletebtn", "Delete" } });
            Assert.Equal(Content + "CMS.aspx", site.Location.AbsolutePath);
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Pages WHERE PageID = @p0", id));
        }

        [Fact]
        public void ContentPageRefusesAUrlInUseAndKeepsPermanentPages()
        {
            var site = new Site().AdminLogin();
            site.Get(Content + "CMS.aspx");
            // "contact" already belongs to a page, so the add is refused and still only one page
            // has that URL.
            site.Post(new Dictionary<string, string> { { Field + "PageNametb", "Other" }, { Field + "PageURLrb", "contact" }, { Field + "PageDesctb", "Desc" }, { Field + "AddNewPagebtn", "Add page" } });
            Assert.Equal(new[] { "The PageURL is already in use." }, Messages(site.Html));
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Pages WHERE PageURL = 'contact'"));

            string url = NewName();
            // The add redirects to the new page's edit form, so the next post updates that page.
            site.Post(new Dictionary<string, string> { { Field + "PageNametb", "Title" }, { Field + "PageURLrb", url }, { Field + "PageDesctb", "Desc" }, { Field + "AddNewPagebtn", "Add page" } });
            site.Post(new Dictionary<string, string> { { Field + "PageURLrb", "contact" }, { Field + "UpdatePagebtn", "Update" } });
            // The update is refused and the new page keeps its own URL.
            Assert.Equal(new[] { "The PageURL is already in use by other page." }, Messages(site.Html));
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Pages WHERE PageURL = @p0", url));

            site.Get(Content + "CMSPage.aspx?PageID=" + Site.Scalar("SELECT PageID FROM Pages WHERE PageURL = 'contact'"));
            // The contact page's edit form offers no Delete button.
            Assert.DoesNotContain("Deletebtn", site.Html);
            // A PageID that is not a number sends the admin back to the page list.
            site.Get(Content + "CMSPage.aspx?PageID=x");
            Assert.Equal(Content + "CMS.aspx", site.Location.AbsolutePath);
        }

        [Fact]
        public void TemplateIsSavedOnlyWithAllItsVariables()
        {
            string code = NewName();
            // Seeds a template whose pipe-separated variable list names two placeholders its
            // content must contain.
            Site.Scalar("INSERT INTO Templates (TemplateCode, TemplateName, TemplateContent, TemplateVariables) VALUES (@p0, @p0, 'Hi UserName, see SiteLink', 'UserName|SiteLink')", code);
            var site = new Site().AdminLogin();
            site.Get(Content + "CMS.aspx");
            // Opens the template through its link on the content list, found by its code.
            site.Get(new Uri(site.Location, Regex.Match(site.Html, "href=\"([^\"]*TemplateCode=" + code + ")\"").Groups[1].Value).PathAndQuery);
            Assert.Contains("UserName|SiteLink", site.Html);

            site.Post(new Dictionary<string, string> { { Field + "ContentFCK", "Hello" }, { Field + "UpdatePagebtn", "Update" } });
            // One message for each missing variable, in the listed order, and the stored content
            // stays unchanged.
            Assert.Equal(new[] { "The UserName template variable was not set", "The SiteLink template variable was not set" }, Messages(site.Html));
            Assert.Equal("Hi UserName, see SiteLink", Site.Scalar("SELECT TemplateContent FROM Templates WHERE TemplateCode = @p0", code));

            // Content naming both variables, in any order, is saved.
            site.Post(new Dictionary<string, string> { { Field + "ContentFCK", "SiteLink for UserName" }, { Field + "UpdatePagebtn", "Update" } });
            Assert.Equal(new[] { "Template content was updated" }, Messages(site.Html));
            Assert.Equal("SiteLink for UserName", Site.Scalar("SELECT TemplateContent FROM Templates WHERE TemplateCode = @p0", code));
            Site.Scalar("DELETE FROM Templates WHERE TemplateCode = @p0", code);

            // Once the template row is gone, opening it redirects to the content list.
            site.Get("/Admin/Content/Template.aspx?TemplateCode=" + code);
            Assert.Equal(Content + "CMS.aspx", site.Location.AbsolutePath);
        }

        [Fact]
        public void RequestAndContactAreReadAndAnswered()
        {
            var site = new Site().AdminLogin();
            // Each entry gives table, ID column, list page and detail page; both tables are seeded
            // with the same columns.
            foreach (string[] kind in new[] { new[] { "ProductRequests", "RequestID", "Requests", "Request" }, new[] { "SiteContacts", "ContactID", "Contacts", "Contact" } })
            {
                string subject = NewName();
                // Scalar is also used to run the INSERT; its result is ignored.
                Site.Scalar("INSERT INTO " + kind[0] + " (FullName, Email, Subject, Question, IP) VALUES ('Ann', 'ann@x.test', @p0, 'Is it red?', '10.0.0.1')", subject);
                string id = Site.Scalar("SELECT " + kind[1] + " FROM " + kind[0] + " WHERE Subject = @p0", subject);
                site.Get(Content + kind[2] + ".aspx");
                // The list page must link to the detail page with the subject as link text.
                Assert.Contains(kind[3] + ".aspx?" + kind[1] + "=" + id + "\">" + subject, site.Html);

                site.Get(Content + kind[3] + ".aspx?" + kind[1] + "=" + id);
                // A freshly seeded message opens as unread and shows the sender's IP.
                Assert.Contains("This is an unread message.", site.Html);
                Assert.Contains("IP: 10.0.0.1", site.Html);
                site.Post(new Dictionary<string, string> { { Field + "Subjecttb", "Re: " + subject }, { Field + "Responsetb", "<p>Yes</p>" }, { Field + "SendResponse", "Send response" } });
                Assert.Equal(new[] { "Reply added. It will be send to destination in few minutes." }, Messages(site.Html));
                // CONCAT_WS joins the columns with "|", e.g. "<p>Yes</p>|Re: t3f9a0c12|1|1". The
                // reply text is stored in Request, the message is marked as waiting to be sent,
                // and it is marked as read.
                Assert.Equal("<p>Yes</p>|Re: " + subject + "|1|1", Site.Scalar("SELECT CONCAT_WS('|', Request, ResponseSubject, ResponsePending, IsRead) FROM " + kind[0] + " WHERE " + kind[1] + " = @p0", id));
                site.Get(Content + kind[3] + ".aspx?" + kind[1] + "=" + id);
                // On reopening, the page reports the reply as still waiting to be sent.
                Assert.Contains("The response is waiting to be send by the sistem.", site.Html);
            }
        }

        [Fact]
        public void CommentIsValidatedAndDeleted()
        {
            string text = NewName();
            // Seeds a comment directly, with a unique text so its grid row and database row can be
            // found.
            Site.Scalar("INSERT INTO Comments (ProductID, FullName, Comment, Stars) VALUES (1, 'Bob', @p0, 3)", text);
            var site = new Site().AdminLogin();
            site.Get(Content + "Comments.aspx");
            // On the comments grid, the edit row's ctl03 input is posted as checked, and the
            // comment must then read as validated.
            UpdateRow(site, "OrdersGW", text, row => new Dictionary<string, string> { { row + "ctl03", "on" } });
            Assert.Equal("True", Site.Scalar("SELECT Validated FROM Comments WHERE Comment = @p0", text));

            // Deleting the row removes the comment from the database.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", Field + "OrdersGW" }, { "__EVENTARGUMENT", RowArg(site.Html, text, "Delete") } });
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Comments WHERE Comment = @p0", text));
        }
    }
}
