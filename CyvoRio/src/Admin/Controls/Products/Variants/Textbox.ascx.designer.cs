namespace CyvoRio.Admin.Controls.Products.Variants
{
    public partial class Textbox
    {
        protected global::System.Web.UI.WebControls.Label VariantdName;
        protected global::System.Web.UI.WebControls.TextBox VariantValue;
        protected global::System.Web.UI.WebControls.HiddenField VariantIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
        protected global::System.Web.UI.WebControls.TextBox VariantPrice;
        protected global::System.Web.UI.WebControls.LinkButton Updatebtn;
        protected global::System.Web.UI.WebControls.LinkButton Deletebtn;
    }
}
