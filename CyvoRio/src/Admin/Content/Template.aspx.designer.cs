namespace CyvoRio.Admin.Content
{
    public partial class Template
    {
        protected global::System.Web.UI.WebControls.Label TemplateCodelbl;
        protected global::System.Web.UI.WebControls.Label TemplateNamelbl;
        protected global::System.Web.UI.WebControls.Label TemplateDesclbl;
        protected global::System.Web.UI.WebControls.Label TemplateVariableslbl;
        protected global::FredCK.FCKeditorV2.FCKeditor ContentFCK;
    }
}
