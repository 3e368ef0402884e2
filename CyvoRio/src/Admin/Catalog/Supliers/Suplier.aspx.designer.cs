namespace CyvoRio.Admin.Catalog.Supliers
{
    public partial class Suplier
    {
        protected global::System.Web.UI.WebControls.TextBox SuplierNametb;
        protected global::System.Web.UI.WebControls.TextBox SuplierCompany;
        protected global::System.Web.UI.WebControls.TextBox SuplierAddress;
        protected global::System.Web.UI.WebControls.TextBox SuplierEmail;
        protected global::System.Web.UI.WebControls.TextBox SuplierDetails;
    }
}
