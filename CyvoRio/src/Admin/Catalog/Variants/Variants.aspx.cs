/*
 * Admin list of variants with a form to add one. A variant is created only when the name and
 * description are filled and the chosen type is positive; the browser then goes to the new
 * variant's page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Catalog.Variants
{
    public partial class Variants : System.Web.UI.Page
    {
        public Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Variants");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            String VName = VariantName.Text;
            String VDescription = VariantDescription.Text;
            // int.Parse throws if the selected value is not a number, so the type list must hold
            // numeric values.
            int VType = int.Parse(VariantType.SelectedValue.ToString());

            if (VName.Length > 0 && VDescription.Length > 0 && VType > 0)
            {
                int variantID = GarlaRix.AdminVariants.AddVariant(VName, VDescription, VType);
                // A result of 0 or less from AddVariant keeps the admin on this page, with no
                // message.
                if(variantID > 0)
                {
                    Response.Redirect("Variant.aspx?VariantID=" + variantID);
                }
            }
        }
    }
}
