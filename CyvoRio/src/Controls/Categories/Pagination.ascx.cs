/*
 * User control that builds the page links for a category listing. The host sets URL, TotalPages,
 * PageID and, if wanted, MaxPagesShown, then calls SetPages. SetPages adds first, previous,
 * numbered, next and last links to the placeholder. MakeLink forms each address from the base URL,
 * the page number and any Sort query value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASPMassFrontend;
using System.Collections.Generic;

namespace CyvoRio.Controls.Categories
{
    public partial class Pagination : System.Web.UI.UserControl
    {
        protected string _URL;
        /// <summary>
        /// The defaults are a single page, current page 1, and up to ten page numbers on each side
        /// of the current page.
        /// </summary>
        protected int _totalPages = 1;
        protected int _pageID = 1;
        protected int _maxPagesShown = 10;

        protected List<string> queryString;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public int TotalPages
        {
            set { _totalPages = value; }
        }

        public int PageID
        {
            set { _pageID = value; }
        }

        public string URL
        {
            set { _URL = value; }
        }

        public int MaxPagesShown
        {
            set { _maxPagesShown = value; }
        }

        public void SetPages()
        {
            // "<<" appears only when the first number in the window is above 1. For example, page
            // 15 with 10 shown starts the window at 5, so a link to page 1 is added; page 11
            // starts at 1 and gets none.
            if (_pageID - _maxPagesShown > 1)
            {
                HyperLink pageUC = new HyperLink();
                pageUC.Text = "<<";
                pageUC.NavigateUrl = MakeLink("1");
                PagesPlaceHolder.Controls.Add(pageUC);
            }

            if (_pageID > 1)
            {
                HyperLink pageUC = new HyperLink();
                pageUC.Text = "<";
                pageUC.NavigateUrl = MakeLink(_pageID - 1);
                PagesPlaceHolder.Controls.Add(pageUC);
            }

            // The window spans MaxPagesShown numbers on each side of the current page, cut to the
            // range 1 to TotalPages. For example, page 5 with max 3 and 6 total pages shows 2
            // through 6.
            for (int i = _pageID - _maxPagesShown; i <= _pageID + _maxPagesShown; i++)
            {
                if (i > 0 && i <= _totalPages)
                {
                    // The current page shows "Page n" with the selected class and no NavigateUrl,
                    // so it renders as text, not a link.
                    if (_pageID == i)
                    {
                        HyperLink pageUC = new HyperLink();
                        pageUC.Text = "Page " + i.ToString();
                        pageUC.CssClass = "selected";
                        PagesPlaceHolder.Controls.Add(pageUC);
                    }
                    else
                    {
                        HyperLink pageUC = new HyperLink();
                        pageUC.Text = i.ToString();
                        pageUC.NavigateUrl = MakeLink(i);
                        PagesPlaceHolder.Controls.Add(pageUC);
                    }
                }
            }

            if (_pageID < _totalPages)
            {
                HyperLink pageUC = new HyperLink();
                pageUC.Text = ">";
                pageUC.NavigateUrl = MakeLink(_pageID + 1);
                PagesPlaceHolder.Controls.Add(pageUC);
            }

            // ">>" appears only when some pages lie beyond the last number in the window.
            if (_pageID + _maxPagesShown < _totalPages)
            {
                HyperLink pageUC = new HyperLink();
                pageUC.Text = ">>";
                pageUC.NavigateUrl = MakeLink(_totalPages);
                PagesPlaceHolder.Controls.Add(pageUC);
            }
        }

        private string MakeLink(object pageID)
        {
            // makes link
            string _link;
            string tmpPageId = pageID.ToString();

            // A fresh list on each call stops parts from earlier links piling up in the shared
            // field.
            queryString = new List<string>();
            queryString.Add(pageID.ToString());

            if (!String.IsNullOrEmpty(Request.QueryString["Sort"]))
                queryString.Add(Request.QueryString["Sort"]);

            // For example, URL "shoes", page 3 and Sort "price" give "/shoes/3/price.aspx";
            // without a Sort value it is "/shoes/3.aspx".
            _link = String.Format("/{0}/{1}.aspx", _URL, String.Join("/", queryString.ToArray()));

            return _link;
        }
    }
}
