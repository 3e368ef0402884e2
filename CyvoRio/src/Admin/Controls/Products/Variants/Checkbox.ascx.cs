/*
 * Shows one product variant with an editable price and is added as a dynamic control. When the
 * parent supplies the variant row, Page_Load fills the label and price and saves product and
 * variant IDs in hidden fields. Otherwise, on a postback, the IDs are read back from those fields
 * so the update and delete buttons still work.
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

namespace CyvoRio.Admin.Controls.Products.Variants
{
    public class Checkbox : System.Web.UI.UserControl
    {
        protected Label VariantdName;
        protected CheckBox VariantValue;
        protected HiddenField VariantIDhf;
        protected HiddenField ProdIDhf;
        protected TextBox VariantPrice;
        protected LinkButton Updatebtn;
        protected LinkButton Deletebtn;

        private int productID;
        private int variantID;
        private DataRow variantRow = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any request where the parent set VariantdRow is handled like a first load; on first
            // load a row is required, since it is read without a null check.
            if (!IsPostBack || variantRow != null)
            {
                VariantdName.Text = variantRow["VariantName"].ToString();
                ProdIDhf.Value = productID.ToString();
                VariantIDhf.Value = variantRow["VariantID"].ToString();
                variantID = int.Parse(VariantIDhf.Value);
                VariantPrice.Text = variantRow["VariantPrice"].ToString();
            }
            else
            {
                // Restores the IDs saved in hidden fields on the earlier render.
                productID = int.Parse(ProdIDhf.Value);
                variantID = int.Parse(VariantIDhf.Value);
            }
        }
        public DataRow VariantdRow
        {
            get { return variantRow; }
            set { variantRow = value; }
        }
        
        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }
        //calls function in Admin data layer library that updates price for product variant
        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            // decimal.Parse throws on text that is not a number, and the price is then not
            // updated.
            decimal price = decimal.Parse(VariantPrice.Text);
            AdminProducts.UpdateProductVariantPrice(productID, variantID,price);
        }

        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            //calls function in Admin data layer library that deletes product variant
            AdminProducts.DeleteProductVariant(productID, variantID);
            //find and update grid view
            GridView gv = (GridView)this.Parent.Parent.FindControl("VariantsGrid");
            // The grandparent must hold a GridView with ID VariantsGrid; it is rebound so it
            // reflects the delete before this control removes itself.
            gv.DataBind();
            //remove controlfrom its parent
            this.Parent.Controls.Remove(this);
        }
    }
}
