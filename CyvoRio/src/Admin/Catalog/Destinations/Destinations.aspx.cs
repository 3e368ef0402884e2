/*
 * Destinations admin page: after the login check and section title, it creates a destination
 * through AdminDestinations and opens its edit page. It can also add a country through the
 * countries data source and rebind the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Destinations {
public partial class Destinations : System.Web.UI.Page {

	
	
	public new Master Master {
		get {
			return ( Master ) base.Master;
		}
	}

	protected void Page_Load( object sender, EventArgs e ) {
		Master.CheckLogedIn();

		
		
		Master.SetSectionName("Destinations");
		
	}
	protected void AddNewDestination_Click( object sender, EventArgs e ) {
		int insertedDestination = AdminDestinations.AddNewDestination( NewDestinationName.Text );
		// The id returned by the insert becomes the DestinationID query value, and passing true
		// ends the response at the redirect.
		Response.Redirect( "Destination.aspx?DestinationID=" + insertedDestination.ToString(), true );
	}
	protected void AddNew_Click( object sender, EventArgs e ) {
		// An empty country name does nothing and shows no message.
		if ( NewCountryName.Text.Length > 0 ) {
			CountriesDS.InsertParameters[ "CountryName" ].DefaultValue = NewCountryName.Text;
			NewCountryName.Text = "";
			CountriesDS.Insert();
			CountriesGV.DataBind();
		}
	}
}
}
