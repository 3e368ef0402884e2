namespace CyvoRio.Admin.Controls.Orders.Addresses
{
    public partial class TextField
    {
        protected global::System.Web.UI.WebControls.Label FieldNamelbl;
        protected global::System.Web.UI.WebControls.Label FieldInfolbl;
        protected global::System.Web.UI.WebControls.HiddenField FieldIDhf;
        protected global::System.Web.UI.WebControls.HiddenField FieldLocationhf;
        protected global::System.Web.UI.WebControls.TextBox FieldValuetb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
    }
}
