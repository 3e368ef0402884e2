namespace CyvoRio.Admin.Controls.Stock
{
    public partial class Combination
    {
        protected global::System.Web.UI.WebControls.Label StackIDlbl;
        protected global::System.Web.UI.WebControls.HiddenField ProductIDhf;
        protected global::System.Web.UI.WebControls.DataList ValuesDL;
        protected global::System.Web.UI.WebControls.TextBox StackCodelbl;
        protected global::System.Web.UI.WebControls.TextBox StackStocklbl;
        protected global::AjaxControlToolkit.NumericUpDownExtender StackStocklbl_NumericUpDownExtender;
        protected global::System.Web.UI.WebControls.TextBox StackHoldlbl;
        protected global::AjaxControlToolkit.NumericUpDownExtender NumericUpDownExtender2;
        protected global::System.Web.UI.WebControls.TextBox StackPricelbl;
        protected global::System.Web.UI.WebControls.Button UpdateStack;
    }
}
