using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Controls.Users.WishLists
{
    public partial class Pagination : System.Web.UI.UserControl
    {
        protected int _totalPages = 1;
        /// <summary>
        /// Pages are numbered from 1.
        /// </summary>
        protected int _pageID = 1;
        protected int _maxPagesShown = 10;

        public int TotalPages
        {
            set { _totalPages = value; }
        }

        public int PageID
        {
            set { _pageID = value; }
        }

        /// <summary>
        /// Shows up to _maxPagesShown pages on each side of the current one, with "&lt;&lt;" and
        /// "&gt;&gt;" when the first or last page lies outside that window.
        /// </summary>
        public void SetPages()
        {
            if (_pageID - _maxPagesShown > 1)
            {
                AddLink("<<", 1);
            }

            if (_pageID > 1)
            {
                AddLink("<", _pageID - 1);
            }

            for (int i = _pageID - _maxPagesShown; i <= _pageID + _maxPagesShown; i++)
            {
                if (i > 0 && i <= _totalPages)
                {
                    if (_pageID == i)
                    {
                        // The current page is shown without a NavigateUrl, so it is not a link.
                        HyperLink pageUC = new HyperLink();
                        pageUC.Text = "Page " + i.ToString();
                        pageUC.CssClass = "selected";
                        PagesPlaceHolder.Controls.Add(pageUC);
                    }
                    else
                    {
                        AddLink(i.ToString(), i);
                    }
                }
            }

            if (_pageID < _totalPages)
            {
                AddLink(">", _pageID + 1);
            }

            if (_pageID + _maxPagesShown < _totalPages)
            {
                AddLink(">>", _totalPages);
            }
        }

        /// <summary>
        /// Links back to the current page with the given PageID, for example
        /// /Users/WishList.aspx?PageID=3.
        /// </summary>
        private void AddLink(string text, int pageID)
        {
            HyperLink pageUC = new HyperLink();
            pageUC.Text = text;
            pageUC.NavigateUrl = String.Format("{0}?PageID={1}", Request.Path, pageID);
            PagesPlaceHolder.Controls.Add(pageUC);
        }
    }
}
