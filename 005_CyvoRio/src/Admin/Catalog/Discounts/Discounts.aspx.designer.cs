namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discounts
    {
        protected global::System.Web.UI.WebControls.TableRow ErrorMessageTableRow;
        protected global::System.Web.UI.WebControls.GridView GridDiscountsGW;

        public new global::CyvoRio.Admin.Master Master
        {
            get { return (global::CyvoRio.Admin.Master)base.Master; }
        }
    }
}
