namespace CyvoRio.Controls.Manufacturers
{
    public partial class Pagination
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PagesPlaceHolder;
    }
}
