using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Categories
{
    /// <summary>
    /// First page of a category: its top products and a link to the full listing.
    /// </summary>
    public partial class FirstPageProducts : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int categoryID = ((CyvoRio.Categories.Category)this.Page).CategoryID;
            string categoryURL = ASPMassFrontend.Sections.GetSection(categoryID).Rows[0]["CategoryURL"].ToString();

            ProductsListing.AddProducts(ProductPlaceHolder, ASPMassFrontend.Sections.GetTopProducts(categoryID), categoryID, categoryURL);
            // PageID=1 opens the full listing.
            AllProductsa.HRef = String.Format("/Categories/Category.aspx?CategoryID={0}&PageID=1", categoryID);
        }
    }
}
