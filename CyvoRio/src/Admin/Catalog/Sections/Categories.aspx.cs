/*
 * Category tree editor for one section, given by the SectionID query value. The tree is bound from
 * the section's root categories on first load and rebuilt after each add, then the path to the
 * parent node is reopened. Client scripts wired in Page_Load derive a URL from the name as it is
 * typed and run a SetValueURL call on edits. The check button asks AdminURL whether the URL is
 * taken and stores 1 or 0 in the hidden UrlOK field. Selecting a node fills the product, edit,
 * specification and reorder links with its category id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix.CategoryHierarchy;

namespace CyvoRio.Admin.Catalog.Sections {
public partial class Categories : System.Web.UI.Page {
	
	public static int categoryURLType = 2;
	/// <summary>
	/// Read from the query string on every request, because plain fields are not kept between
	/// postbacks.
	/// </summary>
	int sectionID;
	int categoryID;
	
	public new Master Master {
		get {
			return (Master) base.Master;
		}
	}
	
	protected void Page_Load( object sender, EventArgs e ) {
		Master.CheckLogedIn();
		Master.SetSectionName("Categories");
		
		if ( string.IsNullOrEmpty( Request.QueryString["SectionID"] ) ) {
			// Without a SectionID the page ends here with no content.
			Response.End();
		} else
			sectionID = int.Parse( Request.QueryString["SectionID"] );
		
		// Binding only on first load keeps the tree's selection and expansion across postbacks.
		if ( !IsPostBack )
			MakeCategoriesTree();
		
		// Builds a SetValueURL call taking the hidden UrlOK field, the value 0, the check button,
		// the verify icon path and the result box. It is attached to every edit of the name or
		// URL.
		string callUrlValidate = String.Format("SetValueURL('{0}',{1},'{2}','{3}','{4}')",
			UrlOK.ClientID, 0,
			this.CheckURLbtn.ClientID,this.CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"), CheckResulttb.ClientID);
		
		// Typing in the name first runs makeUrlFromTo from the name box into the URL box, then the
		// same SetValueURL call.
		this.CategoryName.Attributes.Add("onkeyup","makeUrlFromTo('"+ CategoryName.ClientID + "','" +
			CategoryURL.ClientID + "');" + callUrlValidate);
		this.CategoryName.Attributes.Add("onchange",callUrlValidate);
		this.CategoryURL.Attributes.Add("onkeyup", callUrlValidate);
	}
	protected void Button1_Click( object sender, EventArgs e ) {
		if ( this.CategoriesTreeView.SelectedNode != null ) {
			string URL = CategoryURL.Text;
			string Name = CategoryName.Text;
			string Desc = CategoryDesc.Text;
			
			// The section id is the parent whenever the selected node's value is empty.
			int parentCategoryID = sectionID;
			string parentValuePath = "";
			
			if ( CategoriesTreeView.SelectedValue.Length > 0 ) {
				// DataPath is parsed as the parent's category id, and a value of 1 is replaced by
				// the section id.
				parentCategoryID = int.Parse( CategoriesTreeView.SelectedNode.DataPath );
				parentValuePath = CategoriesTreeView.SelectedNode.ValuePath;
				if ( parentCategoryID == 1 ) {
					parentCategoryID = sectionID;
				}
			}

			int result = 0;
			// URLs under 3 characters skip the insert without a message but the tree is still
			// rebuilt, and the inputs keep their text so it can be corrected.
			if ( URL.Length >= 3 ) {
				result = GarlaRix.AdminCategories.AddNewCategory( Name, URL, Desc, sectionID, parentCategoryID );
				CategoryName.Text = "";
				CategoryURL.Text = "";
				CategoryDesc.Text = "";
			}
			

			MakeCategoriesTree();
			// Rebinding collapses the tree, so the parent's value path is walked back open.
			ExpandNodePath( parentValuePath );
		
		}
		else		
			this.Master.AddError("Please select the parent category/section first");

	}
	
	/// <summary>
	/// Expands the node at the path, then recurses on its parent's path. For example, path "A/B"
	/// expands B, then A, and stops at A because it has no Parent.
	/// </summary>
	void ExpandNodePath( string selectedValuePath ) {
		TreeNode node = CategoriesTreeView.FindNode( selectedValuePath );
		node.Expand();
		if ( selectedValuePath.Length > 0 && node.Parent != null ) {
			TreeNode parent = node.Parent;
			ExpandNodePath( parent.ValuePath );
		}
	}
	
	/// <summary>
	/// The first node is selected after binding, so Button1_Click finds a selected parent even if
	/// the user never clicks a node.
	/// </summary>
	void MakeCategoriesTree() {
		//Get all the root categories
		GarlaRix.CategoryHierarchy.CategoryCollection rootCategories = Common.GetRootCategories( sectionID );
		
		//Databind the categories
		CategoriesTreeView.DataSource = rootCategories;
		CategoriesTreeView.ShowLines = true;
		CategoriesTreeView.DataBind();

		//Select and expand the first node
		if ( CategoriesTreeView.Nodes.Count > 0 ) {
			CategoriesTreeView.Nodes[ 0 ].Select();
			CategoriesTreeView.Nodes[ 0 ].Expand();
		}
	}

	protected void CategoriesTreeView_SelectedNodeChanged( object sender, EventArgs e ) {
		// Depth 0 is a root node; only deeper nodes get links built from their DataPath id.
		if ( CategoriesTreeView.SelectedNode.Depth > 0 ) {
			categoryID = int.Parse( CategoriesTreeView.SelectedNode.DataPath );
			ViewProducts.NavigateUrl = ViewProducts.ResolveClientUrl( "../Products/Products.aspx?CategoryID=" + categoryID.ToString() );
			EditCategory.NavigateUrl = ViewProducts.ResolveClientUrl( "Category.aspx?CategoryID=" + categoryID.ToString() );
			EditSpecifications.NavigateUrl = ViewProducts.ResolveClientUrl( "Specifications.aspx?CategoryID=" + categoryID.ToString() );
			RearangeCategories.NavigateUrl = ViewProducts.ResolveClientUrl( "../../Tools/Reorder.aspx?What=Categories&CategoryID=" + categoryID.ToString() );
		} else {
			SelectedCategoryName.Text = "";
			ViewProducts.NavigateUrl = "";
			EditCategory.NavigateUrl = "";
			RearangeCategories.NavigateUrl = "";
		}
		// This overwrites the label cleared above, so it always shows the selected node's value.
		SelectedCategoryName.Text = "Add in " + CategoriesTreeView.SelectedNode.Value + ": ";
	}


	protected void DropDownList1_SelectedIndexChanged( object sender, EventArgs e ) {
		// Index -1 or value "0" causes no redirect; any other choice reloads the page for that
		// section.
		if ( SectionsDD.SelectedIndex != -1 && SectionsDD.SelectedValue != "0" )
			Response.Redirect( "Categories.aspx?SectionID=" + SectionsDD.SelectedValue );
	}
	protected void CheckURLbtn_Click( object sender, EventArgs e ) {
	// Uses the same 3-character minimum as Button1_Click. URLExists returning 0 means free and any
	// other value means taken, and UrlOK gets 1 or 0 to match.
	if(CategoryURL.Text.Length>=3)
		{	
		int result= GarlaRix.AdminURL.URLExists(CategoryURL.Text);
		if(result==0)
			{
			CheckResulttb.Text = "The url is available";
			CheckURLbtn.ImageUrl="~/Images/icons/ok.gif";
			UrlOK.Value="1";
			}
		else
			{
			CheckResulttb.Text = "The url is already in use";
			CheckURLbtn.ImageUrl="~/Images/icons/notok.gif";
			UrlOK.Value="0";
			}
		}
	else
		{
		CheckResulttb.Text = "The url must have at least 3 characters";
		CheckURLbtn.ImageUrl="~/Images/icons/error.gif";
		UrlOK.Value="0";
		}

	}
	/// <summary>
	/// sectionID is set in Page_Load before this binding, and when no item has that value the index
	/// becomes -1, leaving nothing selected.
	/// </summary>
	protected void SectionsDD_DataBound( object sender, EventArgs e ) {
		// The list shows the section being viewed.
		SectionsDD.SelectedIndex = SectionsDD.Items.IndexOf( SectionsDD.Items.FindByValue( sectionID.ToString() ) );
	}
}
}
