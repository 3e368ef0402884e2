/*
 * Admin page for editing one catalog option, chosen by the numeric OptionID query-string value.
 * Page_Load checks the login and reads the ID into optionID on every request. The name,
 * description and type label are filled from the database only on the first load. The two buttons
 * then either save the edited name and description, or add a new value and rebind the values grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ASPMAssBase;
using ASPMassFrontend;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Options
{
    public class Option : System.Web.UI.Page
    {
        protected TextBox OptionName;
        protected TextBox OptionDescription;
        protected Label OptionTypeLabel;
        protected Button UpdateButton;
        protected TextBox ValueName;
        protected Button AddValue;
        protected GridView GridView1;
        protected SqlDataSource OptionsValuesDataSource;

        private int optionID;

        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Options");

            // A missing or empty OptionID ends the response here, and a non-numeric one makes
            // int.Parse throw.
            if (string.IsNullOrEmpty(Request.QueryString["OptionID"]))
            {
                Response.End();
            }
            else
            {
                optionID = int.Parse(Request.QueryString["OptionID"]);
            }

            // Loading only on the first request keeps postbacks from overwriting what the user
            // typed before UpdateButton_Click1 reads it.
            if (!IsPostBack)
                GetOption(optionID);
        }

        protected void UpdateButton_Click1(object sender, EventArgs e)
        {
            string catName = OptionName.Text;
            string catDesc = OptionDescription.Text;
            int catID = int.Parse(Request.QueryString["OptionID"]);

            // If either the name or the description is empty, the update is skipped and no message
            // is shown.
            if (catName.Length > 0 && catDesc.Length > 0)
            {
                GarlaRix.AdminOptions.UpdateFIeld(catID, catName, catDesc);
            }
        }

        private void GetOption(int optionID)
        {
            DataTable dt = GarlaRix.AdminOptions.GetOption(optionID);
            DataRow dr = dt.Rows[0];

            OptionName.Text = dr["OptionName"].ToString();
            OptionDescription.Text = dr["OptionDescription"].ToString();
            OptionTypeLabel.Text = dr["OptionTypeName"].ToString();
        }

        protected void AddValue_Click(object sender, EventArgs e)
        {
            string valueName = ValueName.Text;

            bool ok = GarlaRix.AdminOptions.AddOptionValue(optionID, valueName);

            // Rebinding after the insert lets the grid show the newly added value.
            GridView1.DataBind();
        }
    }
}
