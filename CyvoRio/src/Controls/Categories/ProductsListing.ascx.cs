/*
 * Renders one page of a category's products. Page_Load reads the category and page from the
 * hosting Category page, counts the products to get the page count and row offset, and fetches
 * that slice of rows, sorted when a Sort value is in the query string. It then adds a Product
 * control per row, fills the Pagination control and sets the four sort links. AddProducts is
 * static so FirstPageProducts can reuse it with its own placeholder and rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Categories
{
    /// <summary>
    /// Paged, sortable listing of the products of the Category page's category.
    /// </summary>
    public partial class ProductsListing : System.Web.UI.UserControl
    {
        protected int _categoryID = 0;
        protected int _productsCount = 0;
        protected int _totalPages = 0;
        protected int _pageID = 1;
        protected int _offset = 0;
        protected ASPMassFrontend.Products.SortType _sortType = ASPMassFrontend.Products.SortType.NotSet;
        /// <summary>
        /// Page size, read from the CartProductsPerPage configuration key when the control is
        /// constructed; it goes to both the page count and the product query.
        /// </summary>
        protected int _limit = ASPMAssBase.Configuration.GetKeyInt("CartProductsPerPage");
        private DataTable _productData;
        /// <summary>
        /// The category's CategoryURL; links are built as "/{URL}/...".
        /// </summary>
        protected string _URL;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The category and page come from the hosting Category page.
            _pageID = ((CyvoRio.Categories.Category)this.Page).PageID;
            // Casting Page to Category ties this control to that page; hosted anywhere else, the
            // cast throws InvalidCastException.
            _categoryID = ((CyvoRio.Categories.Category)this.Page).CategoryID;
            // Rows[0] assumes the category exists; the Category page redirects away for unknown
            // IDs before it loads this control.
            _URL = ASPMassFrontend.Sections.GetSection(_categoryID).Rows[0]["CategoryURL"].ToString();
            _productsCount = ASPMassFrontend.Products.CountProductsInCategory(_categoryID);

            // GetPages returns the page count and sets _offset, which both product queries below
            // take together with _limit.
            _totalPages = ASPMassFrontend.Pagination.GetPages(_pageID, _productsCount, _limit, out _offset);
            if (!String.IsNullOrEmpty(Request.QueryString["Sort"]))
            {
                // A Sort value that matches no case leaves _sortType at NotSet, which is still
                // passed to the sorted query.
                SetSortType(Request.QueryString["Sort"]);
                _productData = ASPMassFrontend.Products.GetSortProductsIDs(_categoryID, _offset, _limit, _sortType);
            }
            else
            {
                _productData = ASPMassFrontend.Products.GetProductsIDs(_categoryID, _offset, _limit);
            }

            AddProducts(ProductPlaceHolder, _productData, _categoryID, _URL);
            // Page links are built by Pagination.MakeLink, which copies the current Sort value
            // into each link, so the chosen order carries over between pages.
            PopulatePages();
            SetSortLinks();
        }

        /// <summary>
        /// Must stay the exact inverse of GetSortString.
        /// </summary>
        protected void SetSortType(string sortString)
        {
            switch (sortString)
            {
                case "NameDown":
                    _sortType = ASPMassFrontend.Products.SortType.NameDown;
                    break;
                case "NameUp":
                    _sortType = ASPMassFrontend.Products.SortType.NameUp;
                    break;
                case "PriceDown":
                    _sortType = ASPMassFrontend.Products.SortType.PriceDown;
                    break;
                case "PriceUp":
                    _sortType = ASPMassFrontend.Products.SortType.PriceUp;
                    break;
            }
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
        /// Adds one Product control per row, with the related data batch-loaded for all rows.
        /// Also used by FirstPageProducts.
        /// </summary>
        public static void AddProducts(PlaceHolder holder, DataTable productData, int categoryID, string categoryURL)
        {
            // The IDs are packed once so that specifications, variants and images are each fetched
            // in one query for the whole page, not once per product.
            string productsIds = ASPMassFrontend.Products.MakeXMLIDs(productData);
            DataTable productsSpec = ASPMassFrontend.Products.GetProductsSpecifications(productsIds);
            DataTable productsVariants = ASPMassFrontend.Products.GetProductsVariants(productsIds);
            DataTable productsImages = ASPMassFrontend.Products.GetProductsImages(productsIds);
            Product theProduct;

            int productID = 0;
            foreach (DataRow row in productData.Rows)
            {
                // Rows whose ProductID does not parse as an integer are skipped, and no control is
                // added for them.
                if (int.TryParse(row["ProductID"].ToString(), out productID))
                {
                    theProduct = (Product)holder.Page.LoadControl("~/Controls/Categories/Product.ascx");
                    theProduct.ProductID = productID;
                    theProduct.CategoryID = categoryID;
                    theProduct.CategoryURL = categoryURL;
                    theProduct.ProductDetails = row;
                    // Select filters the batch table with a string expression, for example
                    // ProductID=42, and returns an empty array when nothing matches, which Product
                    // treats as having no specifications or variants.
                    theProduct.ProductSpecifications = productsSpec.Select("ProductID=" + productID);
                    theProduct.ProductVariants = productsVariants.Select("ProductID=" + productID);
                    // Only the first image row is used; when there is none, ProductImages stays
                    // null and Product shows its no-image picture.
                    if (productsImages.Select("ProductID=" + productID).Length > 0)
                    {
                        theProduct.ProductImages = productsImages.Select("ProductID=" + productID)[0];
                    }
                    // SetDetails reads every value set above, so it must run after them.
                    theProduct.SetDetails();
                    holder.Controls.Add(theProduct);
                }
            }
        }

        private void PopulatePages()
        {
            // MaxPagesShown is not set here, so Pagination keeps its default of 10 pages on each
            // side.
            Pagination paging = PaginationUC;
            paging.TotalPages = _totalPages;
            paging.PageID = _pageID;
            paging.URL = _URL;
            paging.SetPages();
        }

        private void SetSortLinks()
        {
            OrderNameUp.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.NameUp);
            OrderNameDown.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.NameDown);
            OrderPriceUp.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.PriceUp);
            OrderPriceDown.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.PriceDown);
        }

        /// <summary>
        /// Builds "/{URL}/1/{sort}.aspx"; the "1" resets the listing to the first page.
        /// </summary>
        private string MakeSortLink(ASPMassFrontend.Products.SortType sortType)
        {
            return String.Format("/{0}/1/{1}.aspx", _URL, GetSortString(sortType));
        }
    }
}
