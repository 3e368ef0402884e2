namespace CyvoRio.Admin.Controls.Specifications
{
  public partial class CheckboxSpecification
  {
    protected global::System.Web.UI.WebControls.Label SpecNameLabel;
    protected global::System.Web.UI.WebControls.LinkButton EditButton;
    protected global::System.Web.UI.WebControls.LinkButton DeleteButton;
    protected global::System.Web.UI.WebControls.Panel RanameSpecPanel;
    protected global::System.Web.UI.WebControls.TextBox NewSpecName;
    protected global::System.Web.UI.WebControls.LinkButton UpdateButton;
    protected global::System.Web.UI.WebControls.LinkButton CancelButon;
  }
}
