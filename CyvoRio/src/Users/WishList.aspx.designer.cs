namespace CyvoRio.Users
{
    public partial class WishList
    {
        protected global::System.Web.UI.WebControls.PlaceHolder ProductPlaceHolder;
        protected global::CyvoRio.Controls.Users.WishLists.Pagination PaginationUC;
    }
}
