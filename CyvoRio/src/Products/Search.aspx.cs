/*
 * Product search page driven by two query values. String runs a simple search, reusing a search
 * with the same text made within SearchExpiration minutes or creating a new one. SearchID shows an
 * existing search's results. Results appear by loading the listing control and hiding the advanced
 * search table. The advanced search limits a new search to the checked category nodes, unless none
 * are checked or the search-all box is ticked.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Text;

namespace CyvoRio.Products {
public partial class Search : System.Web.UI.Page {

	private int _searchID = 0;

	private DataRow _searchData;

	public new Front Master {
		get {
			return ( Front ) base.Master;
		}
	}

	protected void Page_Load( object sender, EventArgs e ) {
		string searchString = Request.QueryString["String"];

		if ( !IsPostBack && !string.IsNullOrEmpty( searchString ) ) {
			// Trimmed terms under 3 characters only get a message, and no search runs.
			if ( searchString.Trim().Length < 3 ) {
				Response.Write( "At least 3 characters must be used in search" );
			} else
				SearchForSimple( searchString );
		} else if ( !string.IsNullOrEmpty( Request.QueryString["SearchID"] ) ) {
			if ( int.TryParse( Request.QueryString["SearchID"], out _searchID ) ) {
				if ( !IsPostBack && _searchID > 0 )
					ShowResults();
			}
		}

		// The category tree is bound only while it has no nodes, so later requests keep the nodes
		// and checks it already holds.
		if ( CategoriesTreeView.Nodes.Count == 0 ) {
			CategoriesTreeView.DataSource = ASPMassFrontend.Sections.GetCategoriesCollection();
			CategoriesTreeView.DataBind();
		}

		if ( !string.IsNullOrEmpty( searchString ) ) {
			// The breadcrumb gets the raw trimmed term while the title gets an HTML-encoded copy.
			Master.AddToRoot( searchString.Trim(), "" );
			Master.SetTitle( HttpUtility.HtmlEncode( searchString.Trim() ) );
		}
	}

	public int SearchID {
		get {
			return _searchID;
		}
	}

	public DataRow SearchData {
		get {
			return _searchData;
		}
	}

	private void ShowResults() {
		_searchData = ASPMassFrontend.Search.GetSearchDetails( _searchID );
		// A null row shows nothing and leaves the search table as it was.
		if ( _searchData != null ) {
			CyvoRio.Controls.Search.ProductsListing productsListing =
				( CyvoRio.Controls.Search.ProductsListing ) Page.LoadControl( "~/Controls/Search/ProductsListing.ascx" );
			SearchResultsHolder.Controls.Add( productsListing );
			CategoriesTreeView.CollapseAll();
			SearchTable.Visible = false;
		}
	}

	private void SearchForSimple( string str ) {
		//remove double spaces
		str = Regex.Replace( str.Trim(), @"\s{2,}", " ", RegexOptions.Multiline );
		SearchTermtb.Text = str;
		// A search made after now minus SearchExpiration minutes is reused; 0 means none was
		// found.
		_searchID = ASPMassFrontend.Search.GetExistingSearch( str,
			DateTime.Now.AddMinutes( -ASPMAssBase.Configuration.GetKeyInt( "SearchExpiration" ) ) );
		if ( _searchID == 0 )
			_searchID = ASPMassFrontend.Search.MakeSearch( str );
		ShowResults();
	}

	protected void Searchbtn_Click( object sender, EventArgs e ) {
		string searchTerms = Regex.Replace( SearchtermsCleanSource(), @"\s{2,}", " ", RegexOptions.Multiline );

		// All categories are searched when the box is ticked or nothing is checked. Otherwise the
		// checked nodes' DataPath values go into an <IDs> list, and a new search is always made
		// without reuse.
		if ( ( CategoriesTreeView.CheckedNodes.Count == 0 && !SearchInAllcb.Checked ) || SearchInAllcb.Checked ) {
			_searchID = ASPMassFrontend.Search.GetExistingSearch( searchTerms,
				DateTime.Now.AddMinutes( -ASPMAssBase.Configuration.GetKeyInt( "SearchExpiration" ) ) );
			if ( _searchID == 0 )
				_searchID = ASPMassFrontend.Search.MakeSearch( searchTerms );
		} else {
			StringBuilder categoryIDs = new StringBuilder();
			categoryIDs.Append( "<IDs>" );
			foreach ( TreeNode node in CategoriesTreeView.CheckedNodes ) {
				categoryIDs.AppendFormat( "<ID>{0}</ID>", node.DataPath );
			}
			categoryIDs.Append( "</IDs>" );
			_searchID = ASPMassFrontend.Search.MakeSearch( searchTerms, categoryIDs.ToString() );
		}

		ShowResults();
	}

	private string SearchtermsCleanSource() {
		return SearchTermtb.Text.Trim();
	}

	protected void SearchInAllcb_CheckedChanged( object sender, EventArgs e ) {
		// Sets every node and all its descendants, through SelectChildNodes, to match the box.
		if ( SearchInAllcb.Checked ) {
			foreach ( TreeNode node in CategoriesTreeView.Nodes ) {
				node.Checked = true;
				SelectChildNodes( node, true );
			}
		} else {
			foreach ( TreeNode node in CategoriesTreeView.Nodes ) {
				node.Checked = false;
				SelectChildNodes( node, false );
			}
		}
	}

	private void SelectChildNodes( TreeNode node, bool check ) {
		foreach ( TreeNode child in node.ChildNodes ) {
			child.Checked = check;
			SelectChildNodes( child, check );
		}
	}

	protected void ToogleSearchlkb_Click( object sender, EventArgs e ) {
		if ( SearchTable.Visible ) {
			SearchTable.Visible = false;
		} else {
			SearchTable.Visible = true;
		}
	}

}
}
