namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class Checkbox
    {
        protected global::System.Web.UI.WebControls.Label OptiondName;
        protected global::System.Web.UI.WebControls.CheckBox OptionValue;
        protected global::System.Web.UI.WebControls.TextBox OptionPrice;
        protected global::System.Web.UI.WebControls.HiddenField OptionIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
        protected global::System.Web.UI.WebControls.LinkButton Updatebtn;
        protected global::System.Web.UI.WebControls.LinkButton Deletebtn;
    }
}
