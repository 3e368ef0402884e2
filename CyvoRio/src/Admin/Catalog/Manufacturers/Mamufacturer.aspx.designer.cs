namespace CyvoRio.Admin.Catalog.Manufacturers
{
  public partial class Manufacturer
  {
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox ManufacturerName;
    protected global::System.Web.UI.UpdatePanel ProductURlUpdatePanel;
    protected global::System.Web.UI.WebControls.TextBox ManufacturerURL;
    protected global::System.Web.UI.WebControls.ImageButton CheckURLbtn;
    protected global::System.Web.UI.WebControls.Label CheckResulttb;
    protected global::System.Web.UI.WebControls.HiddenField UrlOK;
    protected global::System.Web.UI.WebControls.CustomValidator UrlOKValidator;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea ManufacturerDetails;
    protected global::System.Web.UI.WebControls.TextBox ManufacturerWebsite;
    protected global::System.Web.UI.WebControls.CheckBox ManufacturerAvailable;
    protected global::System.Web.UI.WebControls.Button UpdateDetails;
    protected global::System.Web.UI.WebControls.FileUpload ProductFile;
    protected global::System.Web.UI.WebControls.TextBox ManufacturerWidth;
    protected global::System.Web.UI.WebControls.TextBox ManufacturerHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox CropImage;
    protected global::System.Web.UI.WebControls.CheckBox KeepOriginal;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow ImagePanel;
    protected global::System.Web.UI.WebControls.Image ManufImageLocation;
    protected global::System.Web.UI.WebControls.Button DeleteImage;
    protected global::System.Web.UI.WebControls.Button UpdateImage;

    public new global::CyvoRio.Admin.Master Master
    {
      get { return (global::CyvoRio.Admin.Master)base.Master; }
    }
  }
}
