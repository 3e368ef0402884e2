/*
 * Admin page for newsletter subscriber groups. Adding a group copies both text fields into the
 * data source's insert parameters, runs the insert and rebinds the grid. The deleted event reports
 * success or failure based on the number of affected rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Newsletter
{
    public partial class Groups : System.Web.UI.Page
    {
        public new Admin.Master Master
        {
            get 
            {
                return (Admin.Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Subscribers Groups");
        }

        protected void NewsLetterButton_Click(object sender, EventArgs e)
        {
            // Both name and description must be non-empty. Otherwise nothing is inserted and an
            // error is shown.
            if (NewsLetterGroupNametb.Text.Length > 0 && NewsLetterGroupDesctb.Text.Length > 0)
            {
                GroupsDS.InsertParameters["NewsLetterGroupName"].DefaultValue = NewsLetterGroupNametb.Text;
                // Each value is copied into its parameter before the textbox is cleared, so
                // clearing does not lose it. The same order applies to the description.
                NewsLetterGroupNametb.Text = "";
                GroupsDS.InsertParameters["NewsLetterGroupDesc"].DefaultValue = NewsLetterGroupDesctb.Text;
                NewsLetterGroupDesctb.Text = "";
                GroupsDS.Insert();
                GroupsGW.DataBind();
                Master.AddMessage("The group was successfuly added");
            }
            else
            {
                Master.AddError("There was an error adding the new group");
            }

        }
        protected void GroupsDS_Deleted(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Zero affected rows is reported as a failure. The message suggests the group might be
            // in use; the grid is rebound only on success.
            if (e.AffectedRows > 0)
            {
                Master.AddMessage("The group was successfuly deleted");
                GroupsGW.DataBind();
            }
            else
            {
                Master.AddError("Unable to delete the group. The group might be in use.");
            }
        }
    }
}
