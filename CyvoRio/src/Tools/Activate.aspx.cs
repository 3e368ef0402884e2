using System;
using System.Web.UI.WebControls;
using GarlaRix;

namespace CyvoRio.Tools
{
/// <summary>
/// Opened from the activation letter: makes active the account whose key the link holds.
/// </summary>
public class Activate : System.Web.UI.Page
{
    protected Label Resultlbl;

    protected void Page_Load(object sender, EventArgs e)
    {
        int userID = AdminUsers.GetLetterUserID(Request.QueryString["Key"], "activation");
        if (userID > 0)
        {
            ASPMassFrontend.Users.UpdateUserValidity(userID, true);
            Resultlbl.Text = "Your account is active. You may now login.";
        }
        else
        {
            Resultlbl.Text = "The activation link is not valid.";
        }
    }
}
}
