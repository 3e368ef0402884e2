/*
 * Edits one product variant: its price, its list of values, or its removal. Page_Load fills the
 * controls from the variant row the owner supplies and keeps the product and variant IDs in hidden
 * fields; on a postback without a row it reads those IDs back, and the click handlers act on them
 * through AdminProducts.
 */
using System;
using System.Web.UI.WebControls;
using GarlaRix;
using System.Data;

namespace CyvoRio.Admin.Controls.Products.Variants
{
	public partial class MultiSelectBoxSource : System.Web.UI.UserControl
	{
		int productID;
		int variantID;
		DataRow variantRow;

		protected void Page_Load(object sender, EventArgs e)
		{
		   // A row supplied during a postback refills the controls and the IDs from that row
		   // instead of from the hidden fields.
		   if (!IsPostBack || variantRow != null)
            {
                VariantdName.Text = variantRow["VariantName"].ToString();

                ProdIDhf.Value = productID.ToString();
                variantID = int.Parse(variantRow["VariantID"].ToString());
                VariantIDhf.Value = variantRow["VariantID"].ToString();
                VariantPrice.Text = variantRow["VariantPrice"].ToString();

            }
            else
            {
                // Get the product ID
                productID = int.Parse(ProdIDhf.Value);

                // Get the Variant ID
                variantID = int.Parse(VariantIDhf.Value);
            }
		}

		public DataRow VariantdRow
		{
			get
			{
				return variantRow;
			}
			set
			{
				variantRow = value;
			}
		}
		public int ProductID
		{
			get
			{
				return productID;
			}
			set
			{
				productID = value;
			}

		}
		protected void Updatebtn_Click(object sender, EventArgs e)
		{
			// decimal.Parse throws on text that is not a number, and the price is then not saved.
			decimal variantPrice = decimal.Parse(VariantPrice.Text);

			AdminProducts.UpdateProductVariantPrice(productID, variantID, variantPrice);
		}

		protected void Deletebtn_Click(object sender, EventArgs e)
		{
			AdminProducts.DeleteProductVariant(productID, variantID);
			// The variants grid is found by the name VariantsGrid two levels up and rebound, so
			// the deleted variant drops out of it before this control removes itself.
			GridView vGV = (GridView)Parent.Parent.FindControl("VariantsGrid");
			vGV.DataBind();
			Parent.Controls.Remove(this);
		}

		protected void EditValues_Click(object sender, EventArgs e)
		{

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

		protected void AddFieldlb_Click(object sender, EventArgs e)
		{
			string valueName = NewFieldValuetb.Text;
			AdminProducts.AddProductVariantValue(productID, variantID, valueName);
			VariantValuesGV.DataBind();
		}
	}
}
