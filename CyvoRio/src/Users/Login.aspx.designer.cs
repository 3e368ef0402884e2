namespace CyvoRio.Users
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.TextBox LoginEmailtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox LoginPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button Loginbtn;
        protected global::System.Web.UI.WebControls.TextBox NewEmailtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator NewEmailtbValidator;
        protected global::System.Web.UI.WebControls.TextBox FullNametb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox Passwordtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::AjaxControlToolkit.PasswordStrength PasswordStrength1;
        protected global::System.Web.UI.WebControls.TextBox PasswordAgaintb;
        protected global::System.Web.UI.WebControls.CustomValidator SamePasswordsValidator;
        protected global::System.Web.UI.WebControls.CustomValidator MinimumPasswordLength;
        protected global::System.Web.UI.WebControls.ValidationSummary ChangePassGroupSummary;
        protected global::System.Web.UI.WebControls.Button JoinNowbtn;
    }
}
