namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discount_User
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox DiscountNametb;
        protected global::System.Web.UI.WebControls.Label DiscountTypetb;
        protected global::System.Web.UI.WebControls.TextBox DiscountCodetb;
        protected global::System.Web.UI.WebControls.TextBox DiscountDesctb;
        protected global::System.Web.UI.WebControls.TextBox DiscountMaxUsage;
        protected global::AjaxControlToolkit.NumericUpDownExtender DiscountMaxUsage_NumericUpDownExtender;
        protected global::System.Web.UI.WebControls.TextBox DiscountedValue;
        protected global::System.Web.UI.WebControls.Label DiscountedValueType;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox FromDatetb;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::AjaxControlToolkit.CalendarExtender FromDatetb_CalendarExtender;
        protected global::System.Web.UI.WebControls.TextBox ToDatetb;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::AjaxControlToolkit.CalendarExtender ToDatetb_CalendarExtender;
        protected global::System.Web.UI.WebControls.CheckBox DiscountActivecb;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder RelatedUsersPanel;
        protected global::System.Web.UI.WebControls.LinkButton ToogleRelatedUsersSearch;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow NewRelatedUserSearchPanel;
        protected global::System.Web.UI.WebControls.TextBox NewRelatedNameSearch;
        protected global::System.Web.UI.WebControls.TextBox NewRelatedCodeSearch;
        protected global::System.Web.UI.WebControls.LinkButton NewRelatedSearch;
        protected global::System.Web.UI.WebControls.GridView RelatedSearchGV;
        protected global::System.Web.UI.WebControls.SqlDataSource RelatedSearchDS;
        protected global::System.Web.UI.WebControls.Button Updatebtn;
        protected global::System.Web.UI.WebControls.Button Deletebtn;
    }
}
