namespace CyvoRio.Admin.Catalog.Products
{
    public partial class ProductImages
    {
        protected global::System.Web.UI.WebControls.Label ProductName;
        protected global::System.Web.UI.WebControls.Label ProductCode;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadPrimary;
        protected global::System.Web.UI.WebControls.Button UploadPrimarybtn;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow primaryImagePanel;
        protected global::System.Web.UI.WebControls.Image PrimaryImageimg;
        protected global::System.Web.UI.WebControls.LinkButton DeletePrimaryImagetbn;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadSecondary;
        protected global::System.Web.UI.WebControls.Button UploadSecondarybtn;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder ImagesPanel;
    }
}
