namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discounts
    {
        protected global::System.Web.UI.WebControls.TableRow ErrorMessageTableRow;
        protected global::System.Web.UI.WebControls.GridView GridDiscountsGW;
        protected global::System.Web.UI.WebControls.TextBox NewDiscountName;
        protected global::System.Web.UI.WebControls.TextBox NewDiscountCode;
        protected global::System.Web.UI.WebControls.DropDownList NewDiscountType;
        protected global::System.Web.UI.WebControls.DropDownList NewDiscountedType;

        public new global::CyvoRio.Admin.Master Master
        {
            get { return (global::CyvoRio.Admin.Master)base.Master; }
        }
    }
}
