namespace CyvoRio.Admin.Catalog.Products
{
    public partial class ProductOthers
    {
        protected global::System.Web.UI.WebControls.Label ProductName;
        protected global::System.Web.UI.WebControls.Label ProductCode;
        protected global::System.Web.UI.WebControls.CheckBox EnableCommentscb;
        protected global::System.Web.UI.WebControls.TextBox ProductWebpagetb;
        protected global::System.Web.UI.WebControls.TextBox AditionalPagetb;
        protected global::System.Web.UI.WebControls.FileUpload ProductFilefu;
        protected global::System.Web.UI.WebControls.LinkButton DeleteProductFilelb;
        protected global::System.Web.UI.WebControls.LinkButton ViewFilelb;
        protected global::System.Web.UI.WebControls.Label ProductFileName;
        protected global::System.Web.UI.WebControls.TextBox PrivateInfotb;
        protected global::System.Web.UI.WebControls.Button Update;
    }
}
