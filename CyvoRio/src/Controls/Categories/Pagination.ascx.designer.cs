namespace CyvoRio.Controls.Categories
{
    public partial class Pagination
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PagesPlaceHolder;
    }
}
