/*
 * User control that edits one product variant: its default value and price, with a delete option.
 * When a variant row is supplied, or on the first request, the fields and hidden ids come from
 * that row. Otherwise the product and variant ids are read back from the hidden fields. The update
 * and delete handlers rely on those ids being in place by then.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Products.Variants
{
    public partial class Textbox : System.Web.UI.UserControl
    {
        DataRow variantRow = null;

        private int productID;
        private int variantID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The row takes priority whenever it is set, even on a postback. On a first request
            // the caller must set VariantdRow before load.
            if (!IsPostBack || variantRow != null)
            {
                this.VariantdName.Text = this.variantRow["VariantName"].ToString();
                this.VariantValue.Text = this.variantRow["VariantValue"].ToString();
                this.ProdIDhf.Value = productID.ToString();
                this.VariantIDhf.Value = this.variantRow["VariantID"].ToString();
                // variantID is kept as a field so the button handlers can use it without the row.
                variantID = Convert.ToInt32(this.variantRow["VariantID"]);
                this.VariantPrice.Text = this.variantRow["VariantPrice"].ToString();
            }
            else
            {
                productID = int.Parse(this.ProdIDhf.Value);
                variantID = int.Parse(this.VariantIDhf.Value);
            }
        }

        public DataRow VariantdRow
        {
            get { return variantRow; }
            set { variantRow = value; }
        }

        public int ProductID
        {
            set
            {
                productID = value;
            }
            get
            {
                return productID;
            }
        }

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            // decimal.Parse throws on text that is not a number, and then neither update runs. The
            // price is written before the default value.
            decimal price = decimal.Parse(this.VariantPrice.Text);
            string value = this.VariantValue.Text;
            AdminProducts.UpdateProductVariantPrice(productID, variantID, price);
            AdminProducts.UpdateProductVariantDefaultValue(productID, variantID, value);
        }
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            AdminProducts.DeleteProductVariant(productID, variantID);
            // After the variant is deleted, the control removes itself from its parent so it no
            // longer renders.
            this.Parent.Controls.Remove(this);
        }
    }
}
