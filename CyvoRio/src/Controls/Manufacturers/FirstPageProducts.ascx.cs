/*
 * Shows the first products of the manufacturer of the host page, which must be a Manufacturer page
 * or the cast throws. It reads up to _limit product rows, then fetches their specifications,
 * variants and images with one ID list. Each row becomes a Product control that gets its own rows
 * from those tables, matched by ProductID, before SetDetails.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Controls.Manufacturers
{
    /// <summary>
    /// First page of a manufacturer: its first products and a link to the full listing.
    /// </summary>
    public partial class FirstPageProducts : System.Web.UI.UserControl
    {
        /// <summary>
        /// This is read when the control is constructed. A missing or non-numeric
        /// CartProductsPerPage setting makes int.Parse throw at that point.
        /// </summary>
        protected int _limit = ASPMAssBase.Configuration.GetKeyInt("CartProductsPerPage");

        protected void Page_Load(object sender, EventArgs e)
        {
            int manufacturerID = ((CyvoRio.Manufacturers.Manufacturer)this.Page).ManufacturerID;

            DataTable productData = ASPMassFrontend.Manufacturers.GetProductsIDs(manufacturerID, 0, _limit);
            // The three lookups below share this ID list, so their rows are split per product in
            // the loop.
            string productsIds = ASPMassFrontend.Products.MakeXMLIDs(productData);
            DataTable productsSpec = ASPMassFrontend.Products.GetProductsSpecifications(productsIds);
            DataTable productsVariants = ASPMassFrontend.Products.GetProductsVariants(productsIds);
            DataTable productsImages = ASPMassFrontend.Products.GetProductsImages(productsIds);
            Product theProduct;

            int productID = 0;
            foreach (DataRow row in productData.Rows)
            {
                // A row whose ProductID is not a whole number is skipped and gets no control.
                if (int.TryParse(row["ProductID"].ToString(), out productID))
                {
                    theProduct = (Product)this.Page.LoadControl("~/Controls/Manufacturers/Product.ascx");
                    theProduct.ProductID = productID;
                    theProduct.ProductDetails = row;
                    theProduct.ProductSpecifications = productsSpec.Select("ProductID=" + productID);
                    theProduct.ProductVariants = productsVariants.Select("ProductID=" + productID);
                    // Only the first image row is used. A product without images leaves
                    // ProductImages unset.
                    if (productsImages.Select("ProductID=" + productID).Length > 0)
                    {
                        theProduct.ProductImages = productsImages.Select("ProductID=" + productID)[0];
                    }
                    // SetDetails is called after all the data properties are assigned and before
                    // the control is added to the page.
                    theProduct.SetDetails();
                    ProductPlaceHolder.Controls.Add(theProduct);
                }
            }
            // /{ManufacturerURL}/1.aspx opens the full listing, which builds its links on that URL.
            AllProductsa.HRef = String.Format("/{0}/1.aspx", ASPMassFrontend.Manufacturers.GetManufacturer(manufacturerID)["ManufacturerURL"]);
        }
    }
}
