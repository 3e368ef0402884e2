/*
 * Shows one related product as a link with a delete button, keeping both product IDs in hidden
 * fields. When the owner set ProductID before the load, Page_Load writes the link, name and hidden
 * fields; while ProductID is still 0, it reads the IDs and name back from those fields so the
 * delete handler can use them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Products.Others
{
	public partial class RelatedProduct : System.Web.UI.UserControl
	{
		int productID = 0;
		int relatedProductID;
		string productName;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Zero is the field's starting value, so a nonzero ProductID means the owner supplied
			// the values during this request.
			if (productID == 0)
			{
				productID = int.Parse(ProductIDhf.Value);
				relatedProductID= int.Parse(RelatedProductIDhf.Value);
				productName = RelatedProductlb.InnerText;
			}
			else
			{
				RelatedProductlb.HRef = RelatedProductlb.ResolveUrl("~/Admin/Catalog/Products/Product.aspx?ProductID="+relatedProductID.ToString());
				RelatedProductlb.InnerText = productName;
				RelatedProductIDhf.Value = relatedProductID.ToString();
				ProductIDhf.Value = productID.ToString();
			}
		}
		
		public string ProductName
		{
			set
			{
				productName = value;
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
		public int RelatedProductID
		{
			get
			{
				return relatedProductID;
			}
			set
			{
				relatedProductID = value;
			}
		}

		protected void DeleteRelatedProduct_Click(object sender, EventArgs e)
		{
			AdminProducts.DeleteRelatedProduct(productID, relatedProductID);
			Parent.Controls.Remove(this);
		}
	}
}
