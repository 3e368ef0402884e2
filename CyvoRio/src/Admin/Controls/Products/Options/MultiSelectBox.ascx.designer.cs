namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class MultiSelectBox
    {
        protected global::System.Web.UI.WebControls.Label OptiondName;
        protected global::System.Web.UI.WebControls.LinkButton EditValues;
        protected global::System.Web.UI.WebControls.HiddenField OptionIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
        protected global::System.Web.UI.WebControls.TextBox OptionPrice;
        protected global::System.Web.UI.WebControls.LinkButton Updatebtn;
        protected global::System.Web.UI.WebControls.LinkButton Deletebtn;
        protected global::System.Web.UI.WebControls.Panel ValuesPanel;
        protected global::System.Web.UI.WebControls.GridView OptionValuesGV;
        protected global::System.Web.UI.WebControls.SqlDataSource OptionsValuesDS;
    }
}
