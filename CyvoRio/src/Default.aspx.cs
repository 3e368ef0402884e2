/*
 * Builds the home page. Page_Load fills the top and bottom HTML blocks from the content table for
 * category 0, loads one table of products for the top categories into a field, and sets the page
 * title from the SiteName configuration key. When TopCategoriesLV binds,
 * TopCategoriesLV_ItemDataBound filters that field by each item's CategoryID and appends up to
 * five numbered product links, so the field must be filled before the list binds. ShowImageURL and
 * ShowCatImageURL build image paths for the markup and fall back to a no-image picture.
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

namespace CyvoRio
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Hides Page.Master with a typed view so the page can call SetTitle; the cast throws if
        /// the page runs under a master of another type.
        /// </summary>
        public Front Master
        {
            get
            {
                return (Front)base.Master;
            }
        }
        
        /// <summary>
        /// Holds products for all top categories in one table, each row tagged with CategoryID;
        /// item binding filters it per category.
        /// </summary>
        private DataTable topCategsProducts;

        protected void Page_Load(object sender, EventArgs e)
        {
            PopulateContent();
            // Runs on every request, postbacks included, so item binding has a table to filter.
            topCategsProducts = Sections.GetTopCategoriesProducts();
            Master.SetTitle(ASPMAssBase.Configuration.GetKey("SiteName"));
        }

        /// <summary>
        /// Gets the style path.
        /// </summary>
        /// <value>The style path.</value>
        public string StylePath
        {
            // Reads the style path from the master page, which is cast to Front in the same way as
            // Master.
            get { return ((Front)this.Page.Master).StylePath; }
        }

        #region Populate Html Content
        private void PopulateContent()
        {
            // Each content row carries a Position and a Content column.
            DataTable categoryContent = Sections.GetCategoryContent(0);

            // Only the first matching row per position is used; if none matches, the placeholder
            // keeps its markup content.
            DataRow[] topContent = categoryContent.Select("[Position] = 'top'");

            if (topContent.Length > 0)
            {
                // Add Top Html
                TopPlaceHolder.InnerHtml = topContent[0]["Content"].ToString();
            }

            // Reuses the same array variable for the bottom rows.
            topContent = categoryContent.Select("[Position] = 'bottom'"); 

            if (topContent.Length > 0)
            {
                // Content is assigned as raw HTML, not encoded.
                BottomPlaceHolder.InnerHtml = topContent[0]["Content"].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Passes an empty image-type prefix, so ShowImageURL("a.jpg", "12") gives the same result
        /// as ShowImageURL("a.jpg", "12", "").
        /// </summary>
        protected string ShowImageURL(string imageName, string prodID)
        {
            return ShowImageURL(imageName, prodID, "");
        }

        /// <summary>
        /// Builds /Files/images/products/{dir}/{imgtype}{imageName}, with dir taken from
        /// Tools.GetDirectotyID for the product ID; for name "p.jpg", ID "42" and type "x_", the
        /// file part is x_p.jpg. An empty name, or an ID that is not a positive integer, gives
        /// /Images/NoImage.jpeg.
        /// </summary>
        protected string ShowImageURL(string imageName, string prodID, string imgtype)
        {
            if (imageName.Length > 0)
            {
                int _prodID = 0;
                // A failed parse leaves _prodID at 0, which leads to the no-image path.
                int.TryParse(prodID, out _prodID);
                if(_prodID > 0)
                    return string.Format("/Files/images/products/{0}/{1}{2}", ASPMassFrontend.Tools.GetDirectotyID(_prodID), imgtype, imageName);
                else
                    return "/Images/NoImage.jpeg";
            }
            else
                return "/Images/NoImage.jpeg";
        }

        /// <summary>
        /// Category images sit in one flat folder; an empty name gives the no-image picture.
        /// </summary>
        protected string ShowCatImageURL(string imageName)
        {
            if (imageName.Length > 0)
            {
                return string.Format("/Files/images/categories/{0}", imageName);
            }
            else
                return "/Images/NoImage.jpeg";
        }

        protected void TopCategoriesLV_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Only data items get product rows; header, separator and empty items are skipped.
            if(e.Item.ItemType == ListViewItemType.DataItem)
            {
                ListViewDataItem lvdi = (ListViewDataItem)e.Item;
                PlaceHolder catProdPlaceHolder = (PlaceHolder)lvdi.FindControl("CatProdPlaceHolder");
                string catID = DataBinder.Eval(lvdi.DataItem, "CategoryID").ToString();
                string catURL = DataBinder.Eval(lvdi.DataItem, "CategoryURL").ToString();
                // CategoryID is concatenated into a DataTable filter expression, so its text must
                // read as a number in that expression syntax.
                DataRow[] filterCatProds = topCategsProducts.Select("CategoryID=" + catID);
                // Math.Min caps the output at five rows; i + 1 numbers them from 1.
                for (int i = 0; i < Math.Min(filterCatProds.Length, 5); i++)
                {
                    // Placeholders: {0} is the product name, inserted unencoded; {1} is
                    // catURL/ProductURL, to which the markup appends .aspx; {2} is the position;
                    // {3} is the resolved arrow image.
                    catProdPlaceHolder.Controls.Add(new LiteralControl(string.Format(
                        "<tr><td bgcolor=\"#f7f8fa\" style=\"padding-left:10px\" align=\"left\"><img src=\"{3}\" /> <a href=\"{1}.aspx\">{2}. {0}</a></td></tr><tr><td height=\"5\"></td></tr>",
                        filterCatProds[i]["ProductName"], string.Format("{0}/{1}", catURL, filterCatProds[i]["ProductURL"]),
                        i + 1, this.Page.ResolveUrl("~/Images/sageata_a_dr.jpg"))));
                }
            }
        }
    }
}
