namespace CyvoRio.Admin.Controls.Info
{
    public partial class RootMenu
    {
        protected global::System.Web.UI.WebControls.PlaceHolder LinksPlaceHolder;
    }
}
