/*
 * Creates a newsletter from the form once the master page has checked the login. The click handler
 * parses both send dates, using the current time when a date cannot be read, joins the selected
 * group IDs into a comma list, creates the newsletter and opens its page by the returned ID.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassNewsletter;
using GarlaRix;

namespace CyvoRio.Admin.Newsletter
{
	public partial class AddMessage : System.Web.UI.Page
	{
		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>The master.</value>
		public new Master Master
		{
            get { return (Master)base.Master; }
		}
		protected void Page_Load(object sender, EventArgs e)
		{
			this.Master.CheckLogedIn();
			this.Master.SetSectionName("Add Message");



		}
		protected void UpdateNewsletter_Click(object sender, EventArgs e)
		{

			// Save things
			int num = 0;
			DateTime sendAfter;
			if (!DateTime.TryParse(SendAftertb.Text, out sendAfter))
			{
				sendAfter = DateTime.Now;
			}

			DateTime sendBefore;
			if (!DateTime.TryParse(SendBeforetb.Text, out sendBefore))
			{
				sendBefore = DateTime.Now;
			}
			
			List<string> group = new List<string>();
			foreach (ListItem item in GroupList.Items) {
				int groupID;
				// Only selected items with an integer value count, so picking groups 3 and 7 gives
				// 3,7; with none selected the list is empty.
				if (item.Selected && int.TryParse(item.Value, out groupID)) {
					group.Add(groupID.ToString());	
				}
			}
			
			num = ASPMassNewsletter.Newsletter.CreateNewsletter(NewsletterTitletb.Text, EmailSubjecttb.Text, TrackEmail.Checked, sendAfter, sendBefore, EmailContenttb.Value, string.Join(",", group.ToArray()));
			Response.Redirect("Newsletter.aspx?NewsletterID=" + num.ToString());

		}

	}
}
