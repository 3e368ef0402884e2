namespace CyvoRio.Admin.Catalog.Products
{
    public partial class ProductSHP
    {
        protected global::System.Web.UI.WebControls.Label ProductName;
        protected global::System.Web.UI.WebControls.Label ProductCode;
        protected global::System.Web.UI.WebControls.ListBox TaxesListBox;
        protected global::System.Web.UI.WebControls.ListBox ShippingListBox;
        protected global::System.Web.UI.WebControls.TextBox BaseWeighttb;
        protected global::System.Web.UI.WebControls.CheckBox FreeShippingcb;
        protected global::System.Web.UI.WebControls.TextBox SHcoststb;
        protected global::System.Web.UI.WebControls.CheckBox DisableDiscountscb;
        protected global::System.Web.UI.WebControls.CheckBox OverideAll;
        protected global::System.Web.UI.WebControls.TextBox DiscountedValuetb;
        protected global::System.Web.UI.WebControls.DropDownList DiscountTypeddl;
        protected global::System.Web.UI.WebControls.Button Update;
    }
}
