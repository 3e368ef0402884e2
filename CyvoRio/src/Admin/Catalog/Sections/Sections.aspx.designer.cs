namespace CyvoRio.Admin.Catalog.Sections
{
    public partial class Sections
    {
        protected global::System.Web.UI.ScriptManager ScriptManager2;
        protected global::System.Web.UI.WebControls.GridView SectionsList;
        protected global::System.Web.UI.WebControls.SqlDataSource SectionsViewSource;
        protected global::System.Web.UI.WebControls.PlaceHolder AddNewSectionPanel;
        protected global::System.Web.UI.WebControls.TextBox SectionName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox SectionDesc;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.UpdatePanel ProductURlUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox SectionURL;
        protected global::System.Web.UI.WebControls.ImageButton CheckURLbtn;
        protected global::System.Web.UI.WebControls.Label CheckResulttb;
        protected global::System.Web.UI.WebControls.HiddenField UrlOK;
        protected global::System.Web.UI.WebControls.CustomValidator UrlOKValidator;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.UpdatePanel TopProductsUpdatePanel;
        protected global::System.Web.UI.WebControls.GridView TopProductsGW;
        protected global::System.Web.UI.WebControls.SqlDataSource SelectedProductsDS;
        protected global::System.Web.UI.UpdateProgress TopProductsUpdateProgess;
        protected global::FredCK.FCKeditorV2.FCKeditor TopFCK;
        protected global::FredCK.FCKeditorV2.FCKeditor BottomFCK;
        protected global::System.Web.UI.WebControls.Button UpdateHomepageContent;
    }
}
