/*
 * Admin page for catalog options: it requires an admin login through the master page, adds a new
 * option from the form and opens that option's page, and tells the grid's delete which option to
 * remove using the clicked row's key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Options
{
    public partial class Options : System.Web.UI.Page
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
            Master.SetSectionName("Options");
        }

        /// <summary>
        /// Nothing is saved unless the name and description are non-empty and the type is positive;
        /// Int32.Parse throws if the selected type value is not numeric.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string optName = OptionName.Text;
            string optDesc = OptionDescription.Text;
            int optType = Int32.Parse(OptionType.SelectedValue);
            if (optName.Length > 0 && optDesc.Length > 0 && optType > 0)
            {
                int insertedOptionID = AdminOptions.AddOption(optName, optDesc, optType);
                // An ID of 0 or less leaves the admin on this page with no message.
                if (insertedOptionID > 0)
                {
                    Response.Redirect("Option.aspx?OptionID=" + insertedOptionID);
                }
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // This runs before the data source's delete, so copying the row's data key into the
            // OptionID parameter decides which option is removed.
            GetFieldsDataSource.DeleteParameters["OptionID"].DefaultValue = GridView1.DataKeys[e.RowIndex].Value.ToString();
        }
    }
}
