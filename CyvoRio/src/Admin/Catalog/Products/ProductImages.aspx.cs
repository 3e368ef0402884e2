/*
 * Manages the images of one product chosen by the ProductID query value. The first request shows
 * the product name and code, then sorts its stored images by id: id 1 is the primary image shown
 * in the fixed image row, and every other id gets its own Image.ascx control in ImagesPanel. The
 * upload handlers store a new file, record it against the product and show it at the thumbnail
 * size from AdminProducts. The primary delete uses the file name kept in the image's
 * AlternateText, which PopulatePrimaryImage sets.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GarlaRix;
using CyvoRio.Admin.Controls.Products.Others;
using DBauer.Web.UI.WebControls;
using CyvoRio.Admin;

namespace CyvoRio.Admin.Catalog.Products
{
    public partial class ProductImages : System.Web.UI.Page
    {
        private DataTable prodImagesDT;
        private DataRow productData;
        protected int productID;

        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Products");


            // With no ProductID the response ends here. A non-numeric value makes int.Parse throw.
            if (String.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                Response.End();
            }
            else
            {
                productID = int.Parse(Request.QueryString["ProductID"]);
            }
            if (!Page.IsPostBack)
            {
                //we gather both the productname and productcode
                PopulateProductData();
                PopulateImages();
            }

        }

        private void PopulateProductData()
        {
            // Takes the first row of the lookup, so the id must match a stored product.
            DataTable prodInfo = AdminProducts.GetProductGeneralDetails(productID);

            productData = prodInfo.Rows[0];
            ProductName.Text = productData["ProductName"].ToString();
            ProductCode.Text = productData["ProductCode"].ToString();
        }

        private void PopulateImages()
        {
            prodImagesDT = AdminProducts.GetProductImages(productID);
            int tempID;
            string tempLocation, tempwidth, tempheight;
            foreach (DataRow row in prodImagesDT.Rows)
            {
                tempID = int.Parse(row["ProductImageID"].ToString());
                tempLocation = row["ProductImage"].ToString();
                tempwidth = row["ProductImageWidth"].ToString();
                tempheight = row["ProductImageHeight"].ToString();
                // Image id 1 is the primary slot, and any other id is treated as a secondary
                // image.
                if (tempID == 1)
                    PopulatePrimaryImage(tempLocation, tempwidth, tempheight);
                else
                    PopulateOtherImages(tempID, tempLocation, tempwidth, tempheight);
            }
        }


        private void PopulatePrimaryImage(String imageLocation, string imagewidth, string imageheight)
        {


            // The path joins the product's directory id with the "thumb_220_165_" prefix and the
            // stored name, so the image shows that thumbnail file rather than the upload itself.
            this.PrimaryImageimg.ImageUrl = this.PrimaryImageimg.ResolveClientUrl("~/Files/images/products/" + AdminTools.GetDirectotyID(this.productID) + "/thumb_220_165_" + imageLocation);
            // AlternateText holds the bare file name, and DeletePrimaryImagetbn_Click reads it
            // back on postback to know which file to delete.
            PrimaryImageimg.AlternateText = imageLocation;
            PrimaryImageimg.Visible = true;
            primaryImagePanel.Visible = true;
            DeletePrimaryImagetbn.Visible = true;
        }

        private void PopulateOtherImages(int imageID, String imageLocation, string imagewidth, string imageheight)
        {
            Controls.Products.Others.Image imgControl =
                    (Controls.Products.Others.Image)
                    this.Page.LoadControl("~/Admin/Controls/Products/Others/Image.ascx");

            // The id prefix plus the image id keeps control ids distinct, so image 7 becomes
            // "imgUC_7".
            imgControl.ID = "imgUC_" + imageID.ToString();
            imgControl.ProductID = this.productID;
            imgControl.ImageID = imageID;
            imgControl.ImageLocation = imageLocation;
            // Every secondary image is displayed at the AdminProducts thumbnail size, whatever
            // width and height the row or caller passes.
            imgControl.Imagewidth = AdminProducts.thumbWidth;
            imgControl.Imageheight = AdminProducts.thumbHeight;

            // The control is added to ImagesPanel first, and PopulateImage is called only after
            // that.
            this.ImagesPanel.Controls.Add(imgControl);
            imgControl.PopulateImage();
        }


        protected void UploadPrimarybtn_Click(object sender, EventArgs e)
        {

            int newImageID, imageWidth, imageHeight;
            string newImageName;

            // Slot 1 marks the primary image. The call hands back the new image id, width and
            // stored name.
            AdminProducts.UpdateImage(productID, ref FileUploadPrimary, 1, out newImageID, out imageWidth, out newImageName);

            AdminProducts.UpdateImageID(productID, 1, newImageName, newImageID, imageWidth);

            imageWidth = AdminProducts.thumbWidth;
            imageHeight = AdminProducts.thumbHeight;

            // The new primary image is shown right away with the thumbnail size, without reloading
            // the page.
            PopulatePrimaryImage(newImageName, imageWidth.ToString(), imageHeight.ToString());


        }
        protected void UploadSecondarybtn_Click(object sender, EventArgs e)
        {

            // Without a chosen file, nothing is stored or added.
            if (FileUploadSecondary.HasFile)
            {
                int newImageID, imageWidth, imageHeight;
                string newImageName;

                // The secondary image id comes back as the return value, and its width, height and
                // name come back as out values.
                newImageID = AdminProducts.UpdateSecondaryImage(productID, ref FileUploadSecondary, out imageWidth,
                    out imageHeight, out newImageName);
                AdminProducts.UpdateImageID(productID, newImageID, newImageName, imageWidth, imageHeight);
                
                imageWidth = AdminProducts.thumbWidth; imageHeight = AdminProducts.thumbHeight;
 
                PopulateOtherImages(newImageID, newImageName, imageWidth.ToString(), imageHeight.ToString());
            }

        }

        protected void DeletePrimaryImagetbn_Click(object sender, EventArgs e)
        {
            //delete the main image
            AdminProducts.DeleteProductImageID(productID, 1, PrimaryImageimg.AlternateText);
            primaryImagePanel.Visible = false;
            PrimaryImageimg.Visible = false;
        }
    }
}
