using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;

namespace CyvoRio.Controls.Site
{
    public partial class RootMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Each control instance starts with an empty table; AddToRoot calls must come before
        /// Page_Load runs SetRoot.
        /// </summary>
        DataTable _rootsTable = Root.MakeRootsTable();

        /// <summary>
        /// The page load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            SetRoot();
        }

        /// <summary>
        /// Adds data to the roots
        /// </summary>
        /// <param name="text"></param>
        /// <param name="url"></param>
        public void AddToRoot(string text, string url)
        {
            // The values must match the table's column order, Name then URL.
            _rootsTable.Rows.Add(new object[] { text, url });
        }

        /// <summary>
        /// Sets the root static type
        /// </summary>
        public void SetRoot()
        {
            // "Home" is added only when at least one crumb exists; with none the bar is hidden.
            if (_rootsTable.Rows.Count > 0)
            {
                // then the site reference
                RootMenuTable.Visible = true;
                RootMenuTable.Height = "25";
                RootMenuPlaceHolder.Controls.Add(GetRootHyperLink("Home", "/"));
                foreach (DataRow dataRow in _rootsTable.Rows)
                {
                    // The separator goes before each crumb, so the trail reads "Home » A » B" with
                    // no trailing separator.
                    RootMenuPlaceHolder.Controls.Add(GetRootSeparator());
                    RootMenuPlaceHolder.Controls.Add(GetRootHyperLink(dataRow["Name"].ToString(), dataRow["URL"].ToString()));
                }
            }
            else
            {
                RootMenuTable.Visible = false;
            }
        }

        /// <summary>
        /// Returns a root line hyperlink
        /// </summary>
        /// <param name="text"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public WebControl GetRootHyperLink(string text, string url)
        {
            // An empty url makes a plain label, which is how the current page is shown without a
            // link.
            if (url.Length > 0)
            {
                HyperLink hl = new HyperLink();
                hl.NavigateUrl = url;
                hl.Text = text;
                hl.CssClass = "Link";

                return hl;
            }
            else
            {
                Label l = new Label();
                l.Text = text;
                l.CssClass = "Span";

                return l;
            }
        }

        /// <summary>
        /// Return the root line separator
        /// </summary>
        /// <returns></returns>
        public LiteralControl GetRootSeparator()
        {
            LiteralControl literal = new LiteralControl();
            literal.Text = " &raquo; ";

            return literal;
        }
    }
}
