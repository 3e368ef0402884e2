/*
 * Renders page links into PagesPlaceHolder. Callers set TotalPages and PageID, optionally URL and
 * MaxPagesShown, and then call SetPages. SetPages adds first and previous links, a window of
 * numbered links around the current page, and next and last links, each pointing to URL with a
 * PageID query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace CyvoRio.Controls.TopProducts
{
    public partial class Pagination : System.Web.UI.UserControl
    {
        /// <summary>
        /// Defaults are one page, current page 1, and up to 10 pages shown on each side of the
        /// current page.
        /// </summary>
        protected int _totalPages = 1;
        protected int _pageID = 1;
        protected int _maxPagesShown = 10;
        protected string _URL;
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


        /// <summary>
        /// Example with PageID 5, MaxPagesShown 10 and TotalPages 30: "&lt;&lt;" is skipped because
        /// 5-10 is not above 1, "&lt;" points to 4, pages 1 to 15 are listed with 5 shown as "Page
        /// 5" without a link, "&gt;" points to 6, and "&gt;&gt;" points to 30 because 15 is below
        /// 30.
        /// </summary>
        public void SetPages()
        {
            HyperLink hpl;
            if (_pageID - _maxPagesShown > 1)
            {
                hpl = new HyperLink();
                hpl.Text = "<<";
                hpl.NavigateUrl = MakeLink("1");
                PagesPlaceHolder.Controls.Add(hpl);
            }
            if (_pageID > 1)
            {
                hpl = new HyperLink();
                hpl.Text = "<";
                hpl.NavigateUrl = MakeLink(_pageID-1);
                PagesPlaceHolder.Controls.Add(hpl);
            }
            // The window runs from PageID-MaxPagesShown to PageID+MaxPagesShown, and numbers
            // outside 1..TotalPages are skipped.
            for (int i = _pageID - _maxPagesShown; i <= _pageID + _maxPagesShown; i++)
            {
                if (i > 0 && i <= _totalPages)
                {
                    if (_pageID == i)
                    {
                        hpl = new HyperLink();
                        hpl.Text = "Page " + i.ToString();
                        hpl.CssClass = "selected";
                        PagesPlaceHolder.Controls.Add(hpl);
                    }
                    else
                    {
                        hpl = new HyperLink();
                        hpl.Text = i.ToString();
                        hpl.NavigateUrl = MakeLink(i);
                        PagesPlaceHolder.Controls.Add(hpl);
                    }
                }
            }
            if (_pageID +1 <=_totalPages)
            {
                hpl = new HyperLink();
                hpl.Text = ">";
                hpl.NavigateUrl = MakeLink(_pageID + 1);
                PagesPlaceHolder.Controls.Add(hpl);
            }
            // ">>" appears only when the last page lies beyond the numbered window.
            if (_pageID + _maxPagesShown < _totalPages)
            {
                hpl = new HyperLink();
                hpl.Text = ">>";
                hpl.NavigateUrl = MakeLink(_totalPages);
                PagesPlaceHolder.Controls.Add(hpl);
            }
        }

        /// <summary>
        /// Takes object so both the string "1" and ints can be passed; with URL unset,
        /// string.Format writes nothing for it and the link becomes "?PageID=n".
        /// </summary>
        private string MakeLink(object pageID)
        {
            return string.Format("{0}?PageID={1}", _URL, pageID);
        }
    }
}
