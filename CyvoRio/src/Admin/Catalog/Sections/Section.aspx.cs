/*
 * Edits one catalog section, named by the SectionID query string: its name, URL, description,
 * details, availability, top and bottom HTML content, and image. Page_Load attaches client scripts
 * to the name and URL boxes and fills the form only on the first request. Later handlers save the
 * text fields, upload and resize the image, or delete it. The URL is checked for uniqueness
 * through AdminURL with one fixed URL type, both by the check button and before saving.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GarlaRix;
using ASPMAssBase;

namespace CyvoRio.Admin.Catalog.Sections
{
    public partial class Section : System.Web.UI.Page
    {
        /// <summary>
        /// URL type passed to every AdminURL check and update on this page. Checking and saving
        /// must use the same value to look at the same set of URLs.
        /// </summary>
        public static int sectionURLType = 2;

        /// <summary>
        /// Static fields that read configuration once, when the class is first used. They serve as
        /// the default size when a section has no image.
        /// </summary>
        public static int defaultImageWidth = Configuration.GetKeyInt("CatImgWidth");
        public static int defaultImageheight = Configuration.GetKeyInt("CatImgHeight");

        /// <summary>
        /// Parsed from the query string on every request and used by all handlers.
        /// </summary>
        private int sectionID;

        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Sections");

            if (String.IsNullOrEmpty(Request.QueryString["SectionID"]))
            {
                Response.End();
            }
            else
            {
                sectionID = int.Parse(Request.QueryString["SectionID"]);
            }

            // One script call string, built with the client IDs of UrlOK, the check button and the
            // result label plus 0 and the verify icon URL. It is attached to three events, so any
            // edit of the name or URL runs the same call.
            string sectionUrlExistCheckLocat =
                String.Format(@"SetValueURL('{0}',{1},'{2}','{3}','{4}')",
                    UrlOK.ClientID, 0, 
                    CheckURLbtn.ClientID, CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"),
                    CheckResulttb.ClientID);

            // On each key in the name box, makeUrlFromTo runs first with the name and URL box IDs,
            // then the shared call.
            SectionName.Attributes.Add("onkeyup", "makeUrlFromTo('" +
                            SectionName.ClientID + "','"
                            + SectionURL.ClientID + "');" + sectionUrlExistCheckLocat);

            SectionName.Attributes.Add("onchange", sectionUrlExistCheckLocat);
            SectionURL.Attributes.Add("onkeyup", sectionUrlExistCheckLocat);

            // Filled only on the first request; doing it on postbacks would overwrite the values
            // the user just posted before the click handlers read them.
            if (!IsPostBack)
                PopulateDetails();
        }

        /// <summary>
        /// Takes Rows[0] without a count check, so a SectionID with no row throws here. The cast of
        /// CategoryAvailable requires a non-null bit value.
        /// </summary>
        private void PopulateDetails()
        {
            DataTable sectionDetails = AdminSections.GetSection(sectionID);
            DataRow row = sectionDetails.Rows[0];

            SectionName.Text = row["CategoryName"].ToString();
            SectionURL.Text = row["CategoryURL"].ToString();

            SectionDesc.Text = row["CategoryDesc"].ToString();
            SectionDetails.InnerText = row["CategoryDetails"].ToString();

            SectionAvailable.Checked = (Boolean)row["CategoryAvailable"];

            string sectionImage = row["CategoryImage"].ToString();
            // A stored name longer than four characters counts as an image: "5.jpg" does, while an
            // empty value falls back to the configured default size.
            if (sectionImage.Length > 4)
            {
                CategImageLocation.ImageUrl = CategImageLocation.ResolveClientUrl("~/Files/images/categories/" + sectionImage);

                SectionWidth.Text = row["CategoryImageWidth"].ToString();
                SectionHeight.Text = row["CategoryImageHeight"].ToString();
                ImagePanel.Visible = true;
            }
            else
            {
                SectionWidth.Text = defaultImageWidth.ToString();
                SectionHeight.Text = defaultImageheight.ToString(); ;
            }

            SetCategoryContent();
        }

        /// <summary>
        /// DataTable.Select compares strings without case by default, so rows saved as "Top" and
        /// "Bottom" by UpdateDetails_Click match 'top' and 'bottom' here. Missing rows leave the
        /// editors unchanged.
        /// </summary>
        private void SetCategoryContent()
        {
            DataTable cats = AdminCategories.GetCategoryContent(sectionID);
            DataRow[] topRow = cats.Select("[Position] = 'top'");
            if (topRow.Length > 0)
            {
                TopFCK.Value = topRow[0]["Content"].ToString();
            }

            DataRow[] botRow = cats.Select("[Position] = 'bottom'");
            if (botRow.Length > 0)
            {
                BottomFCK.Value = botRow[0]["Content"].ToString();
            }
        }

        /// <summary>
        /// Name, URL and description each need at least three characters, and the URL must not be
        /// in use elsewhere, or the details are not saved and no message is shown. The top and
        /// bottom content are saved either way.
        /// </summary>
        protected void UpdateDetails_Click(object sender, EventArgs e)
        {
            string name = SectionName.Text;
            string url = SectionURL.Text;

            string desc = SectionDesc.Text;
            string sectionDetails = SectionDetails.InnerText;

            Boolean sectionAvailable = SectionAvailable.Checked;

            // check for existing category with this url
            int exists = AdminURL.ExistsOtherURL(sectionID, sectionURLType, url);

            if (name.Length >= 3 && url.Length >= 3 && desc.Length >= 3 && exists == 0)
            {

                AdminURL.UpdateURL(url, sectionID, sectionURLType);
                AdminSections.UpdateSectionDetails(sectionID, name, sectionAvailable,
                        sectionDetails, desc);
            }
            
            // top and bottom content
            AdminCategories.UpdateCategoryContent(sectionID, TopFCK.Value, "Top");
            AdminCategories.UpdateCategoryContent(sectionID, BottomFCK.Value, "Bottom");
        }

        /// <summary>
        /// Saves the upload to a temp file first, named from the section ID and the original file
        /// name. It then stores the final image as the section ID plus extension: section 12
        /// uploading Logo.PNG gives temp 12_Logo.PNG and final 12.PNG. Files with no matching image
        /// decoder are ignored, and the form is reloaded either way.
        /// </summary>
        protected void UpdateImage_Click(object sender, EventArgs e)
        {
            if (ProductFile.HasFile && IsImageExtension(Path.GetExtension(ProductFile.FileName)))
            {
                // make temp file then resize it from there.
                string tempFile = Configuration.GetKey("CartSiteDir") + "/Files/images/categories/temp/"
                    + sectionID + "_" + Path.GetFileName(ProductFile.FileName);
                if (File.Exists(tempFile))
                    File.Delete(tempFile);
                ProductFile.SaveAs(tempFile);
                FileInfo tempF = new FileInfo(tempFile);
                string extension = tempF.Extension;

                // we have the extension
                // now make the filename in categories dir
                string productImage = sectionID + extension;
                string prodImagePath = Configuration.GetKey("CartSiteDir") + "/Files/images/categories/" + productImage;

                // check to see if kepp original
                // otherwise resize, cropping into center if asked
                int width;
                int height;
                if (KeepOriginal.Checked)
                {
                    // The image is disposed before File.Move because Image.FromFile keeps the file
                    // locked until disposal.
                    System.Drawing.Image tempImage = System.Drawing.Image.FromFile(tempFile);
                    width = tempImage.Width;
                    height = tempImage.Height;
                    tempImage.Dispose();
                    SectionWidth.Text = width.ToString();
                    SectionHeight.Text = height.ToString();

                    if (File.Exists(prodImagePath))
                        File.Delete(prodImagePath);
                    File.Move(tempFile, prodImagePath);

                    AdminSections.UpdateSectionImage(sectionID, productImage, width, height);
                }
                else
                {

                    System.Drawing.Image thumb = null;
                    System.Drawing.Image tempImage = System.Drawing.Image.FromFile(tempFile);
                    if (CropImage.Checked)
                    {
                        System.Drawing.Image croppedImage = null;

                        // Crops the center to the desired ratio, then scales. Example: 800x400 to
                        // 200x200 gives newWidth = 400*200/200 = 400, a 400x400 crop and a 200x200
                        // result. For 300x600 to 200x100, newHeight = 300*100/200 = 150, a 300x150
                        // crop scaled to height 100.
                        int desiredWidth = int.Parse(SectionWidth.Text);
                        int desiredHeight = int.Parse(SectionHeight.Text);
                        width = tempImage.Width;
                        height = tempImage.Height;

                        // The desired height must be non-zero, or decimal.Divide throws
                        // DivideByZeroException. Both size boxes must hold integers.
                        decimal currentRatio = decimal.Divide(width, height);
                        decimal desiredRatio = decimal.Divide(desiredWidth, desiredHeight);

                        if (currentRatio > desiredRatio)
                        {
                            // The original is wider than new
                            // new width = height * ratio
                            int newWidth = (height * desiredWidth) / desiredHeight;
                            croppedImage = SiteImage.Crop(tempImage, newWidth, height, SiteImage.AnchorPosition.Center);
                            thumb = SiteImage.ConstrainProportions(croppedImage, (int)desiredHeight, SiteImage.Dimensions.Height);
                        }
                        else if (currentRatio < desiredRatio)
                        {
                            // The original is narrower than new
                            // new height = width / ratio
                            int newHeight = (width * desiredHeight) / desiredWidth;
                            croppedImage = SiteImage.Crop(tempImage, width, newHeight, SiteImage.AnchorPosition.Center);
                            thumb = SiteImage.ConstrainProportions(croppedImage, (int)desiredHeight, SiteImage.Dimensions.Height);
                        }
                        else
                        {
                            // The original and new are the same ratio.
                            thumb = SiteImage.ConstrainProportions(tempImage, (int)desiredWidth, SiteImage.Dimensions.Width);
                        }
                    }
                    else
                    {
                        // Without cropping only the width box is used, and the height follows the
                        // source aspect ratio.
                        int desiredWidth = int.Parse(SectionWidth.Text);
                        thumb = SiteImage.ConstrainProportions(tempImage, (int)desiredWidth, SiteImage.Dimensions.Width);
                    }

                    thumb.Save(prodImagePath);
                    // The stored size is read from the saved thumbnail, which can differ from the
                    // typed values when only the width was constrained.
                    width = thumb.Width;
                    height = thumb.Height;
                    thumb.Dispose();
                    // Both images are disposed before the temp file is deleted below, since the
                    // source image still locks it.
                    tempImage.Dispose();

                    AdminSections.UpdateSectionImage(sectionID, productImage, width, height);
                }

                // remove temp file
                tempF.Delete();
            }

            // Reloads from the database so the image panel and size boxes show what was stored.
            PopulateDetails();
        }

        /// <summary>
        /// Matches against decoder extension lists such as "*.BMP;*.DIB;*.RLE". For ".jpg" the
        /// pattern is "*.JPG", compared without case after trimming.
        /// </summary>
        private static bool IsImageExtension(string extension)
        {
            if (String.IsNullOrEmpty(extension))
                return false;
            string pattern = "*" + extension.ToUpperInvariant();
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
            {
                foreach (string ext in codec.FilenameExtension.Split(';'))
                {
                    if (ext.Trim().ToUpperInvariant() == pattern)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the file named in the section row and then clears the record to an empty name
        /// with size 0x0.
        /// </summary>
        protected void DeleteImage_Click(object sender, EventArgs e)
        {
            string productImage = "";
            int width = 0;
            int height = 0;

            DataTable details = AdminSections.GetSection(sectionID);
            DataRow row = details.Rows[0];
            // the image name and location
            string fileName = row["CategoryImage"].ToString();
            string filePath =
                Configuration.GetKey("CartSiteDir") + "\\Files\\images\\categories\\" + fileName;
            File.Delete(filePath);

            AdminSections.UpdateSectionImage(sectionID, productImage, width, height);
            ImagePanel.Visible = false;

            PopulateDetails();
        }

        /// <summary>
        /// Writes the outcome to the label, the button icon and UrlOK, which holds "1" only when
        /// the URL has at least three characters and no other item uses it.
        /// </summary>
        protected void CheckURLbtn_Click(object sender, EventArgs e)
        {
            if (SectionURL.Text.Length >= 3)
            {
                int exists = AdminURL.ExistsOtherURL(sectionID, sectionURLType, SectionURL.Text);
                if (exists == 0)
                {
                    CheckResulttb.Text = "The url is available";
                    CheckURLbtn.ImageUrl = "~/Images/icons/ok.gif";
                    UrlOK.Value = "1";
                }
                else
                {
                    CheckResulttb.Text = "The url is already in use";
                    CheckURLbtn.ImageUrl = "~/Images/icons/notok.gif";
                    UrlOK.Value = "0";
                }
            }
            else
            {
                CheckResulttb.Text = "The url must have at least 3 characters";
                CheckURLbtn.ImageUrl = "~/Images/icons/error.gif";
                UrlOK.Value = "0";
            }
        }
        /// <summary>
        /// cb.Parent.Parent must be the GridViewRow, so the checkbox has to sit directly in a grid
        /// cell. The grid's DataKeys must include ProductID. Ticking adds the product to the
        /// section's top list and unticking removes it, at once on each change.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            int ProductID = (int)TopProductsGW.DataKeys[((GridViewRow)cb.Parent.Parent).RowIndex]["ProductID"];

            if (cb.Checked)
            {
                AdminProducts.AddProductInTop(ProductID, sectionID);
            }
            else
            {
                AdminProducts.DeleteProductTop(ProductID, sectionID);
            }
        }
    }
}
