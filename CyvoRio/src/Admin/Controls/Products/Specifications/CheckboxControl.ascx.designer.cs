namespace CyvoRio.Admin.Controls.Products.Specifications
{
    public partial class CheckboxControl
    {
        protected global::System.Web.UI.WebControls.Label SpecName;
        protected global::System.Web.UI.WebControls.CheckBox SpecValue;
        protected global::System.Web.UI.WebControls.HiddenField SpecIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
    }
}
