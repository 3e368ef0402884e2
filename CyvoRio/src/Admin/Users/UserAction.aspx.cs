/*
 * Performs account actions for one user chosen by the UserID query value. Every request, postbacks
 * included, loads the user's email and active flag and shows only the matching link: a password
 * reset link for active users, or a resend-activation link for the rest. The handlers delete the
 * user, which needs a confirming checkbox, or send a welcome, activation or password reset letter,
 * each reporting in ActionStatuslbl.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using CyvoRio;
using CyvoRio.Admin;
using CyvoRio.Admin.Users;
using GarlaRix;

namespace CyvoRio.Admin.Users
{
    public partial class UserAction : System.Web.UI.Page
    {
        protected int userID;
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Users");
                // With no UserID the response ends here. A non-numeric value makes int.Parse
                // throw.
                if(String.IsNullOrEmpty(Request.QueryString["UserID"]))
                {
                    Response.End();
                }else
                {
                    userID = int.Parse(Request.QueryString["UserID"]);
                }

                // Takes the first row of the lookup, so the id must match a stored user.
                DataRow userData = AdminUsers.GetUserData(userID).Rows[0];
                this.Emaillbl.Text = userData["Email"].ToString();
                // The active flag is compared as the text of a boolean, so only "True" counts as
                // active.
                if (userData["Active"].ToString() == "True")
                {
                    this.ActivateUserActionlbl.Text = "Send password reset link";
                    this.ActivateUserActionlkb.Visible = false;
                }
                else
                {
                    this.ActivateUserActionlbl.Text = "Resend activation link";
                    this.PasswordResetlkb.Visible = false;
                }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // Deletion runs only when the checkbox is ticked. Otherwise only a message is shown.
            if (this.CheckDeleteckb.Checked)
            {
                if (AdminUsers.DeleteUser(this.userID))
                {
                    // The true argument ends the response after the redirect, so no status text is
                    // set on success.
                    Response.Redirect("Users.aspx", true);
                }
                else
                {
                    ActionStatuslbl.Text = "Deletetion failed";
                }
            }
            else
            {
                ActionStatuslbl.Text = "Check the checkbox first. User not deleted.";
            }
        }

        protected void ResendWelcomeLetterlb_Click(object sender, EventArgs e)
        {
            AdminUsers.SendWelcomeLetter(userID);
            ActionStatuslbl.Text = "Welcome letter sent";
        }

        protected void ActivateUserActionlkb_Click(object sender, EventArgs e)
        {
            AdminUsers.SendActivationLetter(userID);
            ActionStatuslbl.Text = "Activation letter sent";
        }

        protected void PasswordResetlkb_Click(object sender, EventArgs e)
        {
            AdminUsers.SendPasswordReset(userID);
            ActionStatuslbl.Text = "Password link sent";
        }
    }
}
