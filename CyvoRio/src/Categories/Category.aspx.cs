/*
 * Shows a storefront category chosen by the CategoryID query string, with an optional PageID. It
 * loads the category's row, then adds either a first-page products control or a paged listing
 * control to CategoryPlaceHolder. It passes the category's ID and name to the master page through
 * CategoryID, AddToRoot and SetTitle. CategoryID and PageID are exposed as read-only properties.
 */
namespace CyvoRio.Categories
{
    #region Using Derectives

    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using ASPMassFrontend;
    using ASPMassPayment;
    using CyvoRio.Controls.Categories;

    #endregion

    public class Category : System.Web.UI.Page
    {
        protected PlaceHolder CategoryPlaceHolder;

        protected int _categoryID = 0;
        protected int _pageID = 0;
        protected int _topProductsCount = 0;

        public Front Master
        {
            get { return (Front)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // A missing or non-numeric CategoryID redirects to the error page; Response.Redirect
            // with one argument ends the response, so the code below does not run then.
            if (!String.IsNullOrEmpty(Request.QueryString["CategoryID"]))
            {
                if (!Int32.TryParse(Request.QueryString["CategoryID"], out _categoryID))
                {
                    Response.Redirect("/Errors/Error.aspx");
                }
            }
            else
            {
                Response.Redirect("/Errors/Error.aspx");
            }


            if (!String.IsNullOrEmpty(Request.QueryString["PageID"]))
            {
                // PageID is optional; a value that fails to parse leaves _pageID at 0, the same as
                // leaving it out.
                Int32.TryParse(Request.QueryString["PageID"], out _pageID);
            }

            // Must run before the master calls below, which read _categoryRow.
            SetCategryRow();

            //Get the First Page Of Products In Panels based on the sub categories levels
            if (_pageID == 0)
            {
                _topProductsCount = Sections.CountProductsInCategory(_categoryID);
                
                // On page 0, if at least one product is counted, the first-page control is used.
                // If none are, _pageID becomes 1 and the paged listing is shown instead, so PageID
                // then reports 1.
                if (_topProductsCount > 0)
                {
                    FirstPageProducts productsListing = (FirstPageProducts)this.Page.LoadControl("~/Controls/Categories/FirstPageProducts.ascx");
                    CategoryPlaceHolder.Controls.Add(productsListing);
                }
                else
                {
                    _pageID = 1;
                    ProductsListing productsListing = (ProductsListing)this.Page.LoadControl("~/Controls/Categories/ProductsListing.ascx");
                    CategoryPlaceHolder.Controls.Add(productsListing);
                }
                
            }
            else
            {
                ProductsListing productsListing = (ProductsListing)this.Page.LoadControl("~/Controls/Categories/ProductsListing.ascx");
                CategoryPlaceHolder.Controls.Add(productsListing);
            }

            Master.CategoryID = _categoryID;
            Master.AddToRoot(_categoryRow["CategoryName"].ToString(), "");
            Master.SetTitle(_categoryRow["CategoryName"].ToString());


        }

        protected DataRow _categoryRow;

        private void SetCategryRow()
        {
            DataTable dt = Sections.GetSection(_categoryID);
            // An unknown ID gives an empty table, which sends the shopper to the error page.
            if (dt.Rows.Count == 0)
            {
                Response.Redirect("/Errors/Error.aspx");
                return;
            }
            _categoryRow = dt.Rows[0];
        }

        public int CategoryID
        {
            get
            {
                return _categoryID;
            }
        }

        public int PageID
        {
            get
            {
                return _pageID;
            }
        }
    }
}
