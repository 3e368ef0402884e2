namespace CyvoRio.Admin.Controls.Products.Specifications
{
    public partial class SelectControl
    {
        protected global::System.Web.UI.WebControls.Label SpecName;
        protected global::System.Web.UI.WebControls.DropDownList SpecValues;
        protected global::System.Web.UI.WebControls.HiddenField SpecIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
    }
}
