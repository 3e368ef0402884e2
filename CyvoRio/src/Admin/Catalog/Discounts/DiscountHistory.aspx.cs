/*
 * Admin page for the history of one discount, chosen by the DiscountID query value; a missing or
 * empty value ends the response. On first load the discount name label is filled from the first
 * row returned for that ID. GetStringPart shortens long text for display.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Admin.Catalog.Discounts
{
public class DiscountHistory : System.Web.UI.Page
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label DiscountNamelbl;
    protected global::System.Web.UI.WebControls.GridView DiscountsHistoryGV;
    protected global::System.Web.UI.WebControls.SqlDataSource DiscountsDS;

    protected int discountID;

    public Master Master
    {
        get { return (Master)base.Master; }
    } //End Property Master

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Master.CheckLogedIn();
        this.Master.SetSectionName("Discounts");       
        if (string.IsNullOrEmpty(Request.QueryString["DiscountID"]))
        {
            Response.End();
        }
        else
        {
            discountID = int.Parse(Request.QueryString["DiscountID"]);
        }
        if (!IsPostBack)
        {
            PopulateDiscountData();
        }
    }

    private void PopulateDiscountData()
    {
        DataRow dr = GarlaRix.AdminDiscounts.GetDiscount(discountID).Rows[0];
        DiscountNamelbl.Text = dr["DiscountName"].ToString();
    }

    protected string GetStringPart(object strobj)
    {
        string str=strobj.ToString();
        // Text over 30 characters keeps its first 30 and gets " ..." appended. A 45-character note
        // comes back as 34 characters; 30 or fewer are returned unchanged.
        if (str.Length > 30)
        {
            return str.Substring(0, 30) + " ...";
        }
        else
            return str;
    }
}
}
