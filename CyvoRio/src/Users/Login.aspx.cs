/*
 * Signs users in and registers new accounts for the storefront. Login checks the email and
 * password, then the account's Active flag. On success it stores the user's ID, email, name and a
 * "Yes" marker in session before redirecting, and Page_Load sends users who already carry that
 * marker straight to the users area. Registration checks the email, the password length and the
 * name in turn, creates the user and stores the password. It then either activates the account or
 * sends an activation letter, depending on the ActivateNewUsers setting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ASPMassFrontend;
using ASPMAssBase;
using GarlaRix;
using ASPMassPayment;
using System.Security.Cryptography;


namespace CyvoRio.Users
{
    public partial class Login : System.Web.UI.Page
    {
        public Front Master { get { return (Front)base.Master; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The "Yes" marker checked here is the value written by Loginbtn_Click.
            if (Session["LogedIn"] != null && Session["LogedIn"].ToString() == "Yes")
            {
                Response.Redirect(this.Page.ResolveUrl("~/Users/"));
            }

            this.Title = "Login";
        }


        protected void JoinNowbtn_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure, so a free email with a
            // five-character password reports only the length error.
            if (Passwords.GetUserIDFromEmail(NewEmailtb.Text) > 0)
            {
                Master.AddError("Email is already in use");
            }
            else if (Passwordtb.Text.Length < 6)
            {
                Master.AddError("Password must be at least 6 characters.");
            }
            else if (FullNametb.Text.Length == 0)
            {
                Master.AddError("Full name is incorect.");
            }
            else
            {
                int userid = AdminUsers.AddNewUser(NewEmailtb.Text, FullNametb.Text);
                // The password is stored in a separate call, keyed by the new user's ID.
                Passwords.UpdateUserIDPassword(userid, Passwordtb.Text);
                if (Configuration.GetKeyBool("ActivateNewUsers"))
                {
                    ASPMassFrontend.Users.UpdateUserValidity(userid, true);
                    Master.AddMessage("Username has been added and you might login now.");
                }
                else { 
                    ASPMassFrontend.Users.UpdateUserValidity(userid, false);
                    GarlaRix.AdminUsers.SendActivationLetter(userid);
                    Master.AddMessage("Username has been added but must be validated first.");
                }

                Response.Redirect("Joined.aspx", true);
            }

        }
        protected void Loginbtn_Click(object sender, EventArgs e)
        {

            int userid = 0;
            // A result above 0 means the email and password matched a user.
            userid = Passwords.GetUserIDFromEmailAndPassword(LoginEmailtb.Text, LoginPassword.Text);
            if (userid > 0)
            {
                DataTable data = ASPMassFrontend.Users.GetUserData(userid);
                if (data.Rows.Count > 0)
                {
                    if (data.Rows[0]["Active"].ToString() == "True")
                    {
                        Session["LogedIn"] = "Yes";
                        Session["UserID"] = userid;
                        Session["Email"] = data.Rows[0]["Email"].ToString();
                        Session["FullName"] = data.Rows[0]["FullName"].ToString();
                        Response.Redirect("/Users/Orders.aspx", true);
                    }
                    else
                    {
                        Master.AddError("Username exists but has not yet been enabled");
                    }
                }
                // Reached when no row came back or the account is inactive; an active user never
                // gets here because Redirect with true ends the request.
                Response.Write("Unable to get the user data");

            }
            else if (Passwords.GetUserIDFromEmail(LoginEmailtb.Text)>0)
            {
                Master.AddError("Email is register but password is wrong.");
            }
            else
            {
                Master.AddError("Both email and password are wrong.");
            }
        }
    }
}
