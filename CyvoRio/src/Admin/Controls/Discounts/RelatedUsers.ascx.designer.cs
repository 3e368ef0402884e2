namespace CyvoRio.Admin.Controls.Discounts
{
    public partial class RelatedUsers
    {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor RelatedUserlb;
        protected global::System.Web.UI.WebControls.Label FullNametb;
        protected global::System.Web.UI.WebControls.HiddenField RelatedUserIDhf;
        protected global::System.Web.UI.WebControls.HiddenField DiscountIDhf;
        protected global::System.Web.UI.WebControls.LinkButton DeleteRelatedUser;
    }
}
