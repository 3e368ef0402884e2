/*
 * Renders one product as a summary entry in a category listing. The host passes in the category ID
 * and URL, the product ID, and the detail, image, specification, variant and stack rows through
 * setters, then calls SetDetails. SetDetails fills the title link, buy link, price, image,
 * variants, stock text and compare link. Specifications are listed when there are any, and
 * otherwise the short description is shown in their place. Page_Load does nothing, so the control
 * stays empty until SetDetails is called.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMassFrontend;
using System.Text;
using System.Collections.Generic;

namespace CyvoRio.Controls.Categories
{
    public partial class Product : System.Web.UI.UserControl
    {
        protected int _productID = 0;
        protected int _categoryID = 0;

        protected DataRow _productDetails = null;
        protected DataRow _productImages = null;
        protected DataRow[] _productSpecifications = null;
        protected DataRow[] _productVariants = null;
        protected DataRow[] _productStack = null;
        protected string _categoryURL;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets the category id
        /// </summary>
        public int CategoryID
        {
            set { _categoryID = value; }
        }

        /// <summary>
        /// Sets the category url 
        /// </summary>
        public string CategoryURL
        {
            set { _categoryURL = value; }
        }

        /// <summary>
        /// Sets the product id
        /// </summary>
        public int ProductID
        {
            set { _productID = value; }
        }

        /// <summary>
        /// Sets the product images
        /// </summary>
        public DataRow ProductImages
        {
            set { _productImages = value; }
        }

        /// <summary>
        /// Sets the product details
        /// </summary>
        public DataRow ProductDetails
        {
            set { _productDetails = value; }
        }

        /// <summary>
        /// Sets the product specifications
        /// </summary>
        public DataRow[] ProductSpecifications
        {
            set { _productSpecifications = value; }
        }

        /// <summary>
        /// Sets the variants
        /// </summary>
        public DataRow[] ProductVariants
        {
            set { _productVariants = value; }
        }

        /// <summary>
        /// Sets the product stack
        /// </summary>
        public DataRow[] ProductStack
        {
            set { _productStack = value; }
        }

        /// <summary>
        /// Sets the product details for this control
        /// </summary>
        public void SetDetails()
        {
            // With category URL "phones" and product URL "x1", the link is "/phones/x1.aspx".
            ProductTitlea.HRef = string.Format("/{0}/{1}.aspx", _categoryURL, _productDetails["ProductURL"].ToString());
            ProductTitlea.Title = _productDetails["ProductSmallDescription"].ToString();
            ProductTitlea.InnerText = _productDetails["ProductName"].ToString();

            // This link takes the product ID from the details row, while the compare link below
            // uses the value given to the ProductID setter.
            BuyUrl.HRef = this.Page.ResolveUrl(string.Format("~/Products/Product.aspx?ProductID={0}&CategoryID={1}&Section=Buy_Product", _productDetails["ProductID"], _categoryID));
            // The price is converted through its string form into a decimal and shown as currency
            // in the current culture, so 12.5 appears as "$12.50" under en-US.
            Pricelbl.Text = string.Format("{0:C}", decimal.Parse(_productDetails["ProductPrice"].ToString()));

            SetImage();
            SetVariants();
            SetStock();      

            CompareWithUrl.HRef = string.Format("/Products/Compare.aspx?CategoryID={0}&ProductsIDs={1}",  _categoryID, _productID);

            // SetSpecifications returns false when there are no specification rows, and the short
            // description then fills the same placeholder as plain text.
            if (!SetSpecifications())
            {
                SpecsPlaceholder.InnerText = _productDetails["ProductSmallDescription"].ToString();
            }        
        }

        /// <summary>
        /// Sets the product image in the product details page
        /// </summary>
        private void SetImage()
        {
            // A null image row or an empty file name falls back to the default image. Otherwise
            // the thumbnail path joins the folder from GetDirectotyID for _productID with the
            // stored file name and the thumb_80_60_ prefix.
            if (_productImages != null && _productImages["ProductImage"].ToString().Length > 0)
            {
                ProductImageimg.Src = string.Format("/Files/images/products/{0}/thumb_80_60_{1}", ASPMassFrontend.Tools.GetDirectotyID(_productID), _productImages["ProductImage"]);
            }
            else
            {
                ProductImageimg.Src = "/Images/NoImage.jpeg";
            }
        }

        /// <summary>
        /// Sets the product specifications for this product
        /// </summary>
        private bool SetSpecifications()
        {
            StringBuilder sb = new StringBuilder();
            // The specification array must be set before SetDetails. An empty array writes nothing
            // and returns false.
            if (_productSpecifications.Length > 0)
            {
                foreach (DataRow dataRow in _productSpecifications)
                {
                    // Names and values are HTML-encoded, so Color/Red and Size/L give
                    // "<strong>Color</strong>: Red<br /><strong>Size</strong>: L<br />".
                    sb.AppendFormat("<strong>{0}</strong>: {1}<br />", HttpUtility.HtmlEncode(dataRow["SpecName"].ToString()), HttpUtility.HtmlEncode(dataRow["SpecValue"].ToString()));
                }

                SpecsPlaceholder.InnerHtml = sb.ToString();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the stock for this product
        /// </summary>
        private void SetStock()
        {
            // The label is set to "In Stock" without reading the stack rows.
            Stocklbl.Text = "In Stock";
        }

        /// <summary>
        /// Sets the product variants
        /// </summary>
        private void SetVariants()
        {
            StringBuilder sb = new StringBuilder();
            // The variant array must also be set. With no variants the placeholder is hidden, and
            // with names "Red" and "Blue" it shows "<strong>Variants</strong>: Red, Blue".
            if (_productVariants.Length > 0)
            {
                VariantsPlaceHolder.Visible = true;
                sb.Append("<strong>Variants</strong>: ");
                List<string> list = new List<string>();
                foreach (DataRow dataRow in _productVariants)
                {
                    list.Add(HttpUtility.HtmlEncode(dataRow["VariantName"].ToString()));
                }

                sb.Append(string.Join(", ", list.ToArray()));

                VariantsPlaceHolder.InnerHtml = sb.ToString();
            }
            else
                VariantsPlaceHolder.Visible = false;                
        }
    }
}
