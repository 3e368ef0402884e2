/*
 * Builds the page links for search results. The host sets TotalPages, PageID and MaxPagesShown and
 * then calls SetPages, which clears PagesPlaceHolder and adds first, previous, numbered, next and
 * last links. MakeLink builds each link URL from the current query string with PageID replaced.
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace CyvoRio.Controls.Search {
    public class Pagination : System.Web.UI.UserControl {
		/// <summary>
		/// Defaults are a single page, page 1 as current, and up to 10 numbers on each side of the
		/// current page.
		/// </summary>
		protected int _totalPages = 1;
		protected int _pageID = 1;
		protected int _maxPagesShown = 10;
		protected List<string> queryString;
		protected PlaceHolder PagesPlaceHolder;

        protected void Page_Load(object sender, EventArgs e)
        {
		}

		public int TotalPages {
			set {
				this._totalPages = value;
			}
		}

		public int PageID {
			set
			{
				this._pageID = value;
			}
		}

		public int MaxPagesShown {
			set
			{
				this._maxPagesShown = value;
			}
		}

		public void SetPages() {
			PagesPlaceHolder.Controls.Clear();

			// "<<" appears only when page 1 falls outside the numbered window, e.g. page 15 with
			// 10 shown gives 15 - 10 = 5, which is greater than 1.
			if (this._pageID - this._maxPagesShown > 1) {
				HyperLink HomeLink = new HyperLink();
				HomeLink.Text = "<<";
				HomeLink.NavigateUrl = MakeLink("1");
				PagesPlaceHolder.Controls.Add(HomeLink);
			}

			if (this._pageID > 1) {
				HyperLink prev = new HyperLink();
				prev.Text = "<";
				prev.NavigateUrl = MakeLink(this._pageID - 1);
				PagesPlaceHolder.Controls.Add(prev);
			}

			// The window covers _maxPagesShown pages on each side, and numbers below 1 or above
			// _totalPages are skipped, e.g. page 3 of 8 with 10 shown lists 1 to 8.
			for (int i = this._pageID - this._maxPagesShown; i <= this._pageID + this._maxPagesShown; i++) {
				if (i > 0 && i <= this._totalPages) {
					// The current page is shown as "Page n" with the selected CSS class and no
					// link.
					if (this._pageID == i) {
						HyperLink hl = new HyperLink();
						hl.Text = "Page " + i;
						hl.CssClass = "selected";
						PagesPlaceHolder.Controls.Add(hl);
					} else {
						HyperLink hl = new HyperLink();
						hl.Text = i.ToString();
						hl.NavigateUrl = MakeLink(i);
						PagesPlaceHolder.Controls.Add(hl);
					}
				}
			}

			if (this._pageID < this._totalPages) {
				HyperLink next = new HyperLink();
				next.Text = ">";
				next.NavigateUrl = MakeLink(this._pageID + 1);
				PagesPlaceHolder.Controls.Add(next);
			}

			// ">>" appears only when the last page lies beyond the window, e.g. page 5 of 30 with
			// 10 shown, since 15 < 30.
			if (this._pageID + this._maxPagesShown < this._totalPages) {
				HyperLink LastPageLink = new HyperLink();
				LastPageLink.Text = ">>";
				LastPageLink.NavigateUrl = MakeLink(this._totalPages);
				PagesPlaceHolder.Controls.Add(LastPageLink);
			}
				
		}

		/// <summary>
		/// Copies every query key except PageID, with its value URL-encoded, and then appends the
		/// new PageID so search filters survive a page change. For example, q=tv&amp;PageID=2
		/// becomes /Products/Search.aspx?q=tv&amp;PageID=3.
		/// </summary>
		private string MakeLink(object pageID) {
			queryString = new List<string>();

			foreach(string s in Request.QueryString.Keys) {
				if(s != "PageID") {
					queryString.Add(s + "=" + HttpUtility.UrlEncode(Request.QueryString[s]) );
				}
			}
			queryString.Add("PageID=" + pageID.ToString());

			return String.Format("/Products/Search.aspx?{0}", String.Join("&", queryString.ToArray()));
		}
    }
}
