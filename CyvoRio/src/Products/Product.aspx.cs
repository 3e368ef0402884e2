/*
 * Storefront page for one product. Page_Load ends the response unless ProductID is an integer.
 * Without a CategoryID it looks up the product's first category and redirects to the
 * /{CategoryURL}/{ProductURL}.aspx address, and SetProductData loads the category and product rows
 * or redirects to the error page. PopulateInfo fills the price, quantity minimum, main image,
 * stock, configuration control and favorites prompt on every request, and the Section query value
 * picks one tab to fill. The button handlers rely on _productID and _userID from Page_Load, which
 * runs before them on a postback.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CyvoRio.Controls.Product;
using CyvoRio.Controls.Categories;
using ASPMassFrontend;
using ASPMassPayment;
using ASPMAssBase.DataTableTools;

namespace CyvoRio.Products
{
    public partial class Product : System.Web.UI.Page
    {
        protected int _productID = 0;
        protected int _categoryID = 0;
        protected string _categoryURL;
        int _orderID = 0;
        /// <summary>
        /// 0 means no logged-in user; it is filled from Session["UserID"].
        /// </summary>
        int _userID = 0;

        private string section;
        protected DataRow _productData;
        private DataRow _categoryRow;
        private DataTable _productImages;
        private DataTable _productFields;
        private DataTable _productSpecifications;

        public Front Master
        {
            get
            {
                return (Front)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.End stops the request, so nothing below runs with a missing or non-numeric
            // id.
            if(String.IsNullOrEmpty(Request.QueryString["ProductID"]))
                Response.End();
            else if (!int.TryParse(Request.QueryString["ProductID"], out _productID))
                Response.End();

            if (!String.IsNullOrEmpty(Request.QueryString["CategoryID"]))
            {
                // A value that doesn't parse leaves 0, and SetProductData then redirects to the
                // CategoryNotSet error.
                int.TryParse(Request.QueryString["CategoryID"], out _categoryID);
            }
            else
            {
                _categoryID = ASPMassFrontend.Products.GetFirstProductCategoryID(_productID);
                // Loads the rows the redirect URL needs; Response.Redirect ends the request, so
                // the call further down is not reached in this branch.
                SetProductData();
                Response.Redirect(String.Format("/{0}/{1}.aspx", _categoryRow["CategoryURL"].ToString(), _productData["ProductURL"].ToString()));
            }

            SetProductData();

            if(Session["UserID"] != null)
            {
                int.TryParse(Session["UserID"].ToString() ,out _userID);
            }

            // Runs on postbacks too; the fields that hold shopper input are only set on the first
            // load.
            PopulateInfo();

            if (!String.IsNullOrEmpty(Request.QueryString["Section"]))
            {
                section = Request.QueryString["Section"];
            }
            else
                section = "Primary_Informations";

            // Any other or missing section shows general information; the chosen tab's cell gets
            // the class that marks it.
            switch (section)
            {
                case "Images": PopulateImages(); ImageslnkTd.Attributes.Add("class", "caset_alb2 negru13"); break;
                case "Related_Products": PopulateRelatedProducts(); RelatedlnkTd.Attributes.Add("class", "caset_alb2 negru13"); break;
                case "Comments": PopulateComments(); CommentslnkTd.Attributes.Add("class", "caset_alb2 negru13"); break;
                default: PopulateGeneralInformations(); GenInfolnkTd.Attributes.Add("class", "caset_alb2 negru13"); break;
            }

            Master.AddScipt("~/Images/lightbox/lightbox.js");
            Master.CategoryID = _categoryID;
            // Breadcrumb: a category link first, then the product name with no link.
            Master.AddToRoot(_categoryRow["CategoryName"].ToString(), String.Format("/{0}.aspx", _categoryRow["CategoryURL"].ToString()));
            Master.AddToRoot(_productData["ProductName"].ToString(), "");
            Master.SetTitle(_productData["ProductName"].ToString());
        }

        private void SetProductData()
        {
            // _categoryID must be set first; 0 or less goes to the CategoryNotSet error page.
            if (_categoryID > 0)
            {
                // An unknown category ID gives an empty table, which sends the shopper to the error
                // page.
                DataTable sectionData = ASPMassFrontend.Sections.GetSection(_categoryID);
                if (sectionData.Rows.Count == 0)
                    Response.Redirect(this.Page.ResolveUrl("~/Errors/Error.aspx"));
                _categoryRow = sectionData.Rows[0];
                _categoryURL = _categoryRow["CategoryURL"].ToString();
                _productData = ASPMassFrontend.Products.GetProductData(_productID);
            }
            else
            {
                // catre pagina de eroare
                Response.Redirect(this.Page.ResolveUrl("~/Errors/Error.aspx?Error=CategoryNotSet"));
            }
        }

        private void PopulateInfo()
        {
            // Formats the price as currency in the request's current culture.
            ProductPricelbl.Text = String.Format("{0:C}", _productData["ProductPrice"]);

            double minimumOrder = 1.0;
            // TryParse writes 0 on failure, replacing the 1.0 default, so an unparsable minimum
            // becomes 0.
            double.TryParse(_productData["ProductMinOrder"].ToString(), out minimumOrder);
            // Only on the first load, so a quantity typed by the shopper survives the postback.
            if (!IsPostBack) Quantitytb.Text = minimumOrder.ToString();
            Quantitytb_NumericUpDownExtender.Minimum = minimumOrder;

            // images
            _productImages = ASPMassFrontend.Products.GetProductImages(_productID);
            if (_productImages.Rows.Count > 0)
            {
                // The first image row supplies both the thumbnail and the full-size link.
                ProductImageimg.ImageUrl = ShowImageURL(_productImages.Rows[0]["ProductImage"].ToString());
                ProductImageBigimg.HRef =  ShowBigImageURL(_productImages.Rows[0]["ProductImage"].ToString());
            }
            else ProductImageimg.ImageUrl = this.Page.ResolveUrl("~/Images/poza2.jpg");
            // stock 
            ProductStockInfo.Text = Stock.GetStockStatusString(ASPMassFrontend.Products.GetProductStock(_productID));

            
            // special control with configuration info
            ProductConfigurationUC.ProductID = _productID;
            // ProductID is set before Populate; this also runs on postbacks, before the cart click
            // handler uses the control again.
            ProductConfigurationUC.Populate();

            if (!IsPostBack) AskQuestionSubject.Text = "Question about: " + _productData["ProductName"].ToString();

            if (_userID > 0)
            {
                AddToFaclbl.Text = "Press \"Add Product\" button to ad the product to favorites";
            }
            else
            {
                AddToFaclbl.Text = "Please Login first";
            }
        }

        private void PopulateGeneralInformations()
        {
            GeneralInfoTable.Visible = true;
            SmallDesclbl.Text = _productData["ProductSmallDescription"].ToString();
            BigDescriptionlbl.InnerHtml = _productData["ProductDescription"].ToString();

            // populate specifications and fields

            PopulateSpecifications();
            PopulateFields();
            
        }

        /// <summary>
        /// Groups the specifications by SpecCatID: one Specifications control per distinct
        /// category, given that category's rows and the name from its first row. Example: rows in
        /// categories 2, 2 and 5 give two controls holding two rows and one row.
        /// </summary>
        private void PopulateSpecifications()
        {
            _productSpecifications = ASPMassFrontend.Products.GetProductSpecifications(_productID);
            CyvoRio.Controls.Product.Specifications control; 
            
            DataSetHelper ds = new DataSetHelper();
            DataTable SpeCitionCatIDsTbl =ds.SelectDistinct("UniqueSpecCatIDs", _productSpecifications, "SpecCatID");
            foreach (DataRow row in SpeCitionCatIDsTbl.Rows)
            {
                control = (CyvoRio.Controls.Product.Specifications)this.Page.LoadControl("~/Controls/Product/Specifications.ascx");
                control.SpecificationsRowsArr = _productSpecifications.Select("SpecCatID=" + row["SpecCatID"].ToString());
                if (control.SpecificationsRowsArr.Length > 0)
                {
                    control.SpecificationCatName = control.SpecificationsRowsArr[0]["SpecCatName"].ToString();
                    SpecificationsPlaceHolder.Controls.Add(control);
                    control.ShowSpecifications();
                }
            }
        }

        private void PopulateFields()
        {
            _productFields = ASPMassFrontend.Products.GetProductFields(_productID);
            InfoUserControl.ProductID = _productID;
            InfoUserControl.ProductData = _productData;
            InfoUserControl.FieldsData = _productFields;
            InfoUserControl.SetFields();
        }

        private void PopulateImages()
        {
            ImagesTable.Visible = true;

            // Reuses the image table loaded in PopulateInfo, so no second query is made.
            ImagesList.DataSource = _productImages;
            ImagesList.DataBind();
        }

        private void PopulateRelatedProducts()
        {
            RelatedProductsTable.Visible = true;

            // get related ids
            string XMLcompatibleProductIDs;
            DataTable productIDs = ASPMassFrontend.Products.GetRelatedProductsIDs(_productID);

            // create a XML comptatiable code (required by sql server)
            XMLcompatibleProductIDs = ASPMassFrontend.Products.MakeXMLIDs(productIDs);
            DataTable productSpecs = ASPMassFrontend.Products.GetProductsSpecifications(XMLcompatibleProductIDs);
            DataTable productVariants = ASPMassFrontend.Products.GetProductsVariants(XMLcompatibleProductIDs);
            DataTable productStock = ASPMassFrontend.Products.GetProductsStock(XMLcompatibleProductIDs);
            DataTable productImages = ASPMassFrontend.Products.GetProductsImages(XMLcompatibleProductIDs);

            CyvoRio.Controls.Categories.Product control;
            int productID = 0; 
            foreach (DataRow row in productIDs.Rows)
            {
                // Rows whose ProductID is not an integer are skipped.
                if (int.TryParse(row["ProductID"].ToString(), out productID))
                {
                    control = (CyvoRio.Controls.Categories.Product)this.Page.LoadControl("~/Controls/Categories/Product.ascx");
                    control.ProductID = productID;
                    control.CategoryID = _categoryID;
                    control.CategoryURL = _categoryURL;
                    control.ProductDetails = row;
                    control.ProductSpecifications = productSpecs.Select("ProductID=" + productID.ToString());
                    control.ProductVariants = productVariants.Select("ProductID=" + productID.ToString());

                    // Only the first image row of a product is passed; a product without images
                    // leaves ProductImages unset.
                    if (productImages.Select("ProductID=" + productID.ToString()).Length > 0)
                    {
                        control.ProductImages = productImages.Select("ProductID=" + productID.ToString())[0];
                    }
                    control.SetDetails();
                    ProductPlaceHolder.Controls.Add(control);
                }
            }
        }


        protected void PopulateComments()
        {
            ProductComments.Visible = true;
        }

        #region Query Handlings
        /// <summary>
        /// Example: "a.jpg" gives /Files/images/products/{directory id}/thumb_220_165_a.jpg; an
        /// empty name gives the placeholder image.
        /// </summary>
        protected string ShowImageURL(string imageName)
        {
            if (imageName.Length > 0)
            {
                return String.Format("/Files/images/products/{0}/thumb_220_165_{1}", ASPMassFrontend.Tools.GetDirectotyID(_productID), imageName);
            }
            else
                return "/Images/NoImage.jpeg";
        }

        protected string ShowBigImageURL(string imageName)
        {
            if (imageName.Length > 0)
            {
                // Same folder as the thumbnail, without the prefix, for the full-size image.
                return String.Format("/Files/images/products/{0}/{1}", ASPMassFrontend.Tools.GetDirectotyID(_productID), imageName);
            }
            else
                return "/Images/NoImage.jpeg";
        }
        #endregion

        #region Button Handling
        protected void ViewMoreDescriptionlkb_Click(object sender, EventArgs e)
        {

        }

        protected void AddToCartbtn_Click(object sender, EventArgs e)
        {
            // The session order id is reused when it parses; otherwise GetOrSetOrderID supplies
            // one for the current user id, which is 0 when nobody is logged in.
            if (Session["OrderID"] != null && !String.IsNullOrEmpty(Session["OrderID"].ToString()))
            {
                if (!int.TryParse(Session["OrderID"].ToString(), out _orderID))
                {
                    _orderID = ASPMassFrontend.Orders.GetOrSetOrderID(_userID);
                }
            }
            else
            {
                _orderID = ASPMassFrontend.Orders.GetOrSetOrderID(_userID);
            }

            // Stored back so later additions in the session go to the same order.
            Session["OrderID"] = _orderID;

            int quantity = 1;

            // TryParse writes 0 on failure, so a non-numeric quantity skips the update below while
            // the cart refresh and message still run.
            int.TryParse(this.Quantitytb.Text, out quantity);

            // do an update in case this is a booking page
            if (quantity >= 1)
            {
                // Order and product ids must be set before UpdateProduct.
                ProductConfigurationUC.OrderID = _orderID;
                ProductConfigurationUC.ProductID = _productID;
                ProductConfigurationUC.UpdateProduct(quantity);
            }

            Master.UpdateCartBox();
            Master.AddMessage("Product added");
        }


        protected void AddCommentlkb_Click(object sender, EventArgs e)
        {
            // Opens an empty form and hides the earlier thank-you line.
            AddCommentTable.Visible = true;
            Commenttb.Text = "";
            YourNametb.Text = "";
            ProductRating.SelectedIndex = 0;
            RatingAdded.Visible = false;

        }

        #endregion

        protected void AddCommentbtn_Click(object sender, EventArgs e)
        {
            // delay
            System.Threading.Thread.Sleep(1000);

            // Both the comment and the name must be non-empty; otherwise nothing happens.
            if (Commenttb.Text.Length > 0 && YourNametb.Text.Length > 0)
            {
                short rating = 0;

                // An unselected, unparsable or out-of-range rating (outside 0 to 5) ends up as 0.
                if (ProductRating.SelectedIndex != -1)
                {
                    short.TryParse(ProductRating.SelectedValue, out rating);

                    if (rating < 0 || rating > 5)
                    {
                        rating = 0;
                    }
                }

                // Passed by value and never changed, so the refresh below always runs.
                bool addComment = true;
                
                Comments.AddProductComment(_productID, _userID, YourNametb.Text, Commenttb.Text, rating, Request.UserHostAddress, addComment);

                // if added, refresh comments
                if (addComment)
                {
                    // Rebinds the comment list so the new comment can appear, then refreshes its
                    // panel.
                    CommentsList.DataBind();
                    CommentsUpdatePanel.Update();
                }

                AddCommentTable.Visible = false;
                RatingAdded.Visible = true;
                AddCommentUpdatePanel.Update();

            }


        }
        protected void AddThisProductbtn_Click(object sender, EventArgs e)
        {
            // Favorites need a logged-in user; guests only get the login prompt.
            if (_userID > 0)
            {
                ASPMassFrontend.Products.AddFavoriteProduct(_userID, _productID);
                AddToFaclbl.Text = "Product added to favorites";
            }
            else
            {
                AddToFaclbl.Text = "Please Login first";
            }
        }

        protected void RecomandSubmit_Click(object sender, EventArgs e)
        {
            // Requires a name of at least 2 and an email of at least 6 characters; the
            // confirmation text is shown either way.
            if (RecomandYourName.Text.Length > 1 && RecomandDestinationEmail.Text.Length > 5)
            {
                ASPMassFrontend.Products.AddProductRecommandation(_productID, RecomandDestinationEmail.Text, RecomandYourName.Text, Request.UserHostAddress);
            }

            RecomandLabel.Text = "Recommandation email is queued for submission";
        }
        protected void AskMoreSubmit_Click(object sender, EventArgs e)
        {
            // Requires a question of at least 5, a name of at least 3 and an email of at least 6
            // characters; the confirmation text is shown either way.
            if (AskMoreQuestiontb.Text.Length > 4 && AskMoreYourNametb.Text.Length > 2 && AskMoreYourEmailtb.Text.Length > 5)
            {
                ASPMassFrontend.Products.AddProductRequest(_productID, AskMoreYourEmailtb.Text, AskMoreYourNametb.Text, AskQuestionSubject.Text, AskMoreQuestiontb.Text, Request.UserHostAddress);
            }
            AskMoreLabel.Text = "The request was sent. You will receive an response quickly";
        }
    }
}
