/*
 * Public page listing top products one page at a time. The page number comes from the PageID query
 * value, and the page size from the CartProductsPerPage setting. It counts all top products and
 * gets the page count and row offset from Pagination.GetPages. It then fetches only that slice.
 * Specifications, variants, stock and images for the slice are loaded in one batch each. Each row
 * is then rendered through its own Product user control.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using ASPMAssBase;
using ASPMassFrontend;

namespace CyvoRio.Top
{
    public class Top : System.Web.UI.Page
    {
        protected int _pageID = 1;
        protected int _productsCount = 0;
        protected int _totalPages = 0;
        protected int _offset = 0;
        protected int _limit = Configuration.GetKeyInt("CartProductsPerPage");

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TopPlaceHolder;
        protected global::System.Web.UI.WebControls.PlaceHolder ProductPlaceHolder;
        protected global::CyvoRio.Controls.TopProducts.Pagination PaginationUC;
        private DataTable _productData;

        public Front Master { get { return (Front)base.Master; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["PageID"]))
            {
                // A value that does not parse leaves _pageID at 0. "PageID=abc" is therefore not
                // redirected, while "PageID=-2" is sent to page 1.
                int.TryParse(Request.QueryString["PageID"], out _pageID);
                if (_pageID < 0)
                {
                    Response.Redirect("Top.aspx?PageID=1");
                }
            }
            else
                _pageID = 1;
            Master.AddToRoot("Top Products", "");
            Master.SetTitle("Top Products");
            _productsCount = ASPMassFrontend.Products.CountTopProducts();
            // GetPages returns the total page count and hands back the row offset through its out
            // parameter. The fetch below then uses that offset.
            _totalPages = Pagination.GetPages(_pageID, _productsCount, _limit, out _offset);
            _productData=ASPMassFrontend.Products.GetTopProducts(_offset, _limit);            
            PopulateProducts();
            PopulatePages();
        }

        private void PopulateProducts()
        {
            // One ID list built from the whole slice drives all four lookups. Each product then
            // filters the shared tables by its ProductID.
            string ids = ASPMassFrontend.Products.MakeXMLIDs(_productData);
            DataTable specifications = ASPMassFrontend.Products.GetProductsSpecifications(ids);
            DataTable variants = ASPMassFrontend.Products.GetProductsVariants(ids);
            DataTable stock = ASPMassFrontend.Products.GetProductsStock(ids);
            DataTable images = ASPMassFrontend.Products.GetProductsImages(ids);
            global::CyvoRio.Controls.TopProducts.Product currProduct;
            int pid = 0;
            foreach (DataRow dr in _productData.Rows)
            {
                if (int.TryParse(dr["ProductID"].ToString(), out pid))
                {
                    // A fresh control is loaded for each row whose ProductID parses as an integer.
                    // Its data properties are set before SetDetails runs, and then it is added to
                    // the placeholder.
                    currProduct = (global::CyvoRio.Controls.TopProducts.Product)Page.LoadControl("~/Controls/TopProducts/Product.ascx");
                    currProduct.ProductID = pid;
                    currProduct.ProductDetails = dr;
                    currProduct.ProductSpecifications=specifications.Select("ProductID="+pid.ToString());
                    currProduct.ProductVariants=variants.Select("ProductID="+pid.ToString());
                    // Only the first image row is passed on. A product without images leaves
                    // ProductImages unset.
                    if(images.Select("ProductID="+pid.ToString()).Length>0)
                        currProduct.ProductImages = images.Select("ProductID="+pid.ToString())[0];
                    currProduct.SetDetails();
                    ProductPlaceHolder.Controls.Add(currProduct);
                }
            }
        }

        private void PopulatePages()
        {
            PaginationUC.TotalPages = _totalPages;
            PaginationUC.PageID = _pageID;
            PaginationUC.URL = Request.Path;
            PaginationUC.SetPages();
        }

    }
}
