namespace CyvoRio.Admin.Catalog.Content
{
    public partial class CMSPage
    {
        protected global::System.Web.UI.WebControls.TextBox PageNametb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PageNametbValidator;
        protected global::System.Web.UI.WebControls.TextBox PageURLrb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PageURLrbValidator;
        protected global::System.Web.UI.WebControls.TextBox PageDesctb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PageDesctbValidator;
        protected global::FredCK.FCKeditorV2.FCKeditor PageContenttb;
        protected global::System.Web.UI.WebControls.Button UpdatePagebtn;
        protected global::System.Web.UI.HtmlControls.HtmlTable DeleteTable;
        protected global::System.Web.UI.WebControls.Button Deletebtn;
    }
}
