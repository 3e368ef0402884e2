/*
 * Lists users through UsersDS, whose SELECT text is rebuilt from the three filter boxes on every
 * request. It also lets an admin add a user by email and full name and then opens that user's
 * page. Filters combine with AND, and an empty box adds no condition.
 */
namespace CyvoRio.Admin.Users
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GarlaRix;
    using System.Text;

    public class Users : System.Web.UI.Page
    {
        protected LinkButton ToogleFilter;
        protected Panel FiltersPanel;
        protected TextBox EmailSearchtb;
        protected TextBox FullNameSearchtb;
        protected TextBox UserIDSearchtb;
        protected LinkButton SearchUserlkb;
        protected GridView UsersGV;
        protected SqlDataSource UsersDS;
        protected TextBox NewEmailAddresstb;
        protected TextBox FullNametb;
        protected Button AddNewUser;

        public Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Users");
            
            // Runs on every request, so the grid's query always matches the filter boxes' current
            // text, even after a postback that was not a search.
            MakeSearchString();

        }

        protected void AddNewUser_Click(object sender, EventArgs e)
        {
            int newUserID = 0;
            // Both boxes must be non-empty, and only an ID above zero leads to User.aspx;
            // otherwise the page stays as it is.
            if (NewEmailAddresstb.Text.Length > 0 && FullNametb.Text.Length > 0)
            {
                newUserID = AdminUsers.AddNewUser(NewEmailAddresstb.Text, FullNametb.Text);
                if (newUserID > 0)
                {
                    Response.Redirect("User.aspx?UserID=" + newUserID.ToString());
                }
            }


        }
        protected void ToogleFilter_Click(object sender, EventArgs e)
        {
            if (FiltersPanel.Visible)
            {
                FiltersPanel.Visible = false;
            }
            else
            {
                FiltersPanel.Visible = true;
            }

        }
        protected void SearchUserlkb_Click(object sender, EventArgs e)
        {
            MakeSearchString();
        }
        private void MakeSearchString()
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append("SELECT [UserID], [Email], [FullName], [Active] FROM [Users]");

            int paramertersCount = 0;

            // Cleared first so that repeated calls in one request start from an empty set instead
            // of adding the same names again.
            UsersDS.SelectParameters.Clear();

            if (EmailSearchtb.Text.Length > 0)
            {
                cmd.Append(" WHERE ([Email] LIKE '%' + @Email + '%')");
                UsersDS.SelectParameters.Add("Email", System.TypeCode.String, EmailSearchtb.Text);
                paramertersCount++;
            }

            if (UserIDSearchtb.Text.Length > 0)
            {
                if (paramertersCount == 0)
                    cmd.Append(" WHERE ([UserID] = @UserID )");
                else
                    cmd.Append(" AND ([UserID] = @UserID )");
                UsersDS.SelectParameters.Add("UserID", System.TypeCode.String, UserIDSearchtb.Text);
                paramertersCount++;
            }

            if (FullNameSearchtb.Text.Length > 0)
            {
                if (paramertersCount == 0)
                    cmd.Append(" WHERE ([FullName] LIKE '%' + @FullName + '%')");
                else
                    cmd.Append(" AND ([FullName] LIKE '%' + @FullName + '%')");
                UsersDS.SelectParameters.Add("FullName", System.TypeCode.String, FullNameSearchtb.Text);
                paramertersCount++;
            }

            cmd.Append(" ORDER BY [UserID] DESC");

            UsersDS.SelectCommand = cmd.ToString();
        }
    }
}
