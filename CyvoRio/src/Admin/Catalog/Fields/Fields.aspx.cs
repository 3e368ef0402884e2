/*
 * Fields admin page: after the login check it adds a field from the name, description and selected
 * type through AdminFields. When a positive id comes back it opens that field's page. On delete,
 * it hands the grid row's key to the fields data source.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Fields {
public partial class Fields : System.Web.UI.Page {


	public new Master Master {
		get {
			return ( Master ) base.Master;
		}
	}
	

	protected void Page_Load( object sender, EventArgs e ) {
		Master.CheckLogedIn();
		
		Master.SetSectionName("Fields");
		
	}

	protected void Button1_Click( object sender, EventArgs e ) {
		string Name = FieldName.Text;
		string Descr = FieldDescription.Text;
		// The selected type must parse as an int; a type of 0 or below, or an empty name or
		// description, makes the click do nothing.
		int Type = int.Parse( FieldType.SelectedValue );
		if ( Name.Length > 0 && Descr.Length > 0 && Type > 0 ) {
			int FieldInserted = AdminFields.AddField( Name, Descr, Type );
			if ( FieldInserted > 0 ) {
				Response.Redirect( "Field.aspx?FieldID=" + FieldInserted );
			}
		}
	}
	protected void GridView1_RowDeleting( object sender, GridViewDeleteEventArgs e ) {
		int FieldID = int.Parse( GridView1.DataKeys[ e.RowIndex ].Value.ToString() );
		// RowDeleting runs before the data source deletes, so the default set here decides which
		// FieldID is removed.
		GetFieldsDataSource.DeleteParameters[ "FieldID" ].DefaultValue = FieldID.ToString();
	}
}
}
