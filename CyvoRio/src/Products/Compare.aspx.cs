/*
 * Product comparison page driven by the query string. CategoryID must name an existing section,
 * otherwise the user goes to the error page. ProductsIDs is a dash-separated id list such as
 * "12-7-30". The ids are checked by the database, then top, description and specification controls
 * are built from product, image, stock, variant and specification tables. A row of drop-downs, one
 * per compared product plus one extra, lists the category's other products in pages of 200.
 * Choosing a product redirects with that id replaced or appended; the paging entries move an
 * offset kept in view state.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using ASPMassNewsletter;
using ASPMassFrontend;

namespace CyvoRio.Products {
public partial class Compare : System.Web.UI.Page {
	/// <summary>
	/// Parsed ids. SetXMLIDs copies them as text into _stringproductIDs, and that list is what the
	/// exclusion queries and change URLs are built from.
	/// </summary>
	protected List<int> _productIDs = new List<int>();
	protected List<string> _stringproductIDs = new List<string>();

	/// <summary>
	/// Page size and start row of the other-products lists. The offset changes only through the
	/// paging entries and is saved in ViewState.
	/// </summary>
	private int limit = 200;
	private int offset = 0;
	private int maxCompareProductsCount = 5;

	/// <summary>
	/// Total column width built by SetTable: 170 plus 230 per product column.
	/// </summary>
	protected int _tableWidth = 0;

	protected int _categoryID = 0;
	protected int _productsCount = 0;

	protected string xmlIDs;

	private DataTable _productData;
	private DataTable _selectOtherProductData;
	private DataRow _categoryData;

	protected void Page_Load( object sender, EventArgs e ) {
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		#region Parsing CategoryID and ProductIDs

		// A missing, non-numeric or unknown CategoryID redirects to the error page, which ends the
		// request.
		if ( !string.IsNullOrEmpty( Request.QueryString["CategoryID"] ) ) {
			if ( int.TryParse( Request.QueryString["CategoryID"], out _categoryID ) ) {
				DataTable dtCategoryData = ASPMassFrontend.Sections.GetSection( _categoryID );
				if ( dtCategoryData.Rows.Count > 0 ) {
					_categoryData = dtCategoryData.Rows[ 0 ];
				} else
					Response.Redirect( "/Errors/Error.aspx" );
			} else
				Response.Redirect( "/Errors/Error.aspx" );
		} else
			Response.Redirect( "/Errors/Error.aspx" );

		if ( !string.IsNullOrEmpty( Request.QueryString["ProductsIDs"] ) ) {
			Int32 productID;
			string sep = "-";
			char[] delimiter = sep.ToCharArray();
			// Empty pieces from doubled or trailing dashes are dropped, and non-numeric pieces are
			// skipped.
			string[] substrings = Request.QueryString["ProductsIDs"].Split(
				delimiter, StringSplitOptions.RemoveEmptyEntries );
			foreach ( string s in substrings ) {
				if ( int.TryParse( s, out productID ) ) {
					// Ids are added while the list holds 5 or fewer, so "1-2-3-4-5-6-7" keeps 1 to
					// 6.
					if ( !(_productIDs.Count > maxCompareProductsCount) )
						_productIDs.Add( productID );
				}
			}
		} else {
			Response.Write( "no GET ProductsIDs" );
			Response.End();
		}
		// If nothing parsed, the page writes a plain message and ends.
		if ( _productIDs.Count == 0 ) {
			Response.Write( "no ProductsIDs fetched" );
			Response.End();
		}

		// Must run before the drop-downs are built, since they are counted from _productData.
		SetXMLIDs();
		#endregion  

		#region Seting the SelectedProductOnPage Dropdownlist

		// On postback the drop-downs are recreated without items, so their saved state and change
		// events can attach; on first load they are also filled.
		if ( IsPostBack ) {
			SetDinamicSelectOtherProduct( false );
		} else {
			SetDinamicSelectOtherProduct( true );
		}

		#endregion

		this.Page.Title = "Compare products";
	}

	private void SetDinamicSelectOtherProduct(
		bool populate ) {
		// Both queries get the comma-joined ids, such as "12,7", so already compared products are
		// excluded.
		_productsCount = ASPMassFrontend.Products.CountProductsIDsNotIn( string.Join( ",", _stringproductIDs.ToArray() ), _categoryID );
		_selectOtherProductData = ASPMassFrontend.Products.GetProductsIDsNotIn(
			string.Join( ",", _stringproductIDs.ToArray() ),
			_categoryID, offset, limit );
		if ( _selectOtherProductData.Rows.Count > 0 ) {
			ListItem previous = new ListItem( "Previous Page", "previouspage" );
			previous.Selected = false;

			ListItem next = new ListItem( "Next Page", "nextpage" );
			next.Selected = false;

			ListItem one = new ListItem( "Select ...", "-1" );
			one.Selected = false;
			SelectProductPlaceHolder.Controls.Add( new LiteralControl( "<td>Select a product</td>" ) );
			DropDownList selectProductDD;
			// Runs from 0 through the product count, so 3 compared products give 4 lists, the last
			// adding a new column.
			for ( int i = 0; ! ( i > _productData.Rows.Count ); i++ ) {
				selectProductDD = new DropDownList();
				selectProductDD.ID = "SelectProd" + i.ToString();
				selectProductDD.Style.Add( "width", "200px" );
				// IndexID records which column the list stands for; the handler replaces that
				// product, or appends when it is the extra column.
				selectProductDD.SelectedIndexChanged += new EventHandler( selectProductDD_SelectedIndexChanged );
				selectProductDD.AutoPostBack = true;
				selectProductDD.DataSource = _selectOtherProductData;
				selectProductDD.DataTextField = "ProductName";
				selectProductDD.DataValueField = "ProductID";
				selectProductDD.Attributes.Add( "IndexID", i.ToString() );

				//it will populate the page
				SelectProductPlaceHolder.Controls.Add( new LiteralControl( "<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>" ) );
				SelectProductPlaceHolder.Controls.Add( new LiteralControl( "<td>" ) );
				SelectProductPlaceHolder.Controls.Add( selectProductDD );
				SelectProductPlaceHolder.Controls.Add( new LiteralControl( "</td>" ) );
				if ( populate ) {
					// Items end up in this order: "Select ...", "Previous Page" when offset is
					// above 0, "Next Page" when more rows remain, then the bound products. For
					// example, with 450 products at offset 200 all three entries show (450 > 400),
					// followed by rows 201 to 400.
					selectProductDD.AppendDataBoundItems = true;
					selectProductDD.Items.Add( one );
					if ( offset > 0 ) {
						selectProductDD.Items.Add( previous );
					}
					selectProductDD.DataSource = _selectOtherProductData;
					if ( _productsCount > offset + limit ) {
						selectProductDD.Items.Add( next );
					}
					selectProductDD.DataBind();
				}
			}
		} else
			SelectProductPlaceHolder.Controls.Add( new LiteralControl( "<td colspan=\"" + ( _productData.Rows.Count * 2 + 2 ).ToString() + "\">Select a product</td>" ) );
	}

	private void selectProductDD_SelectedIndexChanged( object sender, EventArgs e ) {
		DropDownList selectedDropDown = ( DropDownList ) sender;
		// Paging entries shift the offset by one page, for example from 200 to 400 for next. The
		// lists are then cleared and rebuilt filled, with no redirect.
		if ( selectedDropDown.SelectedValue == "nextpage" || selectedDropDown.SelectedValue == "previouspage" ) {
			// offset starts at 0 on each request, so the saved value is read back before moving
			// it.
			if ( ViewState["offset"] != null )
				offset = ( int ) ViewState["offset"];
			offset += selectedDropDown.SelectedValue == "nextpage" ? limit : -limit;
			ViewState["offset"] = offset;
			SelectProductPlaceHolder.Controls.Clear();
			SetDinamicSelectOtherProduct( true );
			return;
		}
		if ( selectedDropDown.SelectedIndex != -1 ) { //stop the initial data binding
			int idOffset = 0;
			int.TryParse( selectedDropDown.Attributes["IndexID"], out  idOffset );
			SetThePage( selectedDropDown.SelectedValue, idOffset );
		}
	}

	/// <summary>
	/// Copies the current ids, replaces position idoff or appends when idoff is past the end, and
	/// joins them with dashes. With ids 12,7 and ID 30, idoff 1 gives "12-30" and idoff 2 gives
	/// "12-7-30".
	/// </summary>
	private string MakeChangeURL( string ID, int idoff ) {
		List<string> oldids = new List<string>( _stringproductIDs );
		if ( oldids.Count > idoff ) {
			oldids[ idoff ] = ID;
		} else {
			oldids.Add( ID );
		}
		return
			String.Format( "/Products/Compare.aspx?CategoryID={0}&ProductsIDs={1}",
			_categoryID,
			string.Join( "-", oldids.ToArray() ) );
	}

	/// <summary>
	/// Builds an &lt;IDS&gt;&lt;ID&gt;…&lt;/ID&gt;&lt;/IDS&gt; document from the parsed ids and
	/// fetches the validated products. The XML that MakeXMLIDs makes from those rows drives the
	/// follow-up queries.
	/// </summary>
	private void SetXMLIDs() {
		#region IDXML

		StringBuilder idxml = new StringBuilder();


		idxml.Append( "<IDS>" );
		foreach ( int id in _productIDs ) {
			_stringproductIDs.Add( id.ToString() );
			idxml.AppendFormat( "<ID>{0}</ID>", id.ToString() );
		}
		idxml.Append( "</IDS>" );


		_productData = ASPMassFrontend.Products.GetValidatedProductIDsIn( idxml.ToString() );
		// SetTable runs before the empty check; with no rows the page writes a message and ends.
		SetTable();
		if ( _productData.Rows.Count == 0 ) {
			Response.Write( "no ProductsIDs from database" );
			Response.End();
		}
		xmlIDs = ASPMassFrontend.Products.MakeXMLIDs( _productData );

		DataTable ProductsSpecifications = ASPMassFrontend.Products.GetProductsSpecificationsFromCategory( xmlIDs, _categoryID );
		DataTable ProductsVariants = ASPMassFrontend.Products.GetProductsVariants( xmlIDs );
		DataTable ProductsStock = ASPMassFrontend.Products.GetProductsStock( xmlIDs );
		DataTable ProductsImages = ASPMassFrontend.Products.GetProductsImages( xmlIDs );

		DataTable CategorySpecs = ASPMassFrontend.Specifications.GetCategorySpecifications( _categoryID );
		#endregion

		CyvoRio.Controls.Products.Compare.TopContent ucTop =
			new CyvoRio.Controls.Products.Compare.TopContent();
		ucTop.ProductsData = _productData;
		ucTop.CategoryData = _categoryData;
		ucTop.ProductsImages = ProductsImages;
		ucTop.ProductsStock = ProductsStock;
		ucTop.ProductsVariants = ProductsVariants;
		ucTop.ProductIDs = _stringproductIDs;
		ucTop.CategoryID = _categoryID;
		TopPlaceHolder.Controls.Add( ucTop );


		CyvoRio.Controls.Products.Compare.Description ucDesc =
			new CyvoRio.Controls.Products.Compare.Description();
		ucDesc.ProductsData = _productData;
		DescPlaceHolder.Controls.Add( ucDesc );

		CyvoRio.Controls.Products.Compare.Specifications ucSpecs =
			new CyvoRio.Controls.Products.Compare.Specifications();
		ucSpecs.ProductsSpecs = ProductsSpecifications;
		ucSpecs.CategSpecs = CategorySpecs;
		ucSpecs.ProductsData = _productData;
		ucSpecs.ProductIDs = _stringproductIDs;
		SpecsPlaceHolder.Controls.Add( ucSpecs );
	}

	private void SetTable() {
		TableDimensionsPlaceHolder.Controls.Add( new LiteralControl( "<td width=\"170\">&nbsp;</td>" ) );
		_tableWidth += 170;
		// Runs i from 0 through min(rows, 4). Two products add three column pairs, giving 170 + 3
		// × 230 = 860, which matches the extra select column.
		for ( int i = 0; ! ( i > Math.Min( _productData.Rows.Count, maxCompareProductsCount - 1 ) ); i++ ) {
			_tableWidth += 10;
			TableDimensionsPlaceHolder.Controls.Add( new LiteralControl( "<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>" ) );
			_tableWidth += 220;
			TableDimensionsPlaceHolder.Controls.Add( new LiteralControl( "<td width=\"220\">&nbsp;</td>" ) );
		}
	}


	private void SetThePage( string id, int idoff ) {
		// Passing true ends the request at the redirect.
		Response.Redirect( MakeChangeURL( id, idoff ), true );
	}

}
}
