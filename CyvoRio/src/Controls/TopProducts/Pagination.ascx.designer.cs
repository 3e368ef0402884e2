namespace CyvoRio.Controls.TopProducts
{
    public partial class Pagination
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PagesPlaceHolder;
    }
}
