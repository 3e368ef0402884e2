/*
 * Lists one page of a manufacturer's products. Page_Load takes the page number and manufacturer ID
 * from the hosting Manufacturer page and counts the products. Pagination.GetPages then computes
 * the page count and row offset, and that page of product rows is fetched, sorted when the Sort
 * query value is present. Finally it builds one Product card per row, configures the pager and
 * writes the four sort links. Specifications, variants and images are each fetched once for the
 * whole page and split per product in memory.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Manufacturers 
{  
    public partial class ProductsListing : System.Web.UI.UserControl 
    {
        protected int _manufacturerID = 0;
        protected int _productsCount = 0;
        protected int _totalPages = 0;
        protected int _pageID = 1;
        protected int _offset = 0;
        protected string _filterString=null;
        protected ASPMassFrontend.Products.SortType _sortType = ASPMassFrontend.Products.SortType.NotSet;
        /// <summary>
        /// Page size, read from the CartProductsPerPage configuration key when the control is
        /// constructed.
        /// </summary>
        protected int _limit = ASPMAssBase.Configuration.GetKeyInt("CartProductsPerPage");
        private DataTable _productData;
        protected string _URL;

        protected void Page_Load(object sender, EventArgs e) 
        {
            // These casts require the control to be placed on a CyvoRio.Manufacturers.Manufacturer
            // page; on any other page they throw InvalidCastException.
            _pageID = ((CyvoRio.Manufacturers.Manufacturer)this.Page).PageID;
            _manufacturerID = ((CyvoRio.Manufacturers.Manufacturer)this.Page).ManufacturerID;
            _productsCount = ASPMassFrontend.Manufacturers.CountProductsInManufacturer(_manufacturerID);

            // GetPages returns the page count and sets _offset through its out parameter, so it
            // must run before either product query.
            _totalPages = ASPMassFrontend.Pagination.GetPages(_pageID, _productsCount, _limit, out _offset);
            _URL = Request.QueryString["URL"];
            if (_URL != null) {
                // Leading slashes and backslashes are stripped so the links built as "/{0}/..."
                // carry a single slash; for example, "/brand" becomes "brand".
                _URL = _URL.TrimStart('/', '\\');
            }
            //check for sort
            if (!String.IsNullOrEmpty(Request.QueryString["Sort"])) 
            {
                SetSortType(Request.QueryString["Sort"]);
                _productData = ASPMassFrontend.Manufacturers.GetSortProductsIDs(_manufacturerID, _offset,_limit,_sortType);
            }
            else {
                _productData = ASPMassFrontend.Manufacturers.GetProductsIDs(_manufacturerID, _offset, _limit);
            }

            PopulateProducts();
            PopulatePages();
            SetSortLinks();
        }

        /// <summary>
        /// Unknown sort text leaves _sortType at NotSet, and that value is still passed to
        /// GetSortProductsIDs.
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

        /// <summary>
        /// Reverses SetSortType for the four known values. Any other value gives an empty string,
        /// which would make a sort link end in "/1/.aspx".
        /// </summary>
        protected string GetSortString(ASPMassFrontend.Products.SortType sort) {
            switch (sort) {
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
                else 
                {
                    return "/Images/NoImage.jpeg";
                }
            }
            else {
                return "/Images/NoImage.jpeg";
            }
        }

        private void PopulateProducts() {
            // The page's product rows become one XML ID list, so each detail table below is
            // fetched with a single call rather than one call per product.
            string productsIds = ASPMassFrontend.Products.MakeXMLIDs(_productData);
            DataTable productsSpec = ASPMassFrontend.Products.GetProductsSpecifications(productsIds);
            DataTable productsVariants = ASPMassFrontend.Products.GetProductsVariants(productsIds);
            DataTable productsStock = ASPMassFrontend.Products.GetProductsStock(productsIds);
            DataTable productsImages = ASPMassFrontend.Products.GetProductsImages(productsIds);
            Product theProduct;

            int productID = 0;
            foreach (DataRow row in _productData.Rows) 
            {
                if (int.TryParse(row["ProductID"].ToString(), out productID)) 
                {
                    // Each card is loaded, filled and given SetDetails before it is added to the
                    // placeholder.
                    theProduct = (Product)this.Page.LoadControl("~/Controls/Manufacturers/Product.ascx");
                    theProduct.ProductID = productID;
                    theProduct.CategoryID = _manufacturerID;
                    theProduct.ProductDetails = row;
                    theProduct.ProductSpecifications = productsSpec.Select("ProductID=" + productID);
                    theProduct.ProductVariants = productsVariants.Select("ProductID=" + productID);
                    // Only the first image row for a product is used. Without one, ProductImages
                    // stays null and the card shows the fallback image.
                    if (productsImages.Select("ProductID=" + productID).Length > 0) {
                        theProduct.ProductImages = productsImages.Select("ProductID=" + productID)[0];
                    }
                    theProduct.SetDetails();
                    ProductPlaceHolder.Controls.Add(theProduct);
                }
            }
        }

        private void PopulatePages()
        {
            Pagination paging = PaginationUC;
            paging.TotalPages = _totalPages;
            paging.PageID = _pageID;
            paging.URL = _URL;
            paging.SetPages();
        }

        private void SetSortLinks() {
            OrderNameUp.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.NameUp);
            OrderNameDown.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.NameDown);
            OrderPriceUp.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.PriceUp);
            OrderPriceDown.HRef = MakeSortLink(ASPMassFrontend.Products.SortType.PriceDown);
        }

        private string MakeSortLink(ASPMassFrontend.Products.SortType sortType) 
        {
            List<string> sortList = new List<string>();
            if (_filterString != null) {
                sortList.Add(_filterString);
            }
            sortList.Add("1");
            sortList.Add(GetSortString(sortType));
            // Example: _URL "brand" with NameUp gives "/brand/1/NameUp.aspx". A filter string,
            // when set, is inserted before the 1, and every sort link points to page 1.
            return String.Format("/{0}/{1}.aspx", _URL, String.Join("/", sortList.ToArray()));
        }
    }
}
