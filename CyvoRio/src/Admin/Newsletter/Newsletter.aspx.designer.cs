namespace CyvoRio.Admin.Newsletter
{
  public partial class Newsletter
  {
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox NewsletterTitletb;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator NewsletterTitletbValidator1;
    protected global::System.Web.UI.WebControls.TextBox EmailSubjecttb;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator EmailSubjecttbValidator1;
    protected global::System.Web.UI.WebControls.ListBox GroupList;
    protected global::System.Web.UI.WebControls.SqlDataSource NewslettersGroupsDS;
    protected global::System.Web.UI.WebControls.CheckBox TrackEmail;
    protected global::System.Web.UI.WebControls.TextBox SendAftertb;
    protected global::AjaxControlToolkit.CalendarExtender SendAftertbCall;
    protected global::System.Web.UI.WebControls.ImageButton SendAftertbCalImg;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator SendAftertbValidator;
    protected global::System.Web.UI.WebControls.TextBox SendBeforetb;
    protected global::AjaxControlToolkit.CalendarExtender SendBeforetbCall;
    protected global::System.Web.UI.WebControls.ImageButton SendBeforetbCallImg;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator SendBeforetbValidator3;
    protected global::FredCK.FCKeditorV2.FCKeditor EmailContenttb;
    protected global::System.Web.UI.WebControls.Button UpdateNewsletter;
    protected global::System.Web.UI.WebControls.GridView AditionalEmailsGW;
    protected global::System.Web.UI.WebControls.SqlDataSource AditionalEmailsDS;
    protected global::System.Web.UI.WebControls.TextBox AddEmailtb;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator AddEmailtbValid;
    protected global::System.Web.UI.WebControls.TextBox AddFullNametb;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator AddFullNametbValidator;
    protected global::System.Web.UI.WebControls.Button AddNewEmailbtn;

    public new global::CyvoRio.Admin.Master Master
    {
      get { return (global::CyvoRio.Admin.Master)base.Master; }
    }
  }
}
