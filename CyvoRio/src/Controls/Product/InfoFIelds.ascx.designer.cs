namespace CyvoRio.Controls.Product
{
    public partial class InfoFIelds
    {
        protected global::System.Web.UI.WebControls.PlaceHolder InfoFieldsPlaceHolder;
    }
}
