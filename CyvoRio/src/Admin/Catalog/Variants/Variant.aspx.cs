/*
 * Edits one variant, given by the VariantID query-string value. First load fills the name,
 * description and type label; the update button saves name and description; adding a value stores
 * it and rebinds GridView1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Variants
{
    public class Variant : System.Web.UI.Page
    {
        /// <summary>
        /// Parsed from the query string on every request, so AddValue_Click can use it on postback.
        /// </summary>
        private int variantID = 0;

        protected TextBox VariantName;
        protected TextBox VariantDescription;
        protected Label VariantTypeLabel;
        protected Button UpdateButton;
        protected TextBox ValueName;
        protected Button AddValue;
        protected GridView GridView1;
        protected SqlDataSource VariantsValuesDataSource;
       
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Variants");

            if (string.IsNullOrEmpty(Request.QueryString["VariantID"]))
            {
                Response.End();
            }
            else
            {
                variantID = int.Parse(Request.QueryString["VariantID"]);
            }

            // The form is filled only on first load, so posted edits are not overwritten before
            // the click handlers read them.
            if(!IsPostBack)
                GetVariant(variantID);
        }

        public new Master Master { get { return (Master)base.Master; } }

        protected void UpdateButton_Click1(object sender, EventArgs e)
        {
            string variantName = VariantName.Text;
            string variantDescription = VariantDescription.Text;

            //update information
            int variantID = int.Parse(Request.QueryString["VariantID"]);
            // Nothing is saved unless both name and description are non-empty.
            if (variantName.Length > 0 && variantDescription.Length > 0)
            {
                AdminVariants.UpdateFIeld(variantID, variantName, variantDescription);
            }
        }

        private void GetVariant(int variantID)
        {
            DataTable variant = AdminVariants.GetVariant(variantID);
            // An unknown VariantID gives no rows, and Rows[0] throws.
            DataRow row = variant.Rows[0];

            VariantName.Text = row["VariantName"].ToString();
            VariantDescription.Text = row["VariantDescription"].ToString();
            VariantTypeLabel.Text = row["VariantTypeName"].ToString();
        }

        protected void AddValue_Click(object sender, EventArgs e)
        {
            string name = ValueName.Text;
            bool added = AdminVariants.AddVariantValue(variantID,name);
            // Rebinding reloads the grid from its data source so the new value appears.
            GridView1.DataBind();
        }
    }
}
