/*
 * Edits one product variant shown as a select box: its price, its list of values and its removal.
 * The host sets ProductID and VariantdRow before Page_Load. On the first request, or whenever the
 * row is set again, Page_Load shows the row and writes both IDs to hidden fields. On other
 * postbacks it reads the IDs back from those fields for the click handlers.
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
    public partial class SelectBoxSource : System.Web.UI.UserControl
    {
        private int productID;
        private int variantID;
        private DataRow variantRow;

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a first request VariantdRow must already be set, because its columns are read
            // here without a null check.
            if (!IsPostBack || (variantRow != null))
            {
                VariantdName.Text = variantRow["VariantName"].ToString();
                ProdIDhf.Value = productID.ToString();
                variantID = int.Parse(variantRow["VariantID"].ToString());
                VariantIDhf.Value = variantRow["VariantID"].ToString();
                VariantPrice.Text = variantRow["VariantPrice"].ToString();

            }
            else
            {
                // The hidden fields come back with the posted form, so the IDs are restored even
                // when the host does not set the row again.
                productID = int.Parse(ProdIDhf.Value);
                variantID = int.Parse(VariantIDhf.Value);
            }
        }

        /// <summary>
        /// Sets the Attribure info
        /// </summary>
        public DataRow VariantdRow
        {
            set
            {
                variantRow = value;
            }
            get
            {
                return variantRow;
            }
        }

        /// <summary>
        /// Sets the productID
        /// </summary>
        public int ProductID { set { productID = value; } get { return productID; } }

        /// <summary>
        /// Update Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            // decimal.Parse uses the current culture and throws on non-numeric text, in which case
            // no price is saved.
            decimal variantPrice = decimal.Parse(VariantPrice.Text);

            AdminProducts.UpdateProductVariantPrice(productID, variantID, variantPrice);
        }
        /// <summary>
        /// Delete Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            AdminProducts.DeleteProductVariant(productID, variantID);
            // The grandparent must hold a GridView with ID VariantsGrid. It is rebound so the
            // deleted variant leaves the list, and then this control removes itself from its
            // parent.
            GridView VariantsGrid = (GridView)Parent.Parent.FindControl("VariantsGrid");
            VariantsGrid.DataBind();
            Parent.Controls.Remove(this);
        }

        /// <summary>
        /// Shows or hides the variant values editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EditValues_Click(object sender, EventArgs e)
        {
            // Panel visibility and grid enablement switch together, so the values grid is only
            // enabled while it is shown.
            if (ValuesPanel.Visible)
            {
                ValuesPanel.Visible = false;
                VariantValuesGV.Enabled = false;
            }
            else
            {
                ValuesPanel.Visible = true;
                VariantValuesGV.Enabled = true;
            }
        }
        /// <summary>
        /// Adds a new value to the variant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddFieldlb_Click(object sender, EventArgs e)
        {
            string fieldValue = NewFieldValuetb.Text;

            AdminProducts.AddProductVariantValue(productID, variantID, fieldValue);

            // Rebinding makes the grid show the value just added.
            VariantValuesGV.DataBind();
        }
    }
}
