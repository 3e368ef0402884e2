namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class Textbox
    {
        protected global::System.Web.UI.WebControls.Label OptiondName;
        protected global::System.Web.UI.WebControls.TextBox OptionValue;
        protected global::System.Web.UI.WebControls.TextBox OptionPrice;
        protected global::System.Web.UI.WebControls.HiddenField OptionIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
    }
}
