namespace CyvoRio.Admin.Controls.Info
{
    public partial class LeftMenu
    {
        protected global::System.Web.UI.WebControls.PlaceHolder LinksPlaceHolder;
    }
}
