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

        // A type flag of false opens the price-discount page and true opens the gift-discount
        // page; text that is not a boolean makes Convert.ToBoolean throw.
        if (Convert.ToBoolean(discountType.Value) == false)
        {
          this.Response.Redirect("Discount-Price.aspx?DiscountID=" + discount_id);
        }
        else
        {
          this.Response.Redirect("Discount-Gift.aspx?DiscountID=" + discount_id);
        }
      }
    }
    
  }
}
