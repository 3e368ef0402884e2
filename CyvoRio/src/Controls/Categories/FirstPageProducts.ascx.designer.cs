namespace CyvoRio.Controls.Categories
{
    public partial class FirstPageProducts
    {
        protected global::System.Web.UI.WebControls.PlaceHolder ProductPlaceHolder;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AllProductsa;
    }
}
