namespace CyvoRio.Admin.Catalog.Content
{
    public partial class Request
    {
        protected global::System.Web.UI.WebControls.Label Statuslbl;
        protected global::System.Web.UI.WebControls.TextBox DestNametb;
        protected global::System.Web.UI.WebControls.TextBox DestEmailtb;
        protected global::System.Web.UI.WebControls.TextBox Subjecttb;
        protected global::System.Web.UI.WebControls.TextBox Questiontb;
        protected global::System.Web.UI.WebControls.Label OtherInfo;
        protected global::FredCK.FCKeditorV2.FCKeditor Responsetb;
        protected global::System.Web.UI.WebControls.Button SendResponse;
    }
}
