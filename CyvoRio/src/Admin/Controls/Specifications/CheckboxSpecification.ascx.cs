/*
 * Shows one specification name with delete and rename actions. The parent sets SpecID and SpecName
 * before load, and Page_Load copies the name into the label on every request.
 */
namespace CyvoRio.Admin.Controls.Specifications 
{
  using System;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Web.UI.HtmlControls;
  using GarlaRix;

  /// <summary>
  /// Summary description for CheckboxSpecification
  /// </summary>
  public partial class CheckboxSpecification : System.Web.UI.UserControl
  {
    private int specID;
    private string specName;

    protected void Page_Load(object sender, System.EventArgs e)
    {
      this.SpecNameLabel.Text = specName;
    }

    public int SpecID
    {
      get { return specID; }
      set { specID = value; }
    }

    public string SpecName
    {
      get { return specName; }
      set { specName = value; }
    }

    protected void DeleteButton_Click(object sender, EventArgs e)
    {
      // The page opens again, so the list is read anew without the specification.
      if (AdminSpecifications.DeleteSpecification(specID)) Response.Redirect(Request.RawUrl);
    }
    protected void EditButton_Click(object sender, EventArgs e)
    {
      // The rename box starts from the current name.
      NewSpecName.Text = specName;
      RanameSpecPanel.Visible = true;
    }
    protected void CancelButon_Click(object sender, EventArgs e)
    {
      RanameSpecPanel.Visible = false;
    }
    /// <summary>
    /// The rename panel closes only when the update reports success, but the label shows the typed
    /// name either way.
    /// </summary>
    protected void UpdateButton_Click(object sender, EventArgs e)
    {

      string updatedName = NewSpecName.Text;
      bool isUpdated = AdminSpecifications.UpdateSpecification(specID, updatedName);
      if (isUpdated) RanameSpecPanel.Visible = false;

      SpecNameLabel.Text = updatedName;

    }
  }
}
