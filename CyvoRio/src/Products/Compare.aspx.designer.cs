namespace CyvoRio.Products
{
    public partial class Compare
    {
        protected global::System.Web.UI.WebControls.PlaceHolder SelectProductPlaceHolder;
        protected global::System.Web.UI.WebControls.PlaceHolder TopPlaceHolder;
        protected global::System.Web.UI.WebControls.PlaceHolder DescPlaceHolder;
        protected global::System.Web.UI.WebControls.PlaceHolder SpecsPlaceHolder;
        protected global::System.Web.UI.WebControls.PlaceHolder TableDimensionsPlaceHolder;
    }
}
