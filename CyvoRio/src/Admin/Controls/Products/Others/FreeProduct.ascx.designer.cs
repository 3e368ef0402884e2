namespace CyvoRio.Admin.Controls.Products.Others {

    public partial class FreeProduct {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor FreeProductlb;
        protected global::System.Web.UI.WebControls.Label FreeProductQty;
        protected global::System.Web.UI.WebControls.HiddenField FreeProductIDhf;
        protected global::System.Web.UI.WebControls.HiddenField ProductIDhf;
        protected global::System.Web.UI.WebControls.LinkButton DeleteFreeProduct;
    }
}
