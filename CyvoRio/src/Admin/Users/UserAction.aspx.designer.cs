namespace CyvoRio.Admin.Users
{
    public partial class UserAction
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label Emaillbl;
        protected global::System.Web.UI.WebControls.LinkButton ResendWelcomeLetterlb;
        protected global::System.Web.UI.WebControls.Label ActivateUserActionlbl;
        protected global::System.Web.UI.WebControls.LinkButton ActivateUserActionlkb;
        protected global::System.Web.UI.WebControls.LinkButton PasswordResetlkb;
        protected global::System.Web.UI.WebControls.CheckBox CheckDeleteckb;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::AjaxControlToolkit.ConfirmButtonExtender LinkButton1_ConfirmButtonExtender;
        protected global::System.Web.UI.WebControls.Label ActionStatuslbl;
    }
}
