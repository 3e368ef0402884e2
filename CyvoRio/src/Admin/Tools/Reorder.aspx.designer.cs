namespace CyvoRio.Admin.Tools {

    public partial class Reorder {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlTitle TitleTag;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label ReorderTargetlbl;
        protected global::System.Web.UI.UpdatePanel ReorderListUpdatePanel;
        protected global::System.Web.UI.WebControls.Label result;
        protected global::AjaxControlToolkit.ReorderList ItemsReorderLIst;
        protected global::System.Web.UI.WebControls.SqlDataSource CategoriesDS;
        protected global::System.Web.UI.WebControls.Button UpdateItemsOrderbtn;
    }
}
