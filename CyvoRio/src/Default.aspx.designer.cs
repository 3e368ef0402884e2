namespace CyvoRio
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TopPlaceHolder;
        protected global::System.Web.UI.WebControls.ListView ProductsList;
        protected global::System.Web.UI.WebControls.SqlDataSource TopProductsDataSource;
        protected global::System.Web.UI.WebControls.ListView TopCategoriesLV;
        protected global::System.Web.UI.WebControls.SqlDataSource TopCategoriesDS;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl BottomPlaceHolder;
    }
}
