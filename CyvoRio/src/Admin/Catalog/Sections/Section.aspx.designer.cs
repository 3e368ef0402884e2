namespace CyvoRio.Admin.Catalog.Sections
{
    public partial class Section
    {
        protected global::System.Web.UI.ScriptManager ScriptManager2;
        protected global::System.Web.UI.WebControls.TextBox SectionName;
        protected global::System.Web.UI.WebControls.TextBox SectionDesc;
        protected global::System.Web.UI.UpdatePanel ProductURlUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox SectionURL;
        protected global::System.Web.UI.WebControls.ImageButton CheckURLbtn;
        protected global::System.Web.UI.WebControls.Label CheckResulttb;
        protected global::System.Web.UI.WebControls.HiddenField UrlOK;
        protected global::System.Web.UI.WebControls.CustomValidator UrlOKValidator;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea SectionDetails;
        protected global::FredCK.FCKeditorV2.FCKeditor TopFCK;
        protected global::FredCK.FCKeditorV2.FCKeditor BottomFCK;
        protected global::System.Web.UI.WebControls.CheckBox SectionAvailable;
        protected global::System.Web.UI.WebControls.Button UpdateDetails;
        protected global::System.Web.UI.UpdatePanel TopProductsUpdatePanel;
        protected global::System.Web.UI.WebControls.GridView TopProductsGW;
        protected global::System.Web.UI.WebControls.SqlDataSource SelectedProductsDS;
        protected global::System.Web.UI.UpdateProgress TopProductsUpdateProgess;
        protected global::System.Web.UI.WebControls.FileUpload ProductFile;
        protected global::System.Web.UI.WebControls.TextBox SectionWidth;
        protected global::System.Web.UI.WebControls.TextBox SectionHeight;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox CropImage;
        protected global::System.Web.UI.WebControls.CheckBox KeepOriginal;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow ImagePanel;
        protected global::System.Web.UI.WebControls.Image CategImageLocation;
        protected global::System.Web.UI.WebControls.Button DeleteImage;
        protected global::System.Web.UI.WebControls.Button UpdateImage;
    }
}
