namespace CyvoRio.Controls.Product
{
    public partial class ProductConfiguration
    {
        protected global::System.Web.UI.WebControls.PlaceHolder TaxesPanel;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell VariantsPanel;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell OptionsPanel;
    }
}
