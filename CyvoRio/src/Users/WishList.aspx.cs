/*
 * Shows one page of the logged-in user's wish list. Page_Load redirects to login unless the
 * session holds a valid user, then reads PageID and counts the wish list. It asks
 * Pagination.GetPages for the page count and row offset and loads that page of products.
 * PopulateProducts fetches related data for all listed products in bulk and builds one Product
 * control per row. PopulatePages then sets up the pager, and two breadcrumb entries are added.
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
using ASPMassFrontend;
using ASPMAssBase;
using CyvoRio.Controls.Users.WishLists;
using CyvoRio.Controls.Manufacturers;

namespace CyvoRio.Users
{
    public partial class WishList : System.Web.UI.Page
    {
        /// <summary>
        /// Overwritten by the session check, where TryParse assigns the parsed user ID.
        /// </summary>
        protected int _userID = 1;
        protected int _productsCount = 0;
        protected int _totalPages = 0;
        protected int _pageID = 1;
        protected int _offset = 0;
        /// <summary>
        /// Page size, read from the CartProductsPerPage configuration key when the page object is
        /// created.
        /// </summary>
        protected int _limit = ASPMAssBase.Configuration.GetKeyInt("CartProductsPerPage");
        DataTable _productData;
        protected void Page_Load(object sender, EventArgs e)
        {

            // Same login test as Users/Default.aspx; Response.Redirect ends the response, so later
            // code runs only with a valid user.
            if (Session["LogedIn"] == null || Session["LogedIn"].ToString() != "Yes" || Session["UserID"]==null || !int.TryParse(Session["UserID"].ToString(),out _userID))
            {
                Response.Redirect(Page.ResolveUrl("~/Users/Login.aspx"));
            }

            Title = "WishList";
            if (!string.IsNullOrEmpty(Request.QueryString["PageID"]))
            {
                // A non-numeric PageID leaves _pageID at 0, because TryParse writes 0 on failure.
                int.TryParse(Request.QueryString["PageID"], out _pageID);
            }
            else
            {
                _pageID = 1;
            }
            _productsCount = ASPMassFrontend.Users.CountProductsInWishList(_userID);
            // GetPages returns the page count and sets _offset, which together with _limit selects
            // the rows of the current page.
            _totalPages = ASPMassFrontend.Pagination.GetPages(_pageID, _productsCount, _limit, out _offset);

            //Set the data adapter
            _productData = ASPMassFrontend.Users.GetProductsInWishList(_userID, _offset, _limit);

            PopulateProducts();
            PopulatePages();

            Master.AddToRoot("User Account", "/Users/Default.aspx");
            Master.AddToRoot("Favorites Products", "");

        }
        /// <summary>
        /// Typed access to the Users master so AddToRoot can be called; the cast throws with any
        /// other master.
        /// </summary>
        public Users Master
        {
            get
            {
                return (Users)base.Master;
            }
        }
        /// <summary>
        /// Maps a sort type to its name; any other value gives an empty string.
        /// </summary>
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
        /// Returns the no-image path unless the image name is non-empty and the product ID parses
        /// to a positive number; otherwise the folder comes from GetDirectotyID for that ID.
        /// </summary>
        protected string ShowImageURL(string imageName, string prodID)
        {
            if (imageName.Length > 0)
            {
                int intProdID = 0;
                int.TryParse(prodID, out intProdID);
                if (intProdID > 0)
                {
                    return string.Format("/Files/images/products/{0}/{1}", ASPMassFrontend.Tools.GetDirectotyID(intProdID), imageName);
                }
                else
                    return "/Images/NoImage.jpeg";
            }
            else
                return "/Images/NoImage.jpeg";
        }

        private void PopulateProducts()
        {
            // One XML list of the page's product IDs lets specifications, variants, stock and
            // images be fetched in four calls instead of once per product.
            string xml = ASPMassFrontend.Products.MakeXMLIDs(_productData);
            DataTable specs = ASPMassFrontend.Products.GetProductsSpecifications(xml);
            DataTable variants = ASPMassFrontend.Products.GetProductsVariants(xml);
            DataTable stock = ASPMassFrontend.Products.GetProductsStock(xml);
            DataTable images = ASPMassFrontend.Products.GetProductsImages(xml);
            Product pr;
            int prodID = 0;
            foreach (DataRow productDetails in _productData.Rows)
            {
                // Rows whose ProductID does not parse get no control.
                if (int.TryParse(productDetails["ProductID"].ToString(), out prodID))
                {
                    pr = (Product)Page.LoadControl("~/Controls/Manufacturers/Product.ascx");
                    pr.ProductID = prodID;
                    pr.ProductDetails = productDetails;
                    pr.ProductSpecifications = specs.Select("ProductID=" + prodID.ToString());
                    pr.ProductVariants = variants.Select("ProductID=" + prodID.ToString());
                    // Only the first image row for the product is passed to the control.
                    if (images.Select("ProductID=" + prodID.ToString()).Length > 0)
                    {
                        pr.ProductImages = images.Select("ProductID=" + prodID.ToString())[0];
                    }
                    // SetDetails runs after all properties are assigned, so the control has its
                    // data before it is added to the page.
                    pr.SetDetails();
                    ProductPlaceHolder.Controls.Add(pr);
                }
            }
        }

        private void PopulatePages()
        {
            // Passes the page count and current page computed in Page_Load to the pager before it
            // builds its links.
            CyvoRio.Controls.Users.WishLists.Pagination pgc = PaginationUC;
            pgc.TotalPages = _totalPages;
            pgc.PageID = _pageID;
            pgc.SetPages();
        }

    }
}
