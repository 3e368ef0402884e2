/*
 * Renders a row of page links into PagesPlaceHolder. The host sets TotalPages, PageID, URL and
 * optionally MaxPagesShown, then calls SetPages; Page_Load does nothing. Pages within
 * MaxPagesShown of the current page are listed, clipped to 1..TotalPages. "<" and ">" link to the
 * neighbouring pages, and "<<" and ">>" appear when page 1 or the last page fall outside that
 * window. Each link points to /{URL}/{page}.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Controls.Manufacturers
{
    public partial class Pagination : System.Web.UI.UserControl
    {
        protected int _totalPages = 1;
        protected int _pageID = 1;
        protected string _URL;
        protected int _maxPagesShown = 10;
        protected List<string> queryString;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public int TotalPages
        {
            set
            {
                _totalPages = value;
            }
        }
        public int PageID
        {
            set
            {
                _pageID = value;
            }
        }
        public string URL
        {
            set
            {
                _URL = value;
            }
        }
        public int MaxPagesShown
        {
            set
            {
                _maxPagesShown = value;
            }
        }
        /// <summary>
        /// Links are appended on each call, since the placeholder is never cleared.
        /// </summary>
        public void SetPages()
        {
            HyperLink link;

            // first
            if (_pageID - _maxPagesShown > 1)
            {
                link = new HyperLink();
                link.Text = "<<";
                link.NavigateUrl = MakeLink("1");
                PagesPlaceHolder.Controls.Add(link);
            }
            // previous
            if (_pageID > 1)
            {
                link = new HyperLink();
                link.Text = "<";
                link.NavigateUrl = MakeLink(_pageID - 1);
                PagesPlaceHolder.Controls.Add(link);
            }

            // page numbers
            for (int i = _pageID - _maxPagesShown; i <= _pageID + _maxPagesShown; i++)
            {
                if (i > 0 && i <= _totalPages)
                {
                    if (_pageID == i)
                    {
                        // The current page gets no NavigateUrl, so it shows as a styled,
                        // non-clickable "Page 3" label.
                        link = new HyperLink();
                        link.Text = "Page "+i.ToString();
                        link.CssClass = "selected";
                        PagesPlaceHolder.Controls.Add(link);
                    }
                    else
                    {
                        link = new HyperLink();
                        link.Text = i.ToString();
                        link.NavigateUrl = MakeLink(i);
                        PagesPlaceHolder.Controls.Add(link);
                    }
                }
            }

            // next
            if (_pageID < _totalPages)
            {
                link = new HyperLink();
                link.Text = ">";
                link.NavigateUrl = MakeLink(_pageID + 1);
                PagesPlaceHolder.Controls.Add(link);
            }

            // last
            if (_pageID + _maxPagesShown < _totalPages)
            {
                link = new HyperLink();
                link.Text = ">>";
                link.NavigateUrl = MakeLink(_totalPages);
                PagesPlaceHolder.Controls.Add(link);
            }

        }

        /// <summary>
        /// Example: URL "brands" and page 4 give "/brands/4.aspx"; the list only ever holds the
        /// page number.
        /// </summary>
        private string MakeLink(object pageID)
        {
            queryString = new List<string>();

            queryString.Add(pageID.ToString());
            return (String.Format("/{0}/{1}.aspx", _URL, String.Join("/", queryString.ToArray()) ));
        }
    }
}
