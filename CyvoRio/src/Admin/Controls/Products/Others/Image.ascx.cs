using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Products.Others
{
    /// <summary>
    /// User control for one product image: uploads a replacement, shows the thumbnail and deletes
    /// the image.
    /// </summary>
    public class Image : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.FileUpload FileUpload;
        protected HiddenField ProductIDhf;
        protected HiddenField ImageIDhf;
        protected Button DoUpload;
        protected HtmlTableRow ImagePanel;
        protected System.Web.UI.WebControls.Image Imageimg;
        protected LinkButton DeleteImagetbn;

        private int imageID;
        private int productID;
        private string imageLocation;
        private int imagewidth;
        private int imageheight;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            //check if control has been rendered
            if (IsPostBack && imageID == 0)
            {
                //populate varaibles with saved values in case controlis restored from markup
                if (ImageIDhf.Value.Length > 0)
                {
                    imageID = int.Parse(ImageIDhf.Value);
                    productID = int.Parse(ProductIDhf.Value);
                    // The image file name is carried across postbacks in the image's alternate
                    // text, which PopulateImage sets.
                    imageLocation = Imageimg.AlternateText;
                }
            }
            //populate hidden fiels for single control
            else
            {
                //save ProductID and ImageID for future restoration of control
                ImageIDhf.Value = imageID.ToString();
                ProductIDhf.Value = productID.ToString();
            }
        }
        
        //shows image in panel
        public void PopulateImage()
        {
            // Thumbnail path is built from a directory id for the product and a fixed thumbnail
            // file prefix.
            Imageimg.ImageUrl = Imageimg.ResolveUrl(string.Format("~/Files/images/products/{0}/thumb_220_165_{1}", AdminTools.GetDirectotyID(productID), imageLocation));
            Imageimg.AlternateText = imageLocation;
            Imageimg.Visible = true;
            ImagePanel.Visible = true;
            DeleteImagetbn.Visible = true;
        }
        
        public int ImageID
        {
            get { return imageID; }
            set { imageID = value; }
        }

        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        public string ImageLocation
        {
            get { return imageLocation; }
            set { imageLocation = value; }
        }

        public int Imagewidth
        {
            get { return imagewidth; }
            set { imagewidth = value; }
        }

        public int Imageheight
        {
            get { return imageheight; }
            set { imageheight = value; }
        }

        protected void DoUpload_Click(object sender, EventArgs e)
        {
            if (FileUpload.HasFile)
            {
                //calls function in admin layer that performs image update ans returns info for new image
                AdminProducts.UpdateImage(productID, ref FileUpload, imageID, out imagewidth, out imageheight, out imageLocation);
                //populates panel with the new image
                PopulateImage();
            }
        }

        protected void DeleteImagetbn_Click(object sender, EventArgs e)
        {
            //calls function in Admin data layer library that deletes product's image
            AdminProducts.DeleteProductImageID(productID, imageID, imageLocation);
            //remove controlfrom its parent
            this.Parent.Controls.Remove(this);
        }
    }
}
