namespace CyvoRio.Admin.Controls.Discounts
{
    public partial class RelatedProduct
    {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor RelatedProductlb;
        protected global::System.Web.UI.WebControls.HiddenField RelatedProductIDhf;
        protected global::System.Web.UI.WebControls.HiddenField DiscountIDhf;
        protected global::System.Web.UI.WebControls.LinkButton DeleteRelatedProduct;
    }
}
