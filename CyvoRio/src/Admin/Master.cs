/*
 * Master page for the admin pages. On each load it turns off client caching, aligns the error and
 * message tables and adds two script tags to the head. Content pages call CheckLogedIn and
 * SetSectionName from their own Page_Load. They may also call AddError or AddMessage, which append
 * rows to tables that become visible with their first row. Counts and text gathered here last one
 * request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;

namespace CyvoRio.Admin
{
    public partial class Master : System.Web.UI.MasterPage
    {
        #region [ Private Properties ]
        protected string _AppPath;
        protected int errorCount = 0;
        protected int messageCount = 0;
        /// <summary>
        /// Errors are appended with no separator; only their count is exposed, through ErrorCount.
        /// </summary>
        protected StringBuilder errorList = new StringBuilder();
        protected StringBuilder messageList = new StringBuilder();
        #endregion

        #region [ Event Handlers ]
        /// <summary>
        /// ASP.NET raises Load on the content page before its master, so this runs after the
        /// content page's Page_Load and its calls.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           Response.CacheControl = "no-cache";
           ErrorsTable.Attributes["Align"] = "left";
           InfoTable.Attributes["Align"] = "left";
           _AppPath = Request.ApplicationPath;
           AddScipt("~/Images/js/prototype.js");
           AddScipt("~/Images/js/Admin.js");

        }
        #endregion

        #region [ Exposed Properties ]
        public int ErrorCount
        {
            get { return errorCount; }
        }
        
        public string AppPath
        {
            get { return _AppPath; }
        }
        #endregion

        #region [ Exposed Methods ]
        /// <summary>
        /// Empty text is ignored, and null throws on Length. Each error becomes a row of two cells,
        /// a "." marker and then the text, and showing the table makes the first error visible.
        /// </summary>
        public void AddError(string error)
        {
            if (error.Length > 0)
            {
                errorList.Append(error);
                errorCount++;

                TableRow tRow = new TableRow();

                ErrorsTable.Rows.Add(tRow);

                TableCell tCell = new TableCell();
                tCell.Text = ".";
                tRow.Cells.Add(tCell);

                tCell = new TableCell();
                tCell.Text = error;
                tRow.Cells.Add(tCell);

                ErrorsTable.Visible = true;
            }
        }

        /// <summary>
        /// Works like AddError but for the info table; messageCount has no public getter.
        /// </summary>
        public void AddMessage(string message)
        {
            if (message.Length > 0)
            {
                messageList.Append(message);
                messageCount++;

                TableRow tRow = new TableRow();

                InfoTable.Rows.Add(tRow);

                TableCell tCell = new TableCell();
                tCell.Text = ".";
                tRow.Cells.Add(tCell);

                tCell = new TableCell();
                tCell.Text = message;
                tRow.Cells.Add(tCell);


                InfoTable.Visible = true;

            }
        }   

        /// <summary>
        /// Sends one name to the title, the section label and both menu controls so they match.
        /// </summary>
        public void SetSectionName(string name)
        {
            TitleTag.Text = name;
            SectionNamelbl.Text = name;
            LeftMenuuc.SetSectionName(name);
            RootMenuUC.SetSectionName(name);
        }

        public void SetSubSectionName(string name)
        {
            SubSectionName.Text = name;
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// The URL is resolved relative to the current page. The head needs runat=server because
        /// Page.Header is used.
        /// </summary>
        private void AddScipt(string src)
        {
            HtmlGenericControl htmlScript = new HtmlGenericControl("script");
            htmlScript.Attributes.Add("type", "text/javascript");
            htmlScript.Attributes.Add("language", "JavaScript");
            htmlScript.Attributes.Add("src", Page.ResolveClientUrl(src));
            Page.Header.Controls.Add(htmlScript);

        }
      
        #region Check if user is logedin
        /// <summary>
        /// Only the exact string "Yes" in Session["AdminLogedIn"] passes. A missing value or any
        /// other string redirects to the login page, and by default the redirect ends the response
        /// so the caller's code never runs.
        /// </summary>
        public void CheckLogedIn()
        {
            if (Session["AdminLogedIn"] == null || Session["AdminLogedIn"].ToString() != "Yes")
                Response.Redirect("~/Admin/Login.aspx");
        }
        #endregion
        
        #endregion
    }
}
