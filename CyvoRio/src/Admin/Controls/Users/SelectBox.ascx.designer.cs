namespace CyvoRio.Admin.Controls.Users
{
    public partial class SelectBox
    {
        protected global::System.Web.UI.WebControls.Label FieldNamelbl;
        protected global::System.Web.UI.WebControls.Label FieldInfolbl;
        protected global::System.Web.UI.WebControls.HiddenField FieldIDhf;
        protected global::System.Web.UI.WebControls.HiddenField FieldLocationhf;
        protected global::System.Web.UI.WebControls.DropDownList FieldValuedd;
    }
}
