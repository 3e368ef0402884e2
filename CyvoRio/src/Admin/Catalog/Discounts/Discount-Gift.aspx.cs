/*
 * Shows one discount, chosen by the DiscountID query value, in an edit form and saves changes
 * through AdminDiscounts. Page_Load ends the response when the ID is missing. Otherwise it parses
 * the ID into discountID, which both the first-load fill and Updatebtn_Click use. The form is
 * filled only on the first request, so posted edits are still in the controls when the update
 * handler reads them.
 */
using System;
using System.Data;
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
  /// Summary description for DiscountGift
  /// </summary>
  public partial class Discount_Gift : System.Web.UI.Page
  {
    /// <summary>
    /// Set on every request from the query string in Page_Load, before any click handler reads it.
    /// </summary>
    protected int discountID;



    protected void Page_Load(object sender, System.EventArgs e)
    {
      Master.CheckLogedIn();
      Master.SetSectionName("Discounts");
      if ((String.IsNullOrEmpty(Request.QueryString["DiscountID"]) == true))
      {
        Response.End();
      }
      else
      {
        discountID = int.Parse(Request.QueryString["DiscountID"]);

      }

      if (IsPostBack == false)
      {
        PopulateDiscountData();
      }
    }
     private void PopulateDiscountData()
    {
      // Only the first row of the lookup is read, so the ID must match a stored discount. The code
      // box is made read-only, so the update sends back the stored code.
      DataRow rowDiscount = GarlaRix.AdminDiscounts.GetDiscount(discountID).Rows[0];
      DiscountNametb.Text = rowDiscount["DiscountName"].ToString();
      DiscountCodetb.Text = rowDiscount["DiscountCode"].ToString();
      DiscountCodetb.ReadOnly = true;
      DiscountedValue.Text = rowDiscount["DiscountedValue"].ToString();
      // A stored type of True shows a dollar sign for a fixed amount; any other value shows a
      // percent sign.
      if (rowDiscount["DiscountedTypeID"].ToString() == "True") DiscountedValueType.Text = "$"; else DiscountedValueType.Text = "%";
      if (rowDiscount["DiscountActive"].ToString() == "True") DiscountActivecb.Checked = true;
      DiscountDesctb.Text = rowDiscount["DiscountDesc"].ToString();
      DiscountMaxUsage.Text = rowDiscount["MaxUsage"].ToString();
      FromDatetb.Text = rowDiscount["DiscountStartDate"].ToString();
      ToDatetb.Text = rowDiscount["DiscountEndDate"].ToString();
      if (rowDiscount["DiscountName"].ToString() == "True") DiscountActivecb.Checked = true;
      DiscountTypetb.Text = rowDiscount["DiscountType"].ToString();

    }
     protected void Updatebtn_Click(object sender, EventArgs e)
     {
       string discountName       = DiscountNametb.Text;
       string discountCode       = DiscountCodetb.Text;
       string discountDesc       = DiscountDesctb.Text;
       bool   discountActive = DiscountActivecb.Checked;
       DateTime tempStartTime = DateTime.Now;
       // TryParse sets its out value to DateTime.MinValue when parsing fails, so these defaults
       // are set again after a failed parse.
       DateTime tempEndTime = DateTime.Now.AddMonths(6);

       if (!DateTime.TryParse(FromDatetb.Text, out tempStartTime)) tempStartTime = DateTime.Now;
       if (!DateTime.TryParse(ToDatetb.Text, out tempEndTime)) tempEndTime = DateTime.Now.AddMonths(6);
       // An end before the start is moved to six months after the start, for example start 1 March
       // gives end 1 September. A start that fails to parse becomes the current time.
       if (tempEndTime < tempStartTime) tempEndTime = tempStartTime.AddMonths(6);

       // A value that fails to parse is sent as 0, because TryParse writes 0 on failure. Max usage
       // below behaves the same way.
       decimal discountValue = 0;
       decimal.TryParse(DiscountedValue.Text, out discountValue);

       int discountMaxUsage = 0;
       int.TryParse(DiscountMaxUsage.Text, out discountMaxUsage);

       // Nothing is saved when the code box is empty; the page then shows the posted values
       // without any message.
       if (discountCode.Length > 0)
       {
         AdminDiscounts.UpdateDiscount(discountID, discountName, discountCode, discountDesc,
           discountActive, tempStartTime, tempEndTime, discountValue, discountMaxUsage);
       }
     }
  }
}
