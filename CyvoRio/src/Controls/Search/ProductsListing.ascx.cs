/*
 * Lists one page of search results for the hosting Search page. Page_Load reads the page number
 * from the PageID query value, then takes the search ID and a summary row holding ProductsCount
 * from the page. It computes the page count and offset and fetches that page of product rows,
 * sorted when Sort is given. It then builds one search Product card per row, configures the pager
 * and writes six sort links as query-string URLs.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Search {
    public partial class ProductsListing : System.Web.UI.UserControl {
        protected int _searchID = 0;
        protected int _productsCount = 0;
        protected int _totalPages = 0;
        protected int _pageID=1;
        protected int _offset = 0;
        protected string _filterString=null;
        protected ASPMassFrontend.Search.SortType _sortType = ASPMassFrontend.Search.SortType.NotSet;
        /// <summary>
        /// Page size, read from the CartProductsPerPage configuration key when the control is
        /// constructed.
        /// </summary>
        protected int _limit = ASPMAssBase.Configuration.GetKeyInt("CartProductsPerPage");
        private DataTable _productData;
        private DataRow _searchData;

        protected void Page_Load(object sender, EventArgs e) {
            if (!String.IsNullOrEmpty(Request.QueryString["PageID"])) {
                // Example: PageID=-2 becomes 1. Text that does not parse makes TryParse set
                // _pageID to 0, and that 0 is passed to GetPages unchanged.
                int.TryParse(Request.QueryString["PageID"],out _pageID);
                if (_pageID < 0) {
                    _pageID = 1;
                }
            }
            // These casts require the host page to be CyvoRio.Products.Search. SearchData must
            // have a ProductsCount column, and an unparsable count leaves _productsCount at 0.
            _searchID = ((CyvoRio.Products.Search)this.Page).SearchID;
            _searchData = ((CyvoRio.Products.Search)this.Page).SearchData;
            int.TryParse(_searchData["ProductsCount"].ToString(), out _productsCount);
            // GetPages sets _offset, which the product query below uses.
            _totalPages = ASPMassFrontend.Pagination.GetPages(_pageID, _productsCount, _limit, out _offset);

            //check for sort
            if (!String.IsNullOrEmpty(Request.QueryString["Sort"])) {
                SetSortType(Request.QueryString["Sort"]);
                _productData = ASPMassFrontend.Search.GetSortProductsIDs(_searchID, _offset, _limit, _sortType);
            }
            else {
                _productData = ASPMassFrontend.Search.GetProductsIDs(_searchID, _offset, _limit);
            }

            PopulateProducts();
            PopulatePages();
            SetSortLinks();
        }

        /// <summary>
        /// Handles two relevance sorts, RelDown and RelUp, besides name and price. Unknown text
        /// leaves NotSet, and that value is still passed to GetSortProductsIDs.
        /// </summary>
        protected void SetSortType(string sortString) {
            switch (sortString) {
                case "NameDown":
                    _sortType = ASPMassFrontend.Search.SortType.NameDown;
                    break;
                case "NameUp":
                    _sortType = ASPMassFrontend.Search.SortType.NameUp;
                    break;
                case "PriceDown":
                    _sortType = ASPMassFrontend.Search.SortType.PriceDown;
                    break;
                case "PriceUp":
                    _sortType = ASPMassFrontend.Search.SortType.PriceUp;
                    break;
                case "RelDown":
                    _sortType = ASPMassFrontend.Search.SortType.RelDown;
                    break;
                case "RelUp":
                    _sortType = ASPMassFrontend.Search.SortType.RelUp;
                    break;
            }
        }

        /// <summary>
        /// Reverses SetSortType; values outside the six known ones give an empty string.
        /// </summary>
        protected string GetSortString(ASPMassFrontend.Search.SortType sort) {
            switch (sort) {
                case ASPMassFrontend.Search.SortType.NameDown:
                    return "NameDown";
                case ASPMassFrontend.Search.SortType.NameUp:
                    return "NameUp";
                case ASPMassFrontend.Search.SortType.PriceDown:
                    return "PriceDown";
                case ASPMassFrontend.Search.SortType.PriceUp:
                    return "PriceUp";
                case ASPMassFrontend.Search.SortType.RelDown:
                    return "RelDown";
                case ASPMassFrontend.Search.SortType.RelUp:
                    return "RelUp";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds a full-size image path from a product ID given as a string. An empty name, or an
        /// ID that does not parse to a positive number, gives NoImage.jpeg. imageName must not be
        /// null.
        /// </summary>
        protected string ShowImageURL(string imageName, string prodID) {
            if (imageName.Length > 0) {
                int productID = 0;
                int.TryParse(prodID, out productID);
                if (productID > 0) {
                    return String.Format("/Files/images/products/{0}/{1}", ASPMassFrontend.Tools.GetDirectotyID(productID), imageName);
                }
                else {
                    return "/Images/NoImage.jpeg";
                }
            }
            else
            {
                return "/Images/NoImage.jpeg";
            }
        }

        private void PopulateProducts() {
            // All detail tables are fetched once for the page's IDs and then filtered per product
            // with DataTable.Select.
            string productsIds = ASPMassFrontend.Products.MakeXMLIDs(_productData);
            DataTable productsSpec = ASPMassFrontend.Products.GetProductsSpecifications(productsIds);
            DataTable productsVariants = ASPMassFrontend.Products.GetProductsVariants(productsIds);
            DataTable productsStock = ASPMassFrontend.Products.GetProductsStock(productsIds);
            DataTable productsImages = ASPMassFrontend.Products.GetProductsImages(productsIds);
            Product theProduct;

            int productID = 0;
            foreach (DataRow row in _productData.Rows) {
                if (int.TryParse(row["ProductID"].ToString(), out productID)) {
                    // Cards come from the search Product control and receive the search ID rather
                    // than a category.
                    theProduct = (Product)this.Page.LoadControl("~/Controls/Search/Product.ascx");
                    theProduct.ProductID = productID;
                    theProduct.SearchID = _searchID;
                    theProduct.ProductDetails = row;
                    theProduct.ProductSpecifications = productsSpec.Select("ProductID=" + productID);
                    theProduct.ProductVariants = productsVariants.Select("ProductID=" + productID);
                    // Only the first image row is used. Without one, ProductImages stays null and
                    // the card uses its fallback image.
                    if (productsImages.Select("ProductID=" + productID).Length > 0) {
                        theProduct.ProductImages = productsImages.Select("ProductID=" + productID)[0];
                    }
                    theProduct.SetDetails();
                    ProductPlaceHolder.Controls.Add(theProduct);
                }
            }
        }

        private void PopulatePages() {
            // No URL is passed to the pager here; only the page count and the current page are
            // set.
            Pagination g = PaginationUC;
            g.TotalPages = _totalPages;
            g.PageID = _pageID;
            g.SetPages();
        }

        private void SetSortLinks() {
            OrderNameUp.HRef = MakeSortLink(ASPMassFrontend.Search.SortType.NameUp);
            OrderNameDown.HRef = MakeSortLink(ASPMassFrontend.Search.SortType.NameDown);
            OrderPriceUp.HRef = MakeSortLink(ASPMassFrontend.Search.SortType.PriceUp);
            OrderPriceDown.HRef = MakeSortLink(ASPMassFrontend.Search.SortType.PriceDown);
            OrderRelUp.HRef = MakeSortLink(ASPMassFrontend.Search.SortType.RelUp);
            OrderRelDown.HRef = MakeSortLink(ASPMassFrontend.Search.SortType.RelDown);
        }

        private string MakeSortLink(ASPMassFrontend.Search.SortType sortType) {
            // Example: search 42 with RelDown gives
            // "/Products/Search.aspx?SearchID=42&PageID=1&Sort=RelDown". Every sort link resets to
            // page 1.
            return String.Format("/Products/Search.aspx?SearchID={0}&PageID={1}&Sort={2}", _searchID, 1, GetSortString(sortType));
        }
    }
}
