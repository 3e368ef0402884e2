/*
 * Admin page for newsletter subscribers, backed by the SubscribersDS data source. Each load checks
 * the login through the master page, hooks the insert result handler and names the section. The
 * add button copies the form fields and the client address into the insert parameters and runs
 * Insert. The Inserted handler then reports success or failure from the affected row count. In the
 * grid, each data row's group drop-down is preselected from its GroupID, and on update that
 * drop-down's choice is copied into the GroupID update parameter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASPMassNewsletter;
using ASPMAssBase.DataTableTools;

namespace CyvoRio.Admin.Newsletter
{
    public partial class Subscribers : System.Web.UI.Page
    {
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            // Attached on every load, so it is in place when the button's click handler later
            // calls Insert in the same request.
            SubscribersDS.Inserted += new SqlDataSourceStatusEventHandler(SubscribersDS_Inserted);
            Master.SetSectionName("Subscribers");
        }

        protected void NewSubscriberButton_Click(object sender, EventArgs e)
        {
            SubscribersDS.InsertParameters["Email"].DefaultValue = Emailtb.Text;
            SubscribersDS.InsertParameters["FullName"].DefaultValue = FullNametb.Text;
            SubscribersDS.InsertParameters["GroupID"].DefaultValue = GroupDD.SelectedValue;
            SubscribersDS.InsertParameters["SubscriptionIP"].DefaultValue = Request.UserHostAddress;
            SubscribersDS.InsertParameters["Comments"].DefaultValue = Commentstb.Text;
            SubscribersDS.Insert();
        }

        protected void SubscribersDS_Inserted(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Zero affected rows counts as failure; the message only suggests a duplicate email as
            // one possible cause.
            if (e.AffectedRows > 0)
            {
                Master.AddMessage("The subscriber was successfuly added.");
            }
            else
            {
                Master.AddError("Unable to add the new subscriber. The email might already exists.");
            }
        }

        protected void SubscribersGW_Rowdatabound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string currentGroupID = DataBinder.Eval(e.Row.DataItem, "GroupID").ToString();
                DropDownList tempList = (DropDownList)e.Row.FindControl("SelectGroupDD");

                if (tempList != null)
                {
                    // Every other item is deselected, since a DropDownList with more than one
                    // selected item throws when rendered.
                    for (int i = 0; i < tempList.Items.Count; i++)
                    {
                        if (tempList.Items[i].Value == currentGroupID)
                        {
                            tempList.Items[i].Selected = true;
                        }
                        else
                        {
                            tempList.Items[i].Selected = false;
                        }
                    }

                }
            }
        }


        protected void SubscribersGW_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            GridViewRow row = SubscribersGW.Rows[e.RowIndex];
            
            DropDownList tempList = (DropDownList)row.FindControl("SelectGroupDD");
            SubscribersDS.UpdateParameters["GroupID"].DefaultValue = tempList.SelectedValue;
        }
    }
}
