/*
 * Master page for the user area. On each load it stores the application path and the theme's style
 * folder, and adds two script tags to the page header. Pages add breadcrumb entries through
 * AddToRoot, and errors or messages through AddError and AddMessage. Each of those keeps a count
 * and a combined text, and adds a row to a table that becomes visible with the first entry.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CyvoRio.Controls.Site;

namespace CyvoRio.Users
{
    public partial class Users : System.Web.UI.MasterPage
    {
        protected string _AppPath;
        protected string _StylePath;
        protected int errorCount = 0;
        protected int messageCount = 0;
        protected StringBuilder errorList = new StringBuilder();
        protected StringBuilder messageList = new StringBuilder();
        protected void Page_Load(object sender, EventArgs e)
        {
            _AppPath = Request.ApplicationPath;
            // For example, application path "/shop" and theme "Blue" give
            // "/shop/App_Themes/Blue/"; AppendTrailingSlash adds no second slash when the path is
            // "/".
            _StylePath = System.Web.VirtualPathUtility.AppendTrailingSlash(_AppPath) + "App_Themes/" + Page.Theme + "/";


            AddScipt("~/Images/js/prototype.js");
            AddScipt("~/Images/js/Functions.js");
        }

        public void AddToRoot(string text, string url)
        {
            RootMenu.AddToRoot(text, url);
        }

        public string AppPath
        {
            get
            {
                return _AppPath;
            }
        }
        public string StylePath
        {
            get
            {
                return _StylePath;
            }
        }

        /// <summary>
        /// ResolveUrl turns "~/" into the application path before the tag is added to Page.Header,
        /// which requires a head element with runat="server".
        /// </summary>
        private void AddScipt(string src)
        {
            HtmlGenericControl scr = new HtmlGenericControl("script");
            scr.Attributes.Add("type", "text/javascript");
            scr.Attributes.Add("language", "JavaScript");
            scr.Attributes.Add("src", scr.ResolveUrl(src));
            Page.Header.Controls.Add(scr);
        }

        public int ErrorCount
        {
            get
            {
                return errorCount;
            }
        }
        /// <summary>
        /// Empty text is ignored; otherwise the text is appended with no separator, counted, and
        /// shown as a row with a "." cell and a text cell.
        /// </summary>
        public void AddError(string error)
        {
            if (error.Length > 0)
            {
                errorList.Append(error);
                errorCount++;


                TableRow tr = new TableRow();
                ErrorsTable.Rows.Add(tr);
                TableCell td1 = new TableCell();
                td1.Text = ".";
                tr.Cells.Add(td1);
                TableCell td2 = new TableCell();
                td2.Text = error;
                tr.Cells.Add(td2);
                ErrorsTable.Visible = true;
            }
        }
        /// <summary>
        /// Same as AddError but for InfoTable; the message count has no public getter.
        /// </summary>
        public void AddMessage(string message)
        {
            if (message.Length > 0)
            {
                messageList.Append(message);
                messageCount++;
                TableRow tr = new TableRow();
                InfoTable.Rows.Add(tr);
                TableCell td1 = new TableCell();
                td1.Text = ".";
                tr.Cells.Add(td1);
                TableCell td2 = new TableCell();
                td2.Text = message;
                tr.Cells.Add(td2);
                InfoTable.Visible = true;
            }
        }
    }
}
