/*
 * Storefront master page. Content pages call it to set the title, breadcrumb root, cart box and
 * current category, and to report errors or messages. On every load it disables caching, works out
 * the application and theme style paths, and adds the two script tags to the head. AddError and
 * AddMessage count each non-empty entry, append its text to a buffer, and show it as a two-cell
 * row in the matching table. The search button transfers to the search page with the encoded term.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using CyvoRio.Controls.Site;

namespace CyvoRio {
public partial class Front : System.Web.UI.MasterPage {

	protected int errorCount = 0;
	protected int messageCount = 0;

	protected string _AppPath;
	protected string _StylePath;

	protected StringBuilder errorList = new StringBuilder();
	protected StringBuilder messageList = new StringBuilder();

	private int _categoryID = 0;

	/// <summary>
	/// Write-only: the value is also pushed into the left category menu as its current category.
	/// </summary>
	public int CategoryID {
		set {
			_categoryID = value;
			LeftCategories.CurentCategoryID = _categoryID;
		}
	}

	protected void Page_Load( object sender, System.EventArgs e ) {
		// A negative Expires marks the response as already expired, so browsers fetch it again.
		Response.Expires = -1;
		
		_AppPath = Request.ApplicationPath;
		// For example, application "/shop" with theme "Blue" gives "/shop/App_Themes/Blue/".
		_StylePath = VirtualPathUtility.AppendTrailingSlash( _AppPath ) + "App_Themes/" + Page.Theme + "/";
       

		AddScipt( "~/Images/js/prototype.js" ); //prototype must be first
		AddScipt( "~/Images/js/Functions.js" );
	}

	public string AppPath {
		get {
			return _AppPath;
		}
	}
	public string StylePath {
		get {
			return _StylePath;
		}
	}

	public void SetTitle( string str ) {
		PageTitilettl.Text = str;
		PageTitlelbl.Text = str;
	}
	public void AddToRoot( string text, string url ) {
		RootMenu.AddToRoot( text, url );
	}
	public void UpdateCartBox() {
		CartMenuUC.UpdateLastProduct();
	}
	
	/// <summary>
	/// Each call appends a script element to the head, so call order is load order and repeated
	/// sources are added again.
	/// </summary>
	public void AddScipt( string src ) {
		HtmlGenericControl script = new HtmlGenericControl( "script" );
		script.Attributes.Add( "type", "text/javascript" );
		script.Attributes.Add( "language", "JavaScript" );
		script.Attributes.Add( "src", script.ResolveUrl( src ) );

		Page.Header.Controls.Add( script );
	}
	protected void Searchbtn_Click( object sender, EventArgs e ) {
		Server.Transfer( "~/Products/Search.aspx?String=" + System.Web.HttpUtility.HtmlEncode(Searchtb.Text) );
	}

	public int ErrorCount {
		get {
			return errorCount;
		}
	}

	public void AddError( string error ) {
		// Empty strings are ignored. The left cell holds "." and the right holds the text as
		// given.
		if ( error.Length > 0 ) {
			errorList.Append( error );
			errorCount++;
			
			TableRow tr = new TableRow();
			ErrorsTable.Rows.Add( tr );
			
			TableCell tcLeft = new TableCell();
			tcLeft.Text = ".";
			tr.Cells.Add( tcLeft );
			
			TableCell tcRight = new TableCell();
			tcRight.Text = error;
			tr.Cells.Add( tcRight );
			
			ErrorsTable.Visible = true;
		}
	}

	public void AddMessage( string message ) {
		if ( message.Length > 0 ) {
			messageList.Append( message );
			messageCount++;
			
			TableRow tr = new TableRow();
			InfoTable.Rows.Add( tr );
			
			TableCell tcLeft = new TableCell();
			tcLeft.Text = ".";
			tr.Cells.Add( tcLeft );
			
			TableCell tcRight = new TableCell();
			tcRight.Text = message;
			tr.Cells.Add( tcRight );
			
			InfoTable.Visible = true;
		}
	}
}

}
