namespace CyvoRio.Admin.Controls.Products.Variants {

    public partial class SelectBox {
        protected global::System.Web.UI.WebControls.Label VariantdName;
        protected global::System.Web.UI.WebControls.LinkButton EditValues;
        protected global::System.Web.UI.WebControls.HiddenField VariantIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
        protected global::System.Web.UI.WebControls.TextBox VariantPrice;
        protected global::System.Web.UI.WebControls.LinkButton Updatebtn;
        protected global::System.Web.UI.WebControls.LinkButton Deletebtn;
        protected global::System.Web.UI.WebControls.Panel ValuesPanel;
        protected global::System.Web.UI.WebControls.GridView VariantValuesGV;
        protected global::System.Web.UI.WebControls.SqlDataSource VariantsValuesDS;
    }
}
