/*
 * Renders one product card in a manufacturer listing: a linked title, a formatted price, a
 * thumbnail, variant names, a stock label, and either the specifications or the short description.
 * The host sets the write-only properties and then calls SetDetails, which does all the work;
 * Page_Load does nothing. ProductDetails, ProductSpecifications and ProductVariants must be set
 * before SetDetails is called. ProductImages and ProductStack may stay null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace CyvoRio.Controls.Manufacturers {

    public partial class Product : System.Web.UI.UserControl 
    {
        protected int _productID = 0;
        protected int _categoryID = 0;
        protected string _categoryURL;
        protected DataRow _productDetails = null;
        protected DataRow _productImages = null;
        protected DataRow[] _productSpecifications = null;
        protected DataRow[] _productVariants = null;
        protected DataRow[] _productStack = null;

        protected void Page_Load(object sender, EventArgs e) {
        }

        public int CategoryID 
        {
            set { _categoryID = value; }
        }

        public string CategoryURL 
        {
            set { _categoryURL = value; }
        }

        public int ProductID {
            set { _productID = value; }
        }

        public DataRow ProductImages {
            set { _productImages = value; }
        }
        
        public DataRow ProductDetails {
            set { _productDetails = value; }
        }

        public DataRow[] ProductSpecifications {
            set { _productSpecifications = value; }
        }

        public DataRow[] ProductVariants {
            set { _productVariants = value; }
        }
        
        public DataRow[] ProductStack {
            set { _productStack = value; }
        }
       
        public void SetDetails() 
        {
            ProductTitlea.HRef = String.Format("/{0}.aspx", _productDetails["ProductURL"].ToString());
            ProductTitlea.Title =_productDetails["ProductSmallDescription"].ToString();
            ProductTitlea.InnerText = _productDetails["ProductName"].ToString();
            // The price text is parsed and then shown in the {0:C} currency format of the current
            // culture; for example, 12.5 shows as $12.50 under en-US.
            Pricelbl.Text = String.Format("{0:C}",decimal.Parse(_productDetails["ProductPrice"].ToString()));

            SetImage();
            SetVariants();
            SetStock();
            // SetSpecifications returns false when there are no specification rows. The short
            // description then fills the same placeholder.
            if (!SetSpecifications()) 
            {
                SpecsPlaceholder.InnerText = _productDetails["ProductSmallDescription"].ToString();
            }
        }

        private void SetImage() {
            if (_productImages!=null && _productImages["ProductImage"].ToString().Length > 0) {
                // Thumbnails sit under a per-product directory from GetDirectotyID, and their file
                // name is prefixed with thumb_80_60_. When there is no image row or the image name
                // is empty, the card falls back to NoImage.jpeg.
                ProductImageimg.Src = String.Format("/Files/images/products/{0}/thumb_80_60_{1}", ASPMassFrontend.Tools.GetDirectotyID(_productID), _productImages["ProductImage"]);
            }
            else 
            {
                ProductImageimg.Src = "/Images/NoImage.jpeg";
            }
        }

        private bool SetSpecifications() 
        {
            StringBuilder sb = new StringBuilder();
            // Returns whether any specification row was written; SetDetails uses this to choose
            // between the specifications and the description.
            if (_productSpecifications.Length > 0) 
            {
                foreach (DataRow row in _productSpecifications) 
                {
                    // Specification names and values are HTML-encoded before being written into HTML.
                    sb.AppendFormat("<strong>{0}</strong>: {1}<br />", HttpUtility.HtmlEncode(row["SpecName"].ToString()), HttpUtility.HtmlEncode(row["SpecValue"].ToString()));
                }
                SpecsPlaceholder.InnerHtml = sb.ToString();
                return true;
            }
            return false;
        }

        private void SetVariants() {
            StringBuilder sb = new StringBuilder();
            if (_productVariants.Length > 0) {
                VariantsPlaceHolder.Visible = true;
                sb.Append("<strong>Variants</strong>: ");
                List<string> variants= new List<string>();
                foreach (DataRow row in _productVariants) {
                    variants.Add(HttpUtility.HtmlEncode(row["VariantName"].ToString()));
                }
                // Encoded names are joined with commas; for example, Red and Blue give
                // "<strong>Variants</strong>: Red, Blue". When there are no variants, the
                // placeholder is hidden instead.
                sb.Append(String.Join(", ", variants.ToArray()));
            VariantsPlaceHolder.InnerHtml = sb.ToString();
            }
            else 
            {
                VariantsPlaceHolder.Visible = false;
            }
        }

        private void SetStock() 
        {
            // StockStatus of the first stock row is mapped to a label. 0, or text that does not
            // parse, gives Out of Stock; 1 or 2 gives Critical Stock; 3 and above gives In Stock.
            // Negative values also land in Critical Stock. With no stock rows, the label keeps its
            // markup text.
            int stockStatus = 0;
            if (_productStack!=null && _productStack.Length > 0) 
            {
                int.TryParse(_productStack[0]["StockStatus"].ToString(), out stockStatus);
                if (stockStatus == 0) 
                {
                    Stocklbl.Text = "Out of Stock";
                }
                else if (stockStatus < 3) 
                {
                    Stocklbl.Text = "Critical Stock";
                }
                else 
                {
                    Stocklbl.Text = "In Stock";
                }
            }
        }
    }
}
