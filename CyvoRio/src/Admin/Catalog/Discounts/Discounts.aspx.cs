using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Discounts
{
  /// <summary>
  /// Summary description for Discounts
  /// </summary>
  public partial class Discounts : System.Web.UI.Page
  {
    protected void Page_Load(object sender, System.EventArgs e)
    {
      Master.CheckLogedIn();
      Master.SetSectionName("Discounts");
      // The success row is shown only on the first request that carries a Success query value.
      if ((IsPostBack == false) && (String.IsNullOrEmpty(Request.QueryString["Success"]) == false))
      {
        ErrorMessageTableRow.Visible = true;
      }
    }

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {



      if (e.CommandName == "Select")
      {
        // CommandArgument holds the row index, and the discount ID is read from the text of the
        // first cell.
        GridViewRow drv = GridDiscountsGW.Rows[int.Parse(e.CommandArgument.ToString())];
        TableCell drt = drv.Cells[0];
        string discount_id = drt.Text;
        HiddenField discountType = (HiddenField)drv.FindControl("DiscountTypeID");

        // The discount type opens the edit page of its kind.
        this.Response.Redirect(EditPage(discountType.Value) + discount_id);
      }
    }

    protected void AddNewDiscount_Click(object sender, EventArgs e)
    {
      // A new code must be given and not in use; the discount then opens in the edit page of its kind.
      if (NewDiscountCode.Text.Length > 0 && AdminDiscounts.DiscountCodeExists(NewDiscountCode.Text) == 0)
      {
        int discountID = AdminDiscounts.AddNewDiscount(NewDiscountName.Text, NewDiscountCode.Text, int.Parse(NewDiscountType.SelectedValue),
          DateTime.Now, DateTime.Now.AddMonths(6), 0, NewDiscountedType.SelectedIndex == 1);
        this.Response.Redirect(EditPage(NewDiscountType.SelectedValue) + discountID, true);
      }
      else
      {
        Master.AddError("The discount code is empty or already in use");
      }
    }

    /// <summary>
    /// The edit page of a discount type (1 to 11, see DiscountTypes) with its query key.
    /// </summary>
    private static string EditPage(string discountTypeID)
    {
      string[] pages = { "Discount_Category", "Discount_Product", "Discount_User", "Discount_Global", "Discount_Category", "Discount_Product",
        "Discount_User", "Discount_Global", "Discount_Vouchers", "Discount_Vouchers", "Discount-Gift" };
      return pages[int.Parse(discountTypeID) - 1] + ".aspx?DiscountID=";
    }
    
  }
}
