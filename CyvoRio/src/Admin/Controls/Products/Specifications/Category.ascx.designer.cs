namespace CyvoRio.Admin.Controls.Products.Specifications
{
    public partial class Category
    {
        protected global::System.Web.UI.WebControls.Label CategoryNamelbl;
        protected global::System.Web.UI.WebControls.PlaceHolder CategoriesSpecificationsPanel;
    }
}
