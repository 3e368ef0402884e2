/*
 * Admin-list page: each load requires a logged-in session and sets the section title. The add
 * button copies the username, full name and admin flag into the admin data source's insert
 * parameters, clears each input, then runs the insert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Administration {
public partial class Admin : System.Web.UI.Page {

	public new Master Master {
		get {
			return ( Master ) base.Master;
		}
	}
	
	protected void Page_Load( object sender, EventArgs e ) {
		Master.CheckLogedIn();

		Master.CheckLogedIn();

		
		
		Master.SetSectionName("Admins");
		
	}

	

	protected void AddNewAdminbtn_Click( object sender, EventArgs e ) {
		AdminsDS.InsertParameters[ "AdminUser" ].DefaultValue = Usernametb.Text;
		Usernametb.Text = "";
		
		AdminsDS.InsertParameters[ "AdminFullName" ].DefaultValue = FullNametb.Text;
		FullNametb.Text = "";
		
		// Checked.ToString() gives "True" or "False" as the IsAdmin parameter text.
		AdminsDS.InsertParameters[ "IsAdmin" ].DefaultValue = IsAdminckb.Checked.ToString();
		IsAdminckb.Checked = false;

		AdminsDS.Insert();
	}


}
}
