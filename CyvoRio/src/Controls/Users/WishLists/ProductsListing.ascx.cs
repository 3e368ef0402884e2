/*
 * Lists one page of the signed-in user's wish-list products. Page_Load reads the page number from
 * the query string and the user ID from the session, then counts the wish list. The pagination
 * helper turns the page, count and page size into a total page count and a row offset, and only
 * that slice is fetched. The products are then rendered as product user controls, and the
 * pagination control is given the current and total pages.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Caching;
using ASPMassFrontend;
using ASPMAssBase;
using GarlaRix;
using CyvoRio.Controls.Categories;

namespace CyvoRio.Controls.Users.WishLists
{
    public class ProductsListing : System.Web.UI.UserControl
    {
        protected HtmlGenericControl TopPlaceHolder;
        protected PlaceHolder ProductPlaceHolder;
        protected Pagination PaginationUC;

        protected int _userID = 0;
        protected int _productsCount = 0;
        protected int _totalPages = 0;
        protected int _pageID = 1;
        protected int _offset = 0;
        /// <summary>
        /// The page size comes from the CartProductsPerPage setting and is read each time the
        /// control is constructed.
        /// </summary>
        protected int _limit = ASPMAssBase.Configuration.GetKeyInt("CartProductsPerPage");
        private DataTable _productData;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(Request.QueryString["PageID"]))
            {
                // A PageID that does not parse leaves _pageID at 0, because int.TryParse sets its
                // output to 0 on failure.
                int.TryParse(Request.QueryString["PageID"], out _pageID);
            }
            else
            {
                _pageID = 1;
            }

            object sessionUserID = Session["UserID"];
            // A missing or non-numeric session value falls back to user 0, which is also what
            // Session_Start stores for a new session.
            if (sessionUserID == null || !int.TryParse(sessionUserID.ToString(), out _userID))
            {
                _userID = 0;
            }

            _productsCount = ASPMassFrontend.Users.CountProductsInWishList(_userID);

            _totalPages = ASPMassFrontend.Pagination.GetPages(_pageID, _productsCount, _limit, out _offset);

            _productData = ASPMassFrontend.Users.GetProductsInWishList(_userID,_offset, _limit);

            PopulateProducts();
            PopulatePages();
        }

        protected string GetSortString(ASPMassFrontend.Products.SortType sort)
        {
            switch (sort)
            {
                case ASPMassFrontend.Products.SortType.NameDown:
                    return "NameDown";
                case ASPMassFrontend.Products.SortType.NameUp:
                    return "NameUp";
                case ASPMassFrontend.Products.SortType.PriceDown:
                    return "PriceDown";
                case ASPMassFrontend.Products.SortType.PriceUp:
                    return "PriceUp";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds the image path from a directory ID derived from the product ID, so image a.jpg
        /// for product 123 becomes /Files/images/products/{GetDirectotyID(123)}/a.jpg. An empty
        /// name, or an ID that is zero, negative or not a number, yields the no-image picture.
        /// </summary>
        protected string ShowImageURL(string imageName, string prodID)
        {
            if (imageName.Length > 0)
            {
                int prodIDint = 0;
                int.TryParse(prodID, out prodIDint);
                if (prodIDint > 0)
                {
                    return string.Format("/Files/images/products/{0}/{1}", ASPMassFrontend.Tools.GetDirectotyID(prodIDint), imageName);
                }
                else
                    return "/Images/NoImage.jpeg";
            }
            else
                return "/Images/NoImage.jpeg";
        }

        private void PopulateProducts()
        {
            // Specifications, variants, stock and images for all listed products are fetched with
            // one call each, keyed by the combined ID string. They are then split per product with
            // DataTable.Select.
            string prodIDs = ASPMassFrontend.Products.MakeXMLIDs(_productData);
            DataTable spec = ASPMassFrontend.Products.GetProductsSpecifications(prodIDs);
            DataTable variants = ASPMassFrontend.Products.GetProductsVariants(prodIDs);
            DataTable stock = ASPMassFrontend.Products.GetProductsStock(prodIDs);
            DataTable images = ASPMassFrontend.Products.GetProductsImages(prodIDs);

            CyvoRio.Controls.Categories.Product productList;
            int prodID = 0;
            foreach (DataRow dr in _productData.Rows)
            {
                if (int.TryParse(dr["ProductID"].ToString(), out prodID))
                {
                    productList = (CyvoRio.Controls.Categories.Product)Page.LoadControl("~/Controls/Manufacturers/Product.ascx");
                    productList.ProductID = prodID;
                    productList.ProductDetails = dr;
                    productList.ProductSpecifications = spec.Select("ProductID=" + prodID.ToString());
                    productList.ProductVariants = variants.Select("ProductID=" + prodID.ToString());
                    // Only the first image row is passed on, and a product with no image rows
                    // leaves ProductImages unset.
                    if (images.Select("ProductID=" + prodID.ToString()).Length > 0)
                    {
                        productList.ProductImages = images.Select("ProductID=" + prodID.ToString())[0];
                    }
                    // SetDetails runs after all the data properties are set and before the control
                    // is added.
                    productList.SetDetails();

                    ProductPlaceHolder.Controls.Add(productList);
                }
            }
        }

        private void PopulatePages()
        {
            Pagination p = PaginationUC;
            p.TotalPages = _totalPages;
            p.PageID = _pageID;
            p.SetPages();
        }

    }
}
