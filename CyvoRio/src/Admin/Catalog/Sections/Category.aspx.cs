/*
 * Admin editor for one catalog category, chosen by the CategoryID query-string value. Page_Load
 * reads the ID and adds client-side script calls to the name and URL boxes. On the first request
 * only, it fills the form through PopulateDetails and SetCategoryContent. The click handlers save
 * the details and the top and bottom content, and check whether the URL is free using the shared
 * categoryURLType. They also upload an image and then keep it, resize it or crop it, delete it,
 * and switch category fields and top products on or off. The image handlers end with
 * PopulateDetails so the form shows what was stored.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Image = System.Drawing.Image;

using FredCK.FCKeditorV2;
using DBauer.Web.UI.WebControls;
using GarlaRix;
using ASPMAssBase;
using ASPMassPayment;

namespace CyvoRio.Admin.Catalog.Sections
{
    /// <summary>
    /// Summary description for Category.
    /// </summary>
    public class Category : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager2;
        protected TextBox CategoryName;
        protected UpdatePanel ProductURlUpdatePanel;
        protected TextBox CategoryURL;
        protected ImageButton CheckURLbtn;
        protected Label CheckResulttb;
        protected HiddenField UrlOK;
        protected CustomValidator UrlOKValidator;
        protected TextBox CategoryDesc;
        protected HtmlTextArea CategoryDetails;
        protected FCKeditor TopFCK;
        protected FCKeditor BottomFCK;
        protected CheckBox CategoryAvailable;
        protected Button UpdateDetails;
        protected FileUpload ProductFile;
        protected TextBox CategoryWidth;
        protected TextBox CategoryHeight;
        protected HtmlInputCheckBox CropImage;
        protected CheckBox KeepOriginal;
        protected HtmlTableRow ImagePanel;
        protected System.Web.UI.WebControls.Image CategImageLocation;
        protected Button DeleteImage;
        protected Button UpdateImage;
        protected UpdatePanel TopProductsUpdatePanel;
        protected GridView TopProductsGW;
        protected SqlDataSource SelectedProductsDS;
        protected UpdateProgress TopProductsUpdateProgess;
        protected UpdatePanel UpdatePanel1;
        protected GridView GridView1;
        protected SqlDataSource SelectFieldsDS;

        public Master Master
        {
            get { return (Master)Page.Master; }
        }

        /// <summary>
        /// Passed as the URL type to every AdminURL call on this page, so the availability check
        /// and the URL update work on the same kind of entry.
        /// </summary>
        public static int categoryURLType = 2;
        /// <summary>
        /// Static, so the CatImgWidth key is read once for the application rather than per request;
        /// these defaults fill the size boxes when the category has no image.
        /// </summary>
        public static int defaultImageWidth = Configuration.GetKeyInt("CatImgWidth");
        public static int defaultImageheight = Configuration.GetKeyInt("CatImgHeight");
        /// <summary>
        /// Set from the query string in every Page_Load, before any click handler runs, and used by
        /// all of them.
        /// </summary>
        public int categoryID;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // check user logged in
            Master.CheckLogedIn();
            Master.SetSectionName("Categories");
            
            if (string.IsNullOrEmpty(Request.QueryString["CategoryID"]))
            {
                // Without a CategoryID the response stops here, so no handler runs with categoryID
                // left at zero.
                Response.End();
            }
            else
            {
                categoryID = int.Parse(Request.QueryString["CategoryID"]);
            }

            string functionCall = "SetValueURL('{0}',{1},'{2}','{3}','{4}')";
            // The {1} slot has no quotes, so 0 reaches the script as a number, while the client
            // IDs and the resolved verify.gif path are passed as quoted strings.
            functionCall = String.Format(functionCall,UrlOK.ClientID, 0,
            CheckURLbtn.ClientID,
            CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"),
            CheckResulttb.ClientID);

            // On each key press in the name box, makeUrlFromTo is called with the name and URL box
            // IDs, followed by the same SetValueURL call used by the URL box.
            CategoryName.Attributes.Add("onkeyup", "makeUrlFromTo('" + CategoryName.ClientID + "','" + CategoryURL.ClientID + "');" + functionCall);
            CategoryName.Attributes.Add("onchange", functionCall);
            CategoryURL.Attributes.Add("onkeyup", functionCall);

            // Page_Load runs before click handlers, so filling the form on a postback would
            // overwrite the posted edits before UpdateDetails_Click reads them.
            if (!IsPostBack) PopulateDetails();
        }

        private void PopulateDetails()
        {
            // get all the category datad
            DataTable table = AdminCategories.GetCategory(categoryID);
            // GetCategory must return at least one row, because an empty table makes Rows[0]
            // throw.
            DataRow row = table.Rows[0];

            CategoryName.Text = row["CategoryName"].ToString();
            CategoryURL.Text = row["CategoryURL"].ToString();
            CategoryDesc.Text = row["CategoryDesc"].ToString();
            CategoryDetails.InnerText = row["CategoryDetails"].ToString();
            CategoryAvailable.Checked = (bool)row["CategoryAvailable"];

            string image = row["CategoryImage"].ToString();
            // A stored name longer than four characters counts as an image. For example, "7.gif"
            // (5 characters) passes, while the empty name written by DeleteImage_Click falls
            // through to the default sizes.
            if (image.Length > 4)
            {
                CategImageLocation.ImageUrl = CategImageLocation.ResolveClientUrl("~/Files/images/categories/" + image);
                CategoryWidth.Text = row["CategoryImageWidth"].ToString();
                CategoryHeight.Text = row["CategoryImageHeight"].ToString();
                // The image row is made visible only here; DeleteImage_Click hides it again.
                ImagePanel.Visible = true;
            }
            else
            {
                CategoryWidth.Text = defaultImageWidth.ToString();
                CategoryHeight.Text = defaultImageheight.ToString();
            }


            SetCategoryContent();

        }
        /// <summary>
        /// Loads the editor text from the category's content rows, taking the first row with each
        /// position. A missing position leaves that editor unchanged.
        /// </summary>
        private void SetCategoryContent()
        {
            // here the top and bottom content of category
            DataTable content = AdminCategories.GetCategoryContent(categoryID);
            // DataTable.Select compares strings by the table's CaseSensitive setting, which is
            // false by default. So 'top' also matches the "Top" passed to UpdateCategoryContent.
            DataRow[] topRows = content.Select("[Position] = 'top'");
            if (topRows.Length > 0)
            {
                TopFCK.Value = topRows[0]["Content"].ToString();
            }
            DataRow[] bottomRows = content.Select("[Position] = 'bottom'");
            if (bottomRows.Length > 0)
            {
                BottomFCK.Value = bottomRows[0]["Content"].ToString();
            }
        }

        /// <summary>
        /// Details and URL are saved only when name, URL and description each have at least 3
        /// characters and the URL is free. A two-letter name like "TV" skips both updates, but the
        /// content updates below still run.
        /// </summary>
        protected void UpdateDetails_Click(object sender, EventArgs e)
        {
            string name = CategoryName.Text;
            string url = CategoryURL.Text;
            string desc = CategoryDesc.Text;
            string detail = CategoryDetails.InnerText;
            bool available = CategoryAvailable.Checked;

            // A result of 0 is read as "no other entry uses this URL", the same test
            // CheckURLbtn_Click applies.
            int i = AdminURL.ExistsOtherURL(categoryID, categoryURLType, url);
            if (name.Length >= 3 && url.Length >= 3 && desc.Length >= 3 && i == 0)
            {
                AdminURL.UpdateURL(url, categoryID, categoryURLType);
                AdminCategories.UpdateCategoryDetails(categoryID, name, available, detail, desc);
            }
            // This runs whether or not the checks above passed, so editor content is saved even
            // when the details are rejected.
            AdminCategories.UpdateCategoryContent(categoryID, TopFCK.Value, "Top");
            AdminCategories.UpdateCategoryContent(categoryID, BottomFCK.Value, "Bottom");

        }

        /// <summary>
        /// The upload is saved to a temp file first, then either moved in whole or scaled into
        /// finalFile. After that the temp file is removed. With no file, only the form refresh at
        /// the end runs.
        /// </summary>
        protected void UpdateImage_Click(object sender, EventArgs e)
        {
            if (ProductFile.HasFile)
            {
                int originalWidth,originalHeight,desiredWidth,desiredHeight;
                // path of temp image
                string uploadName = Path.GetFileName(ProductFile.FileName);
                // The temp name drops the extension. For example, category 12 uploading
                // "photo.png" gives temp/12_photo; the final extension comes from the decoded
                // image instead.
                string tempFile = Configuration.GetKey("CartSiteDir") + "/Files/images/categories/temp/" + categoryID + "_" + Path.GetFileNameWithoutExtension(uploadName);
                if (File.Exists(tempFile)) File.Delete(tempFile);
                ProductFile.SaveAs(tempFile);
                // Kept so the temp file can be deleted at the end, whichever branch ran.
                FileInfo tempFileInfo = new FileInfo(tempFile);

                // new file name based in uploaded file extension, matched against the decoded image format
                string ext = GetImageExtension(tempFile, Path.GetExtension(uploadName));
                // For example, category 12 with a decoded PNG gives "12.png". An empty extension
                // from GetImageExtension gives just "12".
                string finalName = categoryID.ToString() + ext;
                string finalFile = Configuration.GetKey("CartSiteDir") + "/Files/images/categories/" + finalName;


                if (KeepOriginal.Checked)
                {
                    // keep original
                    Image origImg = Image.FromFile(tempFile);
                    originalWidth = origImg.Width;
                    originalHeight = origImg.Height;
                    // Image.FromFile keeps the file locked until disposed, so it must be released
                    // before File.Move below.
                    origImg.Dispose();
                    // update image dimension fields
                    CategoryWidth.Text = originalWidth.ToString();
                    CategoryHeight.Text = originalHeight.ToString();

                    // save all 
                    if (File.Exists(finalFile)) File.Delete(finalFile);
                    // File.Move throws if the destination exists, which is why the old final file
                    // is deleted first.
                    File.Move(tempFile, finalFile);
                    AdminCategories.UpdateCategoryImage(categoryID, finalName, originalWidth, originalHeight);

                }
                else
                {
                    Image resizedImg = null;
                    // do resize
                    Image img = Image.FromFile(tempFile);
                    if (CropImage.Checked)
                    {
                        Image croppedImg = null;
                        // should crop image and resize. 
                        // we calc new aspect ratio, the dimensions to be croped, and the resizing aspect ratio 

                        desiredWidth = int.Parse(CategoryWidth.Text);
                        // int.Parse throws on an empty or non-numeric box, and a height of 0 would
                        // make the ratio division below throw.
                        desiredHeight = int.Parse(CategoryHeight.Text);

                        originalWidth = img.Width;
                        originalHeight = img.Height;

                        decimal origProp = (decimal)originalWidth / (decimal)originalHeight;
                        // Decimal ratios avoid integer division. For example, 800x600 gives 1.333
                        // and a 200x100 target gives 2.
                        decimal desiredProp = (decimal)desiredWidth / (decimal)desiredHeight;

                        /*
                        if ration prop of original image is greater than ratio prop of resized target 
                        the image is wider thet it shold be, we need to cut the left and right side.
                        if ration prop of original image is smaller than ratio prop of resized target 
                        The image is taller than it should be we need to crop the top and bottom.
                        */
                        if (origProp > desiredProp)
                        {
                            //crop sides
                            int newWidth = originalHeight * desiredWidth / desiredHeight;
                            // Example: 1200x600 (ratio 2) into 200x200 (ratio 1) gives newWidth =
                            // 600*200/200 = 600. A centred 600x600 is cut and then scaled to
                            // height 200. Multiplying before dividing keeps integer precision.
                            croppedImg = GarlaRix.SiteImage.Crop(img, newWidth, originalHeight, GarlaRix.SiteImage.AnchorPosition.Center);
                            // resize
                            resizedImg = GarlaRix.SiteImage.ConstrainProportions(croppedImg, desiredHeight, GarlaRix.SiteImage.Dimensions.Height);
                        }
                        else if (origProp < desiredProp)
                        {
                            // crop bottom and top
                            int newHeight = originalWidth * desiredHeight / desiredWidth;
                            // Example: 800x600 into 200x100 gives newHeight = 800*100/200 = 400. A
                            // centred 800x400 is cut and then scaled to height 100, giving
                            // 200x100.
                            croppedImg = GarlaRix.SiteImage.Crop(img, originalWidth, newHeight, GarlaRix.SiteImage.AnchorPosition.Center);
                            // resize
                            resizedImg = GarlaRix.SiteImage.ConstrainProportions(croppedImg, desiredHeight, GarlaRix.SiteImage.Dimensions.Height);
                        }
                        else
                            // no crop resize needed
                            resizedImg = GarlaRix.SiteImage.ConstrainProportions(img, desiredWidth, GarlaRix.SiteImage.Dimensions.Width);
                    }
                    else
                    {
                        // not crop resize from width
                        desiredWidth = int.Parse(CategoryWidth.Text);
                        // Only the width is applied here, so the height follows the original
                        // proportions and the height box is ignored.
                        resizedImg = GarlaRix.SiteImage.ConstrainProportions(img, desiredWidth, GarlaRix.SiteImage.Dimensions.Width);
                    }


                    // save the resized image
                    resizedImg.Save(finalFile);

                    // update image dimension fields
                    originalWidth = resizedImg.Width;
                    // The variables are reused to hold the saved image's own size, so the database
                    // gets the dimensions of the file written rather than the typed box values.
                    originalHeight = resizedImg.Height;
                    resizedImg.Dispose();
                    // img holds the temp file open, so it must be disposed before
                    // tempFileInfo.Delete below.
                    img.Dispose();

                    // save result on library
                    GarlaRix.AdminCategories.UpdateCategoryImage(categoryID, finalName, originalWidth, originalHeight);
                }
                // In the keep-original branch the temp file has already been moved;
                // FileInfo.Delete does not throw when the file is gone.
                tempFileInfo.Delete();
            }
            // This runs even without an upload, refreshing the form, the image URL and the size
            // boxes from the stored row.
            PopulateDetails();
        }

        /// <summary>
        /// Finds the GDI+ decoder whose FormatID matches the file's RawFormat. It returns the
        /// uploaded extension if that codec lists it, or else the codec's first listed extension in
        /// lower case. The result is empty if no decoder matches. For example, a PNG uploaded as
        /// "logo.jpg" yields ".png". A file GDI+ cannot read makes FromFile throw.
        /// </summary>
        private static string GetImageExtension(string file, string uploadedExt)
        {
            using (Image img = Image.FromFile(file))
            {
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                {
                    if (codec.FormatID != img.RawFormat.Guid) continue;
                    string[] patterns = codec.FilenameExtension.Split(';');
                    foreach (string pattern in patterns)
                    {
                        // The upload's own spelling is kept, so ".Jpeg" stays ".Jpeg" when the
                        // JPEG codec lists *.JPEG.
                        if (string.Equals(pattern.TrimStart('*'), uploadedExt, StringComparison.OrdinalIgnoreCase)) return uploadedExt;
                    }
                    // Patterns look like "*.PNG", so trimming the asterisk and lower-casing gives
                    // ".png".
                    return patterns[0].TrimStart('*').ToLowerInvariant();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes the stored image file and clears the image columns, then reloads the form.
        /// </summary>
        protected void DeleteImage_Click(object sender, EventArgs e)
        {
            string name = "";
            int width = 0, height = 0;

            // get all the category datad
            DataTable table = AdminCategories.GetCategory(categoryID);
            DataRow row = table.Rows[0];
            string oldImage = row["CategoryImage"].ToString();
            // Windows accepts both separators, so this backslash path names the same folder as the
            // forward-slash path in UpdateImage_Click.
            string finalFile = Configuration.GetKey("CartSiteDir") + "\\Files\\images\\categories\\" + oldImage;
            File.Delete(finalFile);
            // An empty name and zero sizes make PopulateDetails treat the category as having no
            // image and show the default sizes.
            GarlaRix.AdminCategories.UpdateCategoryImage(categoryID, name, width, height);
            ImagePanel.Visible = false;
            PopulateDetails();
        }
        /// <summary>
        /// Handles a checkbox inside a grid cell and writes its state to the category field at
        /// once, without waiting for a save button.
        /// </summary>
        public void UpdateCheckboxStatus(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The checkbox's direct parent must be a TableCell, because the cast throws otherwise.
            // The FieldID hidden field is looked up in that same cell.
            TableCell cell = (TableCell)cb.Parent;
            HiddenField hfFieldID = (HiddenField)cell.FindControl("FieldID");
            int fieldID = int.Parse(hfFieldID.Value);

            // set the field checked
            if (cb.Checked)
            {
                AdminCategories.UpdateCategoryField(categoryID, fieldID, true);
            }
            else
            {
                AdminCategories.UpdateCategoryField(categoryID, fieldID, false);
            }
        }

        /// <summary>
        /// Applies the same 3-character and free-URL rule as UpdateDetails_Click. UrlOK ends as "1"
        /// only when the latest check passed.
        /// </summary>
        protected void CheckURLbtn_Click(object sender, EventArgs e)
        {
            if (CategoryURL.Text.Length >= 3)
            {
                int i = AdminURL.ExistsOtherURL(categoryID, categoryURLType, CategoryURL.Text);
                if (i == 0)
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

        protected void TopProductsGW_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            SelectedProductsDS.UpdateParameters.Clear();
            bool b = (bool)((System.Collections.IDictionary)e.NewValues)["IsSelected"] ;
        }
    
        /// <summary>
        /// The checkbox sits in a cell inside a GridViewRow, so two Parent steps reach the row. Its
        /// index selects the ProductID data key, which then adds or removes the product from this
        /// category's top list.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            int productID = (int)TopProductsGW.DataKeys[((GridViewRow)cb.Parent.Parent).RowIndex].Values["ProductID"];
            if (cb.Checked)
            {
                GarlaRix.AdminProducts.AddProductInTop(productID, categoryID);
            }
            else
            {
                GarlaRix.AdminProducts.DeleteProductTop(productID, categoryID);
            }            

        }
    }
}
