/*
 * Acts as one browser session against the locally served site, and as a gateway to its MySQL
 * database. The HttpClient keeps cookies across calls, and every response goes through Keep, which
 * records the final address and the page HTML. Post rebuilds the form from that HTML, so each post
 * acts on the page loaded last. Form and Attr read inputs, selects and text areas with regular
 * expressions, Scalar opens a new connection for each query, and Mails wraps an action with a
 * temporary SMTP listener run by Python.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

namespace CyvoRio.Tests
{
    /// <summary>
    /// A browser session on the served site, and the site's database
    /// </summary>
    public class Site
    {
        /// <summary>
        /// Relative paths passed to Get resolve against this base address.
        /// </summary>
        public const string Url = "http://127.0.0.1:8080";
        private readonly HttpClient client;
        public string Html;
        public Uri Location;

        public Site()
        {
            // The cookie container keeps session, login and cart cookies between requests, as a
            // browser does.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
        }

        /// <summary>Loads a page and keeps it as the current page</summary>
        public string Get(string path)
        {
            return Keep(client.GetAsync(path).Result);
        }

        /// <summary>Posts the current page's form back with the given fields changed (left out where null), as a
        /// browser does, with a file in the named file field when one is given</summary>
        public string Post(Dictionary<string, string> fields, string fileField = null, string fileName = null, byte[] file = null)
        {
            // Given fields override the page's values, and a null value removes the field, so a
            // test can leave out something the page would send.
            var form = Form(Html);
            foreach (var f in fields)
                if (f.Value == null)
                    form.Remove(f.Key);
                else
                    form[f.Key] = f.Value;
            // Posts every field as multipart form data, the encoding a form with a file upload
            // uses.
            var body = new MultipartFormDataContent();
            foreach (var f in form)
                body.Add(new StringContent(f.Value), f.Key);
            if (fileField != null)
                body.Add(new ByteArrayContent(file), fileField, fileName);
            // Uses the first form's action, HTML-decoded so that &amp; becomes &, and resolves it
            // against the current address so relative actions work.
            Match action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"");
            var target = new Uri(Location, WebUtility.HtmlDecode(action.Groups[1].Value));
            return Keep(client.PostAsync(target, body).Result);
        }

        /// <summary>Logs in as the seeded administrator</summary>
        public Site AdminLogin()
        {
            Get("/Admin/Login.aspx");
            Post(new Dictionary<string, string> { { "UserNametb", "admin" }, { "Passwordtb", "admin123" }, { "Loginbtn", "Login" } });
            return this;
        }

        private string Keep(HttpResponseMessage response)
        {
            // RequestMessage.RequestUri is the last request after any redirects, so Location shows
            // where the site sent the browser.
            Location = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            // Html and Location are set before this throws. The message starts with the status
            // name, such as NotFound, and includes up to 3000 characters of the page.
            if (response.StatusCode != HttpStatusCode.OK)
                throw new Exception(response.StatusCode + " " + Location + "\n" + Html.Substring(0, Math.Min(Html.Length, 3000)));
            return Html;
        }

        /// <summary>The values a browser would post from the page's inputs, checked boxes and selected options</summary>
        public static Dictionary<string, string> Form(string html)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                string tag = input.Value, name = Attr(tag, "name"), type = Attr(tag, "type");
                // Skips what a browser would not send: unnamed inputs, buttons, file fields, and
                // unticked check boxes and radios. A ticked box with no value posts "on".
                if (name == null || type == "submit" || type == "image" || type == "file"
                    || ((type == "checkbox" || type == "radio") && !tag.Contains("checked")))
                    continue;
                form[name] = WebUtility.HtmlDecode(Attr(tag, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(html, "<select[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Takes the selected option, or else the first one, as a browser does. A select
                // with no options sends nothing.
                Match option = Regex.Match(select.Groups[1].Value, "<option[^>]*selected[^>]*>");
                if (!option.Success)
                    option = Regex.Match(select.Groups[1].Value, "<option[^>]*>");
                if (option.Success)
                    form[Attr(select.Value, "name")] = WebUtility.HtmlDecode(Attr(option.Value, "value") ?? "");
            }
            foreach (Match area in Regex.Matches(html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[Attr(area.Value, "name")] = WebUtility.HtmlDecode(Regex.Replace(area.Groups[1].Value, "^\r?\n", ""));
            return form;
        }

        private static string Attr(string tag, string name)
        {
            // Only matches an attribute that has whitespace before it and a double-quoted value;
            // anything else gives null.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>Runs the action while a local SMTP server listens on 127.0.0.1:2525 and returns the messages it received</summary>
        public static string[] Mails(Action action)
        {
            var smtp = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:2525") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            var output = smtp.StandardOutput.ReadToEndAsync();
            try
            {
                // Waits up to 50 × 100 ms for the listener to accept a connection before running
                // the action.
                for (int i = 0; i < 50; i++) try { new TcpClient("127.0.0.1", 2525).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
                action();
            }
            finally
            {
                // Killing the process closes its output, which lets the pending read finish.
                smtp.Kill();
            }
            // Splits the captured output at each message marker and drops empty pieces.
            return output.Result.Split(new[] { "MESSAGE FOLLOWS" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The first value of a query on the site's database</summary>
        public static string Scalar(string sql, params object[] values)
        {
            using (var conn = new MySqlConnection("Server=127.0.0.1;Database=CyvoRio;User ID=cyvorio;Password=cyvorio"))
            {
                conn.Open();
                var comm = new MySqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                    comm.Parameters.AddWithValue("@p" + i, values[i]);
                object value = comm.ExecuteScalar();
                // No row gives null. A SQL NULL comes back as DBNull, whose text is empty.
                return value == null ? null : value.ToString();
            }
        }
    }
}
