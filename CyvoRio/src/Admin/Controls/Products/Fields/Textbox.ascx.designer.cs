namespace CyvoRio.Admin.Controls.Products.Fields {

    public partial class Textbox {
        protected global::System.Web.UI.WebControls.Label FieldName;
        protected global::System.Web.UI.WebControls.TextBox FieldValue;
        protected global::System.Web.UI.WebControls.HiddenField FieldIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProdIDhf;
        protected global::System.Web.UI.WebControls.LinkButton Deletebtn;
    }
}
