/*
 * Renders one product entry of a search result: its title link, thumbnail, price, variants,
 * specifications and a stock label. The parent assigns the detail row, the image row and the
 * specification and variant arrays through the setters, then calls SetDetails, which fills every
 * control. Page_Load does nothing, so nothing is shown until SetDetails runs. SetSpecifications
 * reports whether it wrote any specification; when it wrote none, the product's short description
 * fills the same area.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;

namespace CyvoRio.Controls.Search
{
    public class Product : System.Web.UI.UserControl
    {
        protected HtmlAnchor ProductTitlea;
        protected HtmlImage ProductImageimg;
        protected HtmlGenericControl SpecsPlaceholder;
        protected HtmlGenericControl VariantsPlaceHolder;
        protected Label Pricelbl;
        protected Label Stocklbl;

        #region Page properties

        protected int _productID = 0;

        public int SearchID
        {
            set { _searchID = value; }
        }
        protected int _searchID = 0;
        /// <summary>
        /// Set product ID
        /// </summary>
        public int ProductID
        {
            set { _productID = value; }
        }

        protected DataRow _productDetails = null;
        /// <summary>
        /// Set Product Default image
        /// </summary>
        public DataRow ProductImages
        {
            set { _productImages = value; }
        }
        protected DataRow _productImages = null;

        /// <summary>
        /// Set Product Details
        /// </summary>
        public DataRow ProductDetails
        {
            set { _productDetails = value; }
        }

        protected DataRow[] _productSpecifications = null;
        /// <summary>
        /// Set product Specifications
        /// </summary>
        public DataRow[] ProductSpecifications
        {
            set { _productSpecifications = value; }
        }

        protected DataRow[] _productVariants = null;
        /// <summary>
        /// Set product Variants
        /// </summary>
        public DataRow[] ProductVariants
        {
            set { _productVariants = value; }
        }

        protected DataRow[] _productStack = null;
        /// <summary>
        /// Set Product stack
        /// </summary>
        public DataRow[] ProductStack
        {
            set { _productStack = value; }
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

        }


        #region Set controls methods

        public void SetDetails()
        {
            // The link is a root-relative .aspx page built from the product's URL value, so
            // "blue-chair" becomes "/blue-chair.aspx". The short description serves as its
            // tooltip.
            ProductTitlea.HRef = String.Format("/{0}.aspx", _productDetails["ProductURL"].ToString());
            ProductTitlea.Title = _productDetails["ProductSmallDescription"].ToString();
            ProductTitlea.InnerText = _productDetails["ProductName"].ToString();
            // The price is parsed and then formatted as currency in the current culture;
            // decimal.Parse throws on a non-numeric value.
            Pricelbl.Text = String.Format("{0:C}", decimal.Parse(_productDetails["ProductPrice"].ToString()));
            SetImage();
            SetVariants();
            SetStock();
            if (!SetSpecifications())
            {
                SpecsPlaceholder.InnerText = _productDetails["ProductSmallDescription"].ToString();
            }
        }

        private void SetImage()
        {
            // A thumbnail is used only when an image row exists and names a file; otherwise a
            // fixed placeholder image is shown.
            if (_productImages != null && _productImages["ProductImage"].ToString().Length > 0)
            {
                // The path joins a directory ID derived from the product ID with the
                // "thumb_80_60_" prefix and the stored file name.
                ProductImageimg.Src = String.Format("/Files/images/products/{0}/thumb_80_60_{1}",
                    ASPMassFrontend.Tools.GetDirectotyID(_productID), _productImages["ProductImage"]);
            }
            else
            {
                ProductImageimg.Src = "/Images/NoImage.jpeg";
            }
        }

        private bool SetSpecifications()
        {            
            StringBuilder specsString = new StringBuilder();
            // The array has to be assigned before this call, because Length is read without a null
            // check.
            if (_productSpecifications.Length > 0)
            {
                foreach (DataRow specRow in _productSpecifications)
                    specsString.AppendFormat("<strong>{0}</strong>: {1}<br />", HttpUtility.HtmlEncode(specRow["SpecName"].ToString()), HttpUtility.HtmlEncode(specRow["SpecValue"].ToString()));

                SpecsPlaceholder.InnerHtml = specsString.ToString();
                return true;
            }
            return false;
        }

        private void SetVariants()
        {            
            StringBuilder variantString = new StringBuilder();
            // The variants array also has to be assigned first; with no variants the placeholder
            // is hidden.
            if (_productVariants.Length > 0)
            {
                VariantsPlaceHolder.Visible = true;
                variantString.Append("<strong>Variants</strong>: ");
                List<string> variants = new List<string>();
                foreach (DataRow variant in _productVariants)
                    variants.Add(HttpUtility.HtmlEncode(variant["VariantName"].ToString()));

                // The names are joined with commas, so variants "Red" and "Blue" give
                // "<strong>Variants</strong>: Red, Blue".
                variantString.Append(String.Join(", ", variants.ToArray()));
                VariantsPlaceHolder.InnerHtml = variantString.ToString();
            }
            else
                VariantsPlaceHolder.Visible = false;
        }

        private void SetStock()
        {
            // The label always reads "In Stock".
            Stocklbl.Text = "In Stock";
        }

        #endregion
    }
}
