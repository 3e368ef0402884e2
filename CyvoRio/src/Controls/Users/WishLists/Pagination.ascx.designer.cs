namespace CyvoRio.Controls.Users.WishLists
{
    public partial class Pagination
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PagesPlaceHolder;
    }
}
