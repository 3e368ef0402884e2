/*
 * Edits one product variant inside a parent list: its price, its linked values, or its removal.
 * The parent sets ProductID and VariantdRow before load. When a row is given, or on the first
 * load, Page_Load fills the controls from it and copies both IDs into hidden fields. On later
 * postbacks without a row, it reads the IDs back from those fields, so the click handlers still
 * have them.
 */
namespace CyvoRio.Admin.Controls.Products.Variants 
{
  using System;
  using System.Data;
  using System.Web.UI.WebControls;
  using GarlaRix;

  /// <summary>
  /// Summary description for MultiSelectBox
  /// </summary>
  public partial class MultiSelectBox : System.Web.UI.UserControl
  {
    private int productID;
    private int variantID;
    /// <summary>
    /// Supplied by the parent only on requests where it sets VariantdRow; otherwise null.
    /// </summary>
    private DataRow variantRow;

    protected void Page_Load(object sender, System.EventArgs e)
    {
      if ((this.IsPostBack == false) || (variantRow != null))
      {
        VariantdName.Text = variantRow["VariantName"].ToString();
        ProdIDhf.Value = productID.ToString();

        variantID = int.Parse(variantRow["VariantID"].ToString());
        VariantIDhf.Value = variantRow["VariantID"].ToString();

        VariantPrice.Text = variantRow["VariantPrice"].ToString();
      }
      else
      {
        productID = int.Parse(ProdIDhf.Value);
        variantID = int.Parse(VariantIDhf.Value);
      }
    }

    public DataRow VariantdRow
    {
      get { return variantRow; }
      set { variantRow = value; }
    }

    public int ProductID
    {
      get { return productID; }
      set { productID = value; }
    }

    protected void Updatebtn_Click(object sender, EventArgs e)
    {
      decimal price = decimal.Parse(VariantPrice.Text);

      AdminProducts.UpdateProductVariantPrice(productID, variantID, price);

    }
    protected void Deletebtn_Click(object sender, EventArgs e)
    {
      AdminProducts.DeleteProductVariant(productID, variantID);

      // The grid is found by the ID VariantsGrid two levels up the control tree and rebound, so
      // the deleted variant drops out. This control then removes itself from its parent.
      GridView tempGridView = (GridView)Parent.Parent.FindControl("VariantsGrid");
      tempGridView.DataBind();
      Parent.Controls.Remove(this);

    }
    protected void EditValues_Click(object sender, EventArgs e)
    {
      // The values panel and its grid are shown and enabled together, and hidden and disabled
      // together.
      if (ValuesPanel.Visible == true)
      {
        ValuesPanel.Visible = false;
        VariantValuesGV.Enabled = false;

      }
      else
      {
        ValuesPanel.Visible = true;
        VariantValuesGV.Enabled = true;
      }
    }
    /// <summary>
    /// Handles a checkbox whose parent cell also holds a VariantValueID hidden field. Ticking links
    /// that value to the variant and unticking unlinks it, each taking effect at once with no
    /// separate save.
    /// </summary>
    public void UpdateCheckboxStatus(Object sender, EventArgs e)
    {
      CheckBox _checkbox = (CheckBox)sender;
      TableCell _row = (TableCell)_checkbox.Parent;

      HiddenField _variantValueID = (HiddenField)_row.FindControl("VariantValueID");
      int variantValueID = int.Parse(_variantValueID.Value);

      if (_checkbox.Checked == true)
      {
        AdminProducts.AddProductVariantValueID(productID, variantID, variantValueID);
      }
      else
      {
        AdminProducts.DeleteProductVariantValueID(productID, variantID, variantValueID);
      }
    }
  }
}
