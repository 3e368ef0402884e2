using System;
using System.Web.UI.WebControls;
using GarlaRix;

namespace CyvoRio.Tools
{
/// <summary>
/// Opened from the password reset letter: sets a new password for the account whose key the
/// link holds.
/// </summary>
public class ResetPassword : System.Web.UI.Page
{
    protected TextBox Passwordtb;
    protected Label Resultlbl;

    protected void Savebtn_Click(object sender, EventArgs e)
    {
        int userID = AdminUsers.GetLetterUserID(Request.QueryString["Key"], "passwordreset");
        if (userID == 0)
        {
            Resultlbl.Text = "The password reset link is not valid.";
        }
        else if (Passwordtb.Text.Length < 6)
        {
            Resultlbl.Text = "Password must be at least 6 characters.";
        }
        else
        {
            ASPMassFrontend.Passwords.UpdateUserIDPassword(userID, Passwordtb.Text);
            Resultlbl.Text = "Your password was changed. You may now login.";
        }
    }
}
}
