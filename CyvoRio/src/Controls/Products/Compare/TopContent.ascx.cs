/*
 * User control that renders the product comparison table as one HTML string. The host sets
 * ProductsData, ProductsImages, ProductsVariants, CategoryData, CategoryID and ProductIDs before
 * Page_Load. Page_Load counts the products and calls ShowDescription. ShowDescription writes seven
 * rows with one spacer cell and one content cell per product, and looks up each product's image
 * and variants by ProductID in the side tables. ShowImageURL and ShowRemoveLink build the
 * addresses used in those cells.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CyvoRio;


namespace CyvoRio.Controls.Products.Compare
{
    public partial class TopContent : System.Web.UI.UserControl
    {
		/// <summary>
		/// The number of product rows, set in Page_Load and used to size the Variants label row.
		/// </summary>
		private int idsCount = 0;
		private int _categoryID = 0;
		protected List<string> _productIDs = new List<string>();

		private DataTable _productsData;
		private DataTable _productsStock;
		private DataTable _productsImages;
		private DataTable _productsVariants;
		private DataRow _categoryData;

		protected void Page_Load(object sender, EventArgs e)
        {            
			// ProductsData must already be set here, because every row of the table is built from
			// it.
			idsCount = _productsData.Rows.Count;

			ShowDescription();            
        }

		//// PROPERTIES
		public int CategoryID
		{
			set 
			{ 
				_categoryID = value;
			}
		}

		public List<string> ProductIDs
		{
			set { _productIDs = value; }
			get { return _productIDs; }
		}

		public DataTable ProductsStock
		{
			set 
			{ 
				_productsStock = value;
			}
		}

		public DataRow CategoryData
		{
			set 
			{ 
				_categoryData = value;
			}
		}

		public DataTable ProductsImages
		{
			set { _productsImages = value; }
		}
		
		public DataTable ProductsVariants
		{
			set { _productsVariants = value; }
		}

		public DataTable ProductsData
		{
			set { _productsData = value; }
		}
		//// PROPERTIES

		// populate the board
		public void ShowDescription()
		{
			DataRow[] productStock;

			StringBuilder product = new StringBuilder();

			// HEADER
			product.Append("<tr>");
			// rowspan 7 makes this cell span the header, image, stock, variant label, variant
			// list, price and remove rows, so later rows need no label cell of their own.
			product.Append("<td rowspan=\"7\" ><strong>Informations</strong></td>");

			foreach (DataRow dr in _productsData.Rows)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
			
				// make product URL
				product.AppendFormat(
					"<td><a href=\"/{0}/{1}.aspx\">{2}</a></td>",
					HttpUtility.HtmlEncode(_categoryData["CategoryURL"].ToString()),
					HttpUtility.HtmlEncode(dr["ProductURL"].ToString()),
					HttpUtility.HtmlEncode(dr["ProductName"].ToString()));
			}

			// This closing cell also spans all seven rows, matching the label cell on the left.
			product.Append("<td rowspan=\"7\">&nbsp;</td>");
			product.Append("</tr>");
			// HEADER

			// IMAGE
			product.Append("<tr>");
			foreach (DataRow dr in _productsData.Rows)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				// Select filters the image table by product ID. Only the first match is shown, at
				// width 180, and a product with no image gets the placeholder.
				productStock = _productsImages.Select("ProductID=" + dr["ProductID"].ToString());
				if ( productStock.Length > 0 )
					product.AppendFormat(
						"<td align=\"center\"><img src=\"{0}\" width=\"180\" /></td>",
						ShowImageURL(productStock[0]["ProductImage"].ToString(), dr["ProductID"].ToString()));
				else
					product.AppendFormat(
						"<td align=\"center\"><img src=\"{0}\" /></td>",
						ShowImageURL("", dr["ProductID"].ToString()));
			}
			product.Append("</tr>");
			// IMAGE

			// STOCK
			product.Append("<tr>");
			foreach (DataRow dr in _productsData.Rows)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				// The stock row gives each product an empty cell, so the columns stay aligned with
				// the other rows.
				product.AppendFormat("<td>{0}</td>", "");
			}
			product.Append("</tr>");
			// STOCK

			// VARIANTS
			product.Append("<tr>");
			// Runs idsCount times, once per product, so the label row has as many cells as the
			// others.
			for (int i = 1; i <= idsCount; i++)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				product.Append("<td>Variants</td>");
			}
			product.Append("</tr>");

			product.Append("<tr>");
			foreach (DataRow dr in _productsData.Rows)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				productStock = _productsVariants.Select("ProductID=" + dr["ProductID"].ToString());
				if (productStock.Length > 0)
				{
					product.Append("<td>");
					foreach (DataRow _ps in productStock)
					{
						// Variant names are HTML-encoded and written into one cell, each followed
						// by a space; a product with no variants shows "Base variant".
						product.Append(HttpUtility.HtmlEncode(_ps["VariantName"].ToString()) + " ");
					}
					product.Append("</td>");
				}
				else
					product.Append("<td>Base variant</td>");
			}
			product.Append("</tr>");
			// VARIANTS

			// PRICE
			product.Append("<tr>");
			foreach (DataRow dr in _productsData.Rows)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				// {0:C} formats the price as currency in the current culture.
				product.AppendFormat("<td>Price: {0:C}</td>", dr["ProductPrice"]);
			}
			product.Append("</tr>");
			// PRICE

			// REMOVE
			product.Append("<tr>");
			foreach (DataRow dr in _productsData.Rows)
			{
				product.Append("<td width=\"10\" bgcolor=\"#E9ECF3\" >&nbsp;</td>");
				product.AppendFormat("<td><a href=\"{0}\">remove</a></td>", ShowRemoveLink(dr["ProductID"].ToString()));
			}
			product.Append("</tr>");
			// REMOVE


			// add HTML to control output
			this.Controls.Add(new LiteralControl(product.ToString()));
		}

        /// <summary>
        /// A thumbnail path needs both an image name and a positive product ID, and if either is
        /// missing the placeholder image is used. The folder comes from GetDirectotyID for that ID.
        /// </summary>
        protected string ShowImageURL(string imageName, string prodID)
        {
            if (imageName.Length > 0)
            {
                int intProdId = 0;
                Int32.TryParse(prodID, out intProdId);
                if (intProdId > 0)
                {
                    return String.Format("/Files/images/products/{0}/thumb_180_135_{1}", ASPMassFrontend.Tools.GetDirectotyID(intProdId), imageName);
                }
                else
                {
                    return "/Images/NoImage.jpeg";
                }
            }
            else
            {
                return "/Images/NoImage.jpeg";
            }
        }

		protected string ShowRemoveLink(string productID)
		{
			// make link without productID
			List<string> t = new List<string>(this._productIDs);
			// Only the first matching ID is removed, and an ID not in the list leaves it
			// unchanged. For example, IDs 4, 9 and 12 with product 9 give ProductsIDs=4-12.
			t.Remove(productID);

			//Remove, then rejoin what's left
			return String.Format(
				"/Products/Compare.aspx?CategoryID={0}&ProductsIDs={1}", 
				_categoryID, 
				String.Join("-", t.ToArray()));
		}

		// used to define product stock
		private String SetStock(DataRow[] productStack)
		{
			// Only the first row is read. A value of 0 or an unparsable value gives "Out of
			// Stock", anything below 3 (negatives included) gives "Critical Stock", and higher
			// values give "In Stock". An empty array gives "Stock not configured".
			int stock = 0;
			if (productStack.Length > 0)
			{
				Int32.TryParse(productStack[0]["StockStatus"].ToString(), out stock);
				
				if (stock == 0)
				{
					return "Out of Stock";
				}
				else if (stock < 3)
				{
					return "Critical Stock";
				}
				else
				{
					return "In Stock";
				}
			}
			else
				return "Stock not configured";
		}
	}
}
