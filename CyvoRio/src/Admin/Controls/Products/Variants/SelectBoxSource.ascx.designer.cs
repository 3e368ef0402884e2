namespace CyvoRio.Admin.Controls.Products.Variants
{
    public partial class SelectBoxSource
    {
        protected global::System.Web.UI.WebControls.Label VariantdName;
        protected global::System.Web.UI.WebControls.HiddenField VariantIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
        protected global::System.Web.UI.WebControls.TextBox VariantPrice;
        protected global::System.Web.UI.WebControls.Panel ValuesPanel;
        protected global::System.Web.UI.WebControls.GridView VariantValuesGV;
        protected global::System.Web.UI.WebControls.TextBox NewFieldValuetb;
    }
}
