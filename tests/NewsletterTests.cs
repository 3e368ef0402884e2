/*
 * Tests that drive the admin newsletter pages, the public unsubscribe, view, product and contact
 * pages, and the NewsletterSender program through a Site client, then check the results in the
 * database and in the mails that arrive. Site.Post takes no address, so each helper first gets the
 * page whose form it fills, then posts that form's fields. Link pulls the postback target of a
 * grid link out of the HTML, Send runs the sender while mails are captured, and Body decodes one
 * captured mail. Every name and address carries the field u, so that rows left by other tests or
 * earlier runs don't match the queries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace CyvoRio.Tests
{
    /// <summary>
    /// Newsletter groups, subscribers, newsletters, their public pages and the NewsletterSender program
    /// </summary>
    [Collection("Smtp")]
    public class NewsletterTests
    {
        /// <summary>
        /// Path prefix of the admin newsletter pages.
        /// </summary>
        private const string Pages = "/Admin/Newsletter/";
        /// <summary>
        /// Prefix of the posted names of fields inside AdminPlaceHolder; the parts of ASP.NET form
        /// field names are joined with $.
        /// </summary>
        private const string Field = "ctl00$AdminPlaceHolder$";
        /// <summary>
        /// The first 8 hex digits of a new GUID ("N" has no hyphens). xUnit makes a new instance
        /// for each test, so each test gets its own value.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>The fields that post back the link named text in the grid row that shows rowText</summary>
        private static Dictionary<string, string> Link(string html, string rowText, string text)
        {
            // Finds rowText, then lazily any characters up to a __doPostBack call whose link text
            // is text, with the tempered dot (?!</tr>) keeping the match inside that row. The HTML
            // encodes the call's quotes as &#39;. For example "gX …
            // __doPostBack(&#39;T&#39;,&#39;Delete$0&#39;)\">Delete<" yields T and Delete$0.
            // Singleline lets the dot cross line breaks.
            Match m = Regex.Match(html, Regex.Escape(rowText) + "<(?:(?!</tr>).)*?__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + text + "<", RegexOptions.Singleline);
            Assert.True(m.Success, text + " link of " + rowText);
            // Posting these two fields makes the page raise the grid's command, as if the link had
            // been clicked.
            return new Dictionary<string, string> { { "__EVENTTARGET", m.Groups[1].Value }, { "__EVENTARGUMENT", m.Groups[2].Value } };
        }

        private static string AddGroup(Site site, string name)
        {
            site.Get(Pages + "Groups.aspx");
            site.Post(new Dictionary<string, string> { { Field + "NewsLetterGroupNametb", name }, { Field + "NewsLetterGroupDesctb", "d" }, { Field + "NewsLetterButton", "Add" } });
            // The page doesn't show the new ID, so it is read back by name; its second argument
            // fills @p0.
            return Site.Scalar("SELECT GroupID FROM NewsletterGroups WHERE NewsLetterGroupName = @p0", name);
        }

        private static void AddSubscriber(Site site, string email, string group)
        {
            site.Get(Pages + "Subscribers.aspx");
            // GroupDD is posted with the group's ID, which is what AddGroup returns.
            site.Post(new Dictionary<string, string> { { Field + "Emailtb", email }, { Field + "FullNametb", "N " + email }, { Field + "GroupDD", group },
                { Field + "Commentstb", "c" }, { Field + "NewSubscriberButton", "Add" } });
        }

        /// <summary>Composes a newsletter for the group in AddMessage and returns its ID, shown by the edit page it opens</summary>
        private static string Compose(Site site, string subject, string group, DateTime after, DateTime before)
        {
            site.Get(Pages + "AddMessage.aspx");
            site.Post(new Dictionary<string, string> { { Field + "NewsletterTitletb", subject }, { Field + "EmailSubjecttb", subject }, { Field + "GroupList", group },
                { Field + "SendAftertb", after.ToString("yyyy-MM-dd HH:mm:ss") }, { Field + "SendBeforetb", before.ToString("yyyy-MM-dd HH:mm:ss") },
                { Field + "EmailContenttb", "<p>Text of " + subject + "</p>" }, { Field + "UpdateNewsletter", "Save" } });
            // Saving redirects to the newsletter's edit page, which sets site.Location.
            Assert.EndsWith("/Newsletter.aspx", site.Location.AbsolutePath);
            // For a query such as "?NewsletterID=42", splitting on '=' leaves "42" at index 1.
            // This holds only while the query has a single parameter.
            return site.Location.Query.Split('=')[1];
        }

        private static void Submit(Site site, string subject, string link = "Submit")
        {
            // Submits the newsletter by posting its link (Submit or Resubmit) from the grid row
            // that shows its subject.
            site.Get(Pages + "Newsletters.aspx");
            site.Post(Link(site.Html, subject, link));
            Assert.Contains("Newsletter has been processed", site.Html);
        }

        /// <summary>Runs NewsletterSender and returns its exit code</summary>
        private static int Run()
        {
            // From the test's bin output, four folders up reaches the folder that holds the
            // NewsletterSender project and its Debug net48 build.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../NewsletterSender/bin/Debug/net48/NewsletterSender.exe");
            var sender = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read to its end before WaitForExit, so a full pipe can't block the
            // child while the test waits for it.
            sender.StandardError.ReadToEnd();
            sender.WaitForExit();
            return sender.ExitCode;
        }

        /// <summary>Runs NewsletterSender against a local SMTP server and returns the messages that arrived</summary>
        private static string[] Send()
        {
            // The exit code is checked inside the action that Site.Mails runs, so a failed run
            // fails the test.
            return Site.Mails(() => Assert.Equal(0, Run()));
        }

        /// <summary>The body of a mail as the SMTP server printed it, decoded by the transfer encoding and charset that the mail declares</summary>
        private static string Body(string mail)
        {
            // Keeps only the lines of the form b'…' or b"…", turns their escapes such as \r or
            // \xNN back into characters, and joins them with CRLF to rebuild the raw message.
            string raw = string.Join("\r\n", Regex.Matches(mail, "^b['\"](.*)['\"]$", RegexOptions.Multiline).Cast<Match>().Select(m => Regex.Unescape(m.Groups[1].Value)));
            // The headers end at the first blank line, and the body starts 4 characters after it.
            int end = raw.IndexOf("\r\n\r\n");
            string headers = raw.Substring(0, end), body = raw.Substring(end + 4);
            // A base64 body is decoded. Otherwise each character is already one byte value, as
            // Regex.Unescape made \xNN into the character NN, so it is cast straight to a byte.
            byte[] bytes = Regex.IsMatch(headers, "Content-Transfer-Encoding: base64", RegexOptions.IgnoreCase) ? Convert.FromBase64String(body) : body.Select(c => (byte)c).ToArray();
            // The charset name is taken with or without quotes, e.g. charset="utf-8" gives
            // "utf-8", and the bytes are read in that encoding.
            return System.Text.Encoding.GetEncoding(Regex.Match(headers, "charset=\"?([\\w-]+)").Groups[1].Value).GetString(bytes);
        }

        [Fact]
        public void GroupIsAddedAndAnEmptyNameIsRefused()
        {
            var site = new Site().AdminLogin();
            Assert.NotNull(AddGroup(site, "g" + u));
            Assert.Contains("The group was successfuly added", site.Html);
            Assert.Contains("g" + u, site.Html);

            // The site is still on Groups.aspx after AddGroup, so the same form is posted again
            // with an empty name.
            site.Post(new Dictionary<string, string> { { Field + "NewsLetterGroupNametb", "" }, { Field + "NewsLetterGroupDesctb", "d" }, { Field + "NewsLetterButton", "Add" } });
            Assert.Contains("There was an error adding the new group", site.Html);
        }

        [Fact]
        public void GroupInUseIsNotDeletedAndAFreeOneIs()
        {
            var site = new Site().AdminLogin();
            // The subscriber ties the "used" group to a row in Subscribers, which should stop its
            // deletion.
            AddSubscriber(site, u + "@x.test", AddGroup(site, "used" + u));
            string free = AddGroup(site, "free" + u);

            site.Get(Pages + "Groups.aspx");
            site.Post(Link(site.Html, "used" + u, "Delete"));
            Assert.Contains("Unable to delete the group. The group might be in use.", site.Html);
            site.Post(Link(site.Html, "free" + u, "Delete"));
            Assert.Contains("The group was successfuly deleted", site.Html);
            // The messages are backed by the database: the free group is gone and the used one is
            // still there.
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM NewsletterGroups WHERE GroupID = @p0", free));
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM NewsletterGroups WHERE NewsLetterGroupName = @p0", "used" + u));
        }

        [Fact]
        public void SubscriberIsAddedOnceAndMovedToAnotherGroup()
        {
            var site = new Site().AdminLogin();
            string first = AddGroup(site, "a" + u), second = AddGroup(site, "b" + u), email = u + "@x.test";
            AddSubscriber(site, email, first);
            Assert.Contains("The subscriber was successfuly added.", site.Html);
            AddSubscriber(site, email, second);
            // The same address is refused even for a different group.
            Assert.Contains("Unable to add the new subscriber. The email might already exists.", site.Html);

            site.Post(Link(site.Html, email, "Edit"));
            // The grid names the row's drop-down only in edit mode, so its posted name is read
            // from the HTML.
            string list = Regex.Match(site.Html, "name=\"([^\"]*SelectGroupDD)\"").Groups[1].Value;
            var update = Link(site.Html, email, "Update");
            // The Update link's fields are posted with the drop-down set to the second group.
            update[list] = second;
            site.Post(update);
            Assert.Equal(second, Site.Scalar("SELECT GroupID FROM Subscribers WHERE Email = @p0", email));
        }

        [Fact]
        public void ComposedNewsletterIsEditedWithExtraRecipients()
        {
            var site = new Site().AdminLogin();
            string group = AddGroup(site, "g" + u);
            string id = Compose(site, "n" + u, group, DateTime.Now, DateTime.Now.AddDays(1));
            Assert.Equal(group, Site.Scalar("SELECT `Groups` FROM Newsletters WHERE NewsletterID = @p0", id));
            Assert.Contains("Text of n" + u, site.Html);

            // The site is on the edit page that Compose opened, so only the new title and Save are
            // posted.
            site.Post(new Dictionary<string, string> { { Field + "NewsletterTitletb", "t" + u }, { Field + "UpdateNewsletter", "Save" } });
            Assert.Equal("t" + u, Site.Scalar("SELECT NewsletterName FROM Newsletters WHERE NewsletterID = @p0", id));

            site.Post(new Dictionary<string, string> { { Field + "AddEmailtb", u + "@x.test" }, { Field + "AddFullNametb", "Extra" }, { Field + "AddNewEmailbtn", "Add" } });
            Assert.Contains(u + "@x.test", site.Html);
            site.Post(Link(site.Html, u + "@x.test", "Delete"));
            // The check looks for the address in a table cell, which is how a listed recipient
            // shows.
            Assert.DoesNotContain("<td>" + u + "@x.test</td>", site.Html);
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM NewsletterAditionalEmails WHERE NewsletterID = @p0", id));
        }

        [Fact]
        public void SubmitQueuesTheGroupAndExtraRecipientsOnceAndTheLogListsThem()
        {
            var site = new Site().AdminLogin();
            string group = AddGroup(site, "g" + u);
            AddSubscriber(site, "a" + u + "@x.test", group);
            // A subscriber in another group, who must not be queued.
            AddSubscriber(site, "b" + u + "@x.test", AddGroup(site, "other" + u));
            string id = Compose(site, "n" + u, group, DateTime.Now, DateTime.Now.AddDays(1));
            site.Post(new Dictionary<string, string> { { Field + "AddEmailtb", "c" + u + "@x.test" }, { Field + "AddFullNametb", "Extra" }, { Field + "AddNewEmailbtn", "Add" } });

            Submit(site, "n" + u);
            // Resubmitting must not queue anyone twice: the count stays 2, for a and for the extra
            // recipient c.
            Submit(site, "n" + u, "Resubmit");
            Assert.Equal("2", Site.Scalar("SELECT COUNT(*) FROM NewsletterQueue WHERE NewsletterID = @p0", id));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM NewsletterQueue WHERE Email = @p0", "b" + u + "@x.test"));

            // The log page lists the queued recipients of the newsletter whose ID it is given.
            site.Get(Pages + "Log.aspx?NewsletterID=" + id);
            Assert.Contains("a" + u + "@x.test", site.Html);
            Assert.Contains("c" + u + "@x.test", site.Html);
        }

        [Fact]
        public void SenderMailsEachNewsletterInItsDatesOnceToEveryRecipient()
        {
            var site = new Site().AdminLogin();
            string group = AddGroup(site, "g" + u);
            AddSubscriber(site, "a" + u + "@x.test", group);
            AddSubscriber(site, "b" + u + "@x.test", group);
            // Three send windows: one open now, one that starts tomorrow and one that ended
            // yesterday; only the first may be mailed.
            string id = Compose(site, "now" + u, group, DateTime.Now.AddMinutes(-1), DateTime.Now.AddDays(1));
            Compose(site, "later" + u, group, DateTime.Now.AddDays(1), DateTime.Now.AddDays(2));
            Compose(site, "past" + u, group, DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1));
            foreach (string subject in new[] { "now", "later", "past" })
                Submit(site, subject + u);
            // With no SMTP server the run fails, and the recipients wait for the next run.
            Assert.NotEqual(0, Run());

            // Mails are picked by their Subject line, which ends in a quote as the server prints
            // it.
            string[] mails = Send().Where(m => m.Contains("Subject: now" + u + "'")).ToArray();
            Assert.Equal(2, mails.Length);
            Assert.Contains(mails, m => m.Contains("a" + u + "@x.test"));
            Assert.Contains(mails, m => m.Contains("b" + u + "@x.test"));
            // Neither the future nor the past newsletter may be marked sent.
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM NewsletterQueue q JOIN Newsletters n ON n.NewsletterID = q.NewsletterID WHERE n.NewsletterName IN (@p0, @p1) AND q.IsSent = 1", "later" + u, "past" + u));

            string guid = Site.Scalar("SELECT NewslettedGUID FROM Newsletters WHERE NewsletterID = @p0", id);
            string body = Body(mails[0]);
            Assert.Contains("<p>Text of now" + u + "</p>", body);
            Assert.Contains("href=\"http://127.0.0.1:8080/Tools/RemoveNewsletter.aspx\"", body);
            // The view link carries the newsletter's GUID, read from the database above; a new
            // Site without a login opens it.
            string view = Regex.Match(body, "href=\"([^\"]*ViewNewsletter.aspx\\?NewsletterID=" + guid + ")\"").Groups[1].Value;
            string page = new Site().Get(view);
            Assert.Contains("now" + u + "</span>", page);
            Assert.Contains("<p>Text of now" + u + "</p>", page);

            // A second run mails nothing for this newsletter, so each recipient gets it once.
            Assert.DoesNotContain(Send(), m => m.Contains("Subject: now" + u + "'"));
        }

        [Fact]
        public void UnsubscribeTakesOnlyThatAddressOffAndAnUnknownViewLinkGoesHome()
        {
            var site = new Site().AdminLogin();
            string group = AddGroup(site, "g" + u);
            AddSubscriber(site, "a" + u + "@x.test", group);
            AddSubscriber(site, "b" + u + "@x.test", group);

            var visitor = new Site();
            visitor.Get("/Tools/RemoveNewsletter.aspx");
            visitor.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$Emailtb", "a" + u + "@x.test" }, { "ctl00$ContentPlaceHolder1$Removebtn", "Unsubscribe" } });
            Assert.Contains("was removed from the newsletter list", visitor.Html);
            // Only the address that was given is removed; the other subscriber in the same group
            // stays.
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM Subscribers WHERE Email = @p0", "a" + u + "@x.test"));
            Assert.Equal("1", Site.Scalar("SELECT COUNT(*) FROM Subscribers WHERE Email = @p0", "b" + u + "@x.test"));

            // u is not the GUID of any newsletter, so the view page redirects to the home page.
            visitor.Get("/Tools/ViewNewsletter.aspx?NewsletterID=" + u);
            Assert.EndsWith("/Default.aspx", visitor.Location.AbsolutePath);
        }

        [Fact]
        public void SenderMailsTheRepliesAndTheRecommendationOnce()
        {
            const string C = "ctl00$ContentPlaceHolder1$";
            // The section, URL and product are made straight through stored procedures, and their
            // returned IDs are used as strings.
            string category = Site.Scalar("CALL AddNewSection(@p0, @p0, '')", "s" + u);
            Site.Scalar("CALL AddNewUrl(@p0, 1)", "p" + u);
            string product = Site.Scalar("CALL AddNewProduct(@p0, @p0, '', '0', 9, 1, 0, 0, '', '', 0, 0, 0, 0, NOW(), 1, 0, 0, 0, NOW(), NOW())", "p" + u);
            Site.Scalar("CALL UpdateUrlID(@p0, @p1); CALL AddProductToCategory(@p1, @p2)", "p" + u, product, category);
            var visitor = new Site();
            visitor.Get("/Products/Product.aspx?ProductID=" + product + "&CategoryID=" + category);
            // From the product page the visitor sends a recommendation to f…, then a question from
            // q…; the contact form then sends a message from c….
            visitor.Post(new Dictionary<string, string> { { C + "RecomandYourName", "Ann" }, { C + "RecomandDestinationEmail", "f" + u + "@x.test" }, { C + "RecomandSubmit", "Send" } });
            visitor.Post(new Dictionary<string, string> { { C + "AskMoreYourNametb", "Ann" }, { C + "AskMoreYourEmailtb", "q" + u + "@x.test" }, { C + "AskMoreQuestiontb", "Is it red?" }, { C + "AskMoreSubmit", "Send" } });
            visitor.Get("/Cms/Contact.aspx");
            visitor.Post(new Dictionary<string, string> { { C + "YourEmailtb", "c" + u + "@x.test" }, { C + "FullNametb", "Ann" }, { C + "Subjecttb", "Hours" }, { C + "Messagetb", "When?" }, { C + "Submitbtn", "Send" } });
            var site = new Site().AdminLogin();
            // For each kind: the admin page and ID column prefix, the table, and the letter that
            // starts the visitor's address.
            foreach (string[] kind in new[] { new[] { "Request", "ProductRequests", "q" }, new[] { "Contact", "SiteContacts", "c" } })
            {
                string id = Site.Scalar("SELECT " + kind[0] + "ID FROM " + kind[1] + " WHERE Email = @p0", kind[2] + u + "@x.test");
                site.Get("/Admin/Catalog/Content/" + kind[0] + ".aspx?" + kind[0] + "ID=" + id);
                site.Post(new Dictionary<string, string> { { Field + "Subjecttb", "Re" + kind[0] + u }, { Field + "Responsetb", "<p>Answer" + u + "</p>" }, { Field + "SendResponse", "Send response" } });
            }

            string[] mails = Send();
            foreach (string[] kind in new[] { new[] { "Request", "q" }, new[] { "Contact", "c" } })
                Assert.Single(mails, m => m.Contains("Subject: Re" + kind[0] + u + "'") && m.Contains("<" + kind[1] + u + "@x.test>") && Body(m) == "<p>Answer" + u + "</p>");
            string recommendation = Assert.Single(mails, m => m.Contains("f" + u + "@x.test"));
            // The recommendation links to the product's own URL, p plus u plus .aspx.
            Assert.Contains("Ann recommends you <a href=\"http://127.0.0.1:8080/p" + u + ".aspx\">p" + u + "</a>", Body(recommendation));
            // Once a reply is sent, the request page says so.
            Assert.Contains("You have already responded to this message.", site.Get("/Admin/Catalog/Content/Request.aspx?RequestID=" + Site.Scalar("SELECT RequestID FROM ProductRequests WHERE Email = @p0", "q" + u + "@x.test")));
            // A second run mails nothing to this test's addresses.
            Assert.DoesNotContain(Send(), m => m.Contains(u + "@x.test"));
        }

        [Fact]
        public void AnAccentedReplyAfterAPlainOneArrivesIntact()
        {
            var visitor = new Site();
            var site = new Site().AdminLogin();
            // The plain reply is sent first and the accented one second, and both must decode
            // intact.
            foreach (string[] reply in new[] { new[] { "a", "Plain" + u }, new[] { "b", "Grüße, Åse – shop team " + u } })
            {
                string email = reply[0] + u + "@x.test";
                visitor.Get("/Cms/Contact.aspx");
                visitor.Post(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$YourEmailtb", email }, { "ctl00$ContentPlaceHolder1$FullNametb", "Ann" },
                    { "ctl00$ContentPlaceHolder1$Subjecttb", "Hours" }, { "ctl00$ContentPlaceHolder1$Messagetb", "When?" }, { "ctl00$ContentPlaceHolder1$Submitbtn", "Send" } });
                site.Get("/Admin/Catalog/Content/Contact.aspx?ContactID=" + Site.Scalar("SELECT ContactID FROM SiteContacts WHERE Email = @p0", email));
                site.Post(new Dictionary<string, string> { { Field + "Subjecttb", "Re" + u }, { Field + "Responsetb", reply[1] }, { Field + "SendResponse", "Send response" } });
            }

            string[] mails = Send();
            // Each mail is told apart by its recipient address in angle brackets; Body decodes it
            // by the charset the mail declares.
            Assert.Equal("Plain" + u, Body(Assert.Single(mails, m => m.Contains("<a" + u + "@x.test>"))));
            Assert.Equal("Grüße, Åse – shop team " + u, Body(Assert.Single(mails, m => m.Contains("<b" + u + "@x.test>"))));
        }
    }
}
