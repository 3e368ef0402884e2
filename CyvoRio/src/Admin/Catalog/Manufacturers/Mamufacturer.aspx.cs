/*
 * Edits one manufacturer, chosen by the ManufacturerID query value: its details, its URL and its
 * image. Page_Load parses the ID on every request, wires client scripts to the name and URL boxes,
 * and fills the form only on the first load. Every handler but the URL check ends with
 * PopulateDetails, so the form shows what is stored. An upload whose content decodes as an image
 * of its extension's format is written to a temporary file. It is then moved unchanged or resized
 * into a file named after the ID, and its size is stored with the record.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASPMAssBase;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Manufacturers
{
  /// <summary>
  /// Summary description for Manufacturer
  /// </summary>
  public partial class Manufacturer : System.Web.UI.Page
  {
    /// <summary>
    /// Passed as the URL type to every AdminURL call on this page, so checks and updates use the
    /// same kind of URL record.
    /// </summary>
    public static int manufacturerURLType = 3;
    /// <summary>
    /// Read once from configuration when the class is first used. Shown as the size when the
    /// manufacturer has no image.
    /// </summary>
    public static int defaultImageWidth = Configuration.GetKeyInt("ManufImgWidth");
    public static int defaultImageheight = Configuration.GetKeyInt("ManufimgHeight");

    private int manufacturerID;

    protected void Page_Load(object sender, System.EventArgs e)
    {
      Master.CheckLogedIn();
      Master.SetSectionName("Manufacturers");
      if ((String.IsNullOrEmpty(Request.QueryString["ManufacturerID"]) == true))
      {
        Response.End();
      }
      else
      {
        manufacturerID = int.Parse(Request.QueryString["ManufacturerID"]);
      }

      // Any keystroke or change in the name or URL box runs this same SetValueURL call. It gets
      // the hidden UrlOK field, the value 0, the check button, the verify icon and the result
      // label. Typing in the name also fills the URL box through makeUrlFromTo first.
      string setValueScript = string.Format("SetValueURL('{0}',{1},'{2}','{3}','{4}')", UrlOK.ClientID, 0,
        CheckURLbtn.ClientID, CheckURLbtn.ResolveUrl("~/Images/icons/verify.gif"), CheckResulttb.ClientID);

      ManufacturerName.Attributes.Add("onkeyup", "makeUrlFromTo('" + ManufacturerName.ClientID + "','" + ManufacturerURL.ClientID + "');" + setValueScript);
      ManufacturerName.Attributes.Add("onchange", setValueScript);
      ManufacturerURL.Attributes.Add("onkeyup", setValueScript);

      if (IsPostBack == false) PopulateDetails();
    }

    protected void UpdateDetails_Click(object sender, EventArgs e)
    {
      string manufacturerName = ManufacturerName.Text;
      string manufacturerURL = ManufacturerURL.Text;
      string manufacturerDetails = ManufacturerDetails.InnerText;
      string manufacturerWebsite = ManufacturerWebsite.Text;
      bool manufacturerAvailable = ManufacturerAvailable.Checked;

      // ExistsOtherURL gets the manufacturer ID along with the URL; a result of 0 is required to
      // save.
      int TotalMatches = AdminURL.ExistsOtherURL(manufacturerID, manufacturerURLType, manufacturerURL);

      // The URL record and the details are written together, and only when both texts have at
      // least 3 characters and the URL is unused. Otherwise nothing is saved, and the repopulate
      // below puts the stored values back into the form.
      if ((manufacturerName.Length >= 3) && (manufacturerURL.Length >= 3) && (TotalMatches == 0))
      {
        AdminURL.UpdateURL(manufacturerURL, manufacturerID, manufacturerURLType);
        AdminManufacturers.UpdateManufacturerDetails(manufacturerID, manufacturerName, manufacturerURL,
          manufacturerAvailable, manufacturerDetails, manufacturerWebsite);
      }

      PopulateDetails();
    }

    private void PopulateDetails()
    {
      DataTable dt = AdminManufacturers.GetManufacturer(manufacturerID);
      DataRow dr = dt.Rows[0];

      ManufacturerName.Text = dr["ManufacturerName"].ToString();
      ManufacturerURL.Text = dr["ManufacturerURL"].ToString();
      ManufacturerDetails.InnerText = dr["ManufacturerDetails"].ToString();
      ManufacturerWebsite.Text = dr["ManufacturerWebsite"].ToString();
      ManufacturerAvailable.Checked = (bool)dr["ManufacturerAvailable"];

      string currentImage = dr["ManufacturerImage"].ToString();
      // A stored name longer than 4 characters, such as 7.jpg, counts as an image and shows the
      // panel with the stored size. A shorter or empty name shows the configured default size
      // instead.
      if (currentImage.Length > 4)
      {
        ManufImageLocation.ImageUrl = ManufImageLocation.ResolveClientUrl("~/Files/images/manufacturers/" + currentImage);
        ManufacturerWidth.Text = dr["ManufacturerImageWidth"].ToString();
        ManufacturerHeight.Text = dr["ManufacturerImageHeight"].ToString();
        ImagePanel.Visible = true;
      }
      else
      {
        ManufacturerWidth.Text = defaultImageWidth.ToString();
        ManufacturerHeight.Text = defaultImageheight.ToString();
      }
    }

    protected void UpdateImage_Click(object sender, EventArgs e)
    {
      // HasMatchingImageExtension reads the upload stream and rewinds it, so SaveAs below still
      // writes the whole file.
      if (ProductFile.HasFile && HasMatchingImageExtension(ProductFile))
      {
        int origImgWidth, origImgHeight, finalWidth, finalHeight;

        // For ID 12, the upload logo.png is first saved as temp/12_logo.png and ends as 12.png.
        // Each manufacturer therefore keeps a single image file per extension.
        string tempImageLocation = Configuration.GetKey("CartSiteDir") + "/Files/images/manufacturers/temp/" + manufacturerID + "_" + Path.GetFileName(ProductFile.FileName);
        if (File.Exists(tempImageLocation)) File.Delete(tempImageLocation);
        ProductFile.SaveAs(tempImageLocation);

        FileInfo item = new FileInfo(tempImageLocation);
        string imageExtension = item.Extension;
        string imageName = manufacturerID + imageExtension;
        string imageDestination = Configuration.GetKey("CartSiteDir") + "/Files/images/manufacturers/" + imageName;

        if (KeepOriginal.Checked)
        {
            System.Drawing.Image origImg = System.Drawing.Image.FromFile(tempImageLocation);
            origImgWidth = origImg.Width;
            origImgHeight = origImg.Height;
            // Disposed before the move, because an image loaded with Image.FromFile keeps its file
            // locked.
            origImg.Dispose();

            ManufacturerWidth.Text = origImgWidth.ToString();
            ManufacturerHeight.Text = origImgHeight.ToString();

            // File.Move fails when the destination exists, so an earlier image with the same name
            // is deleted first.
            if (File.Exists(imageDestination)) File.Delete(imageDestination);
            File.Move(tempImageLocation, imageDestination);
            AdminManufacturers.UpdateManufacturerImage(manufacturerID, imageName, origImgWidth, origImgHeight);
        }
        else
        {
            System.Drawing.Image finalImg = null;
            System.Drawing.Image origImg = System.Drawing.Image.FromFile(tempImageLocation);

            if (CropImage.Checked)
            {
                System.Drawing.Image croppedImage = null;
                int cropWidth, cropHeight;

                // The size boxes hold the target size, taken from the stored image size or the
                // configured default, unless the user changed them.
                finalWidth = int.Parse(ManufacturerWidth.Text);
                finalHeight = int.Parse(ManufacturerHeight.Text);
                origImgWidth = origImg.Width;
                origImgHeight = origImg.Height;

                decimal origImgAspRatio = (decimal)origImgWidth / (decimal)origImgHeight;
                decimal cropImgAspRatio = (decimal)finalWidth / (decimal)finalHeight;

                // The upload is wider than the target shape. For an 800x400 upload and a 200x200
                // target, cropWidth = 400*200/200 = 400. A centered 400x400 crop is taken and then
                // sized to height 200.
                if (origImgAspRatio > cropImgAspRatio)
                {
                    cropWidth = origImgHeight * finalWidth / finalHeight;
                    croppedImage = SiteImage.Crop(origImg, cropWidth, origImgHeight, SiteImage.AnchorPosition.Center);
                    finalImg = SiteImage.ConstrainProportions(croppedImage, finalHeight, SiteImage.Dimensions.Height);
                }
                else if (origImgAspRatio < cropImgAspRatio)
                {
                    // The upload is taller than the target shape. For a 400x800 upload and a
                    // 200x200 target, cropHeight = 400*200/200 = 400, giving a centered 400x400
                    // crop.
                    cropHeight = origImgWidth * finalHeight / finalWidth;
                    croppedImage = SiteImage.Crop(origImg, origImgWidth, cropHeight, SiteImage.AnchorPosition.Center);
                    finalImg = SiteImage.ConstrainProportions(croppedImage, finalHeight, SiteImage.Dimensions.Height);
                }
                else
                {
                    // The shapes already match, so no crop is needed and only the target width is
                    // applied.
                    finalImg = SiteImage.ConstrainProportions(origImg, finalWidth, SiteImage.Dimensions.Width);
                }

            }
            else
            {

                // Without cropping only the target width is passed; the height box is not used.
                finalWidth = int.Parse(ManufacturerWidth.Text);
                finalImg = SiteImage.ConstrainProportions(origImg, finalWidth, SiteImage.Dimensions.Width);
            }

            finalImg.Save(imageDestination);
            // The stored size is that of the saved result, not of the upload.
            origImgWidth = finalImg.Width;
            origImgHeight = finalImg.Height;
            finalImg.Dispose();
            origImg.Dispose();
            AdminManufacturers.UpdateManufacturerImage(manufacturerID, imageName, origImgWidth, origImgHeight);
        }
        // Removes the temporary upload left by the resize path. After the move path, no file
        // remains at that path.
        item.Delete();
      }

      PopulateDetails();
    }
    /// <summary>
    /// Returns true only when the upload has an extension, its content decodes as an image, and one
    /// of that format's decoder extension patterns equals the upload's extension.
    /// </summary>
    private static bool HasMatchingImageExtension(FileUpload upload)
    {
      string extension = Path.GetExtension(upload.FileName);
      if (string.IsNullOrEmpty(extension)) return false;

      Stream content = upload.FileContent;
      try
      {
        using (System.Drawing.Image img = System.Drawing.Image.FromStream(content))
        {
          foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
          {
            // Only decoders of the decoded format count. Their patterns, such as *.JPG;*.JPEG, are
            // trimmed to .JPG and compared with the extension ignoring case.
            if (codec.FormatID != img.RawFormat.Guid || codec.FilenameExtension == null) continue;
            foreach (string pattern in codec.FilenameExtension.Split(';'))
            {
              if (string.Equals(pattern.Trim().TrimStart('*'), extension, StringComparison.OrdinalIgnoreCase)) return true;
            }
          }
        }
      }
      catch (ArgumentException)
      {
      }
      finally
      {
        // The stream is rewound whether or not decoding failed, so later reads of the upload start
        // at its first byte.
        if (content.CanSeek) content.Position = 0;
      }
      return false;
    }

    protected void DeleteImage_Click(object sender, EventArgs e)
    {
      string imageName = "";
      int origImgWidth = 0, origImgHeight = 0;

      DataTable dt = AdminManufacturers.GetManufacturer(manufacturerID);
      DataRow dr = dt.Rows[0];

      string currentImage = dr["ManufacturerImage"].ToString();

      // The stored name is joined to the site folder and deleted. The record is then cleared to an
      // empty name and zero size, which PopulateDetails shows as no image with the default size.
      string currentImageLocation = Configuration.GetKey("CartSiteDir") + "\\Files\\images\\manufacturers\\" + currentImage;

      File.Delete(currentImageLocation);
      AdminManufacturers.UpdateManufacturerImage(manufacturerID, imageName, origImgWidth, origImgHeight);
      ImagePanel.Visible = false;
      PopulateDetails();

    }

    /// <summary>
    /// Only reports availability and saves nothing. UrlOK becomes 1 only for a URL of 3 or more
    /// characters that no other record uses; each outcome gets its own message and icon.
    /// </summary>
    protected void CheckURLbtn_Click(object sender, EventArgs e)
    {
      int TotalMatches;

      if (ManufacturerURL.Text.Length >= 3)
      {
        TotalMatches = GarlaRix.AdminURL.ExistsOtherURL(this.manufacturerID, manufacturerURLType, ManufacturerURL.Text);
        if (TotalMatches == 0)
        {
          CheckResulttb.Text = "The url is available";
          this.CheckURLbtn.ImageUrl = "~/Images/icons/ok.gif";
          UrlOK.Value = "1";
        }
        else
        {
          CheckResulttb.Text = "The url is already in use";
          this.CheckURLbtn.ImageUrl = "~/Images/icons/notok.gif";
          UrlOK.Value = "0";
        }
      }
      else
      {
        CheckResulttb.Text = "The url must have at least 3 characters";
        this.CheckURLbtn.ImageUrl = "~/Images/icons/error.gif";
        UrlOK.Value = "0";
      }

    }
  }
}
