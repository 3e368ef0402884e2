/*
 * Edits one discount chosen by the DiscountID query value. Page_Load checks login and reads the id
 * on every request, and fills the form from the stored discount on the first request only.
 * Updatebtn_Click turns the form text into typed values, using fallbacks for anything that does
 * not parse, and saves them through AdminDiscounts.UpdateDiscount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using CyvoRio;
using CyvoRio.Admin;
using CyvoRio.Admin.Users;

using System.Data.SqlClient;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discount_Global : System.Web.UI.Page
    {
        protected int discountID;
        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Discounts");
            // With no DiscountID the response ends here. A non-numeric value makes int.Parse
            // throw.
            if (String.IsNullOrEmpty(Request.QueryString["DiscountID"]))
            {
                Response.End();
            }
            else
            {
                discountID = int.Parse(Request.QueryString["DiscountID"]);
            }
            if (!Page.IsPostBack)
            {
                PopulateDiscountData();
            }
        }

        private void PopulateDiscountData()
        {
            // Takes the first row of the lookup, so the id must match a stored discount.
            DataRow discount = AdminDiscounts.GetDiscount(discountID).Rows[0];
            DiscountNametb.Text = discount["DiscountName"].ToString();
            // The code box becomes read-only here, and the code text decides later whether
            // Updatebtn_Click saves at all.
            DiscountCodetb.Text = discount["DiscountCode"].ToString(); DiscountCodetb.ReadOnly = true;
            DiscountedValue.Text = discount["DiscountedValue"].ToString();
            // The stored type flag picks the unit label: "True" shows "$", anything else shows
            // "%".
            if (discount["DiscountedTypeID"].ToString()=="True")
                DiscountedValueType.Text = "$";
            else DiscountedValueType.Text = "%";
            if (discount["DiscountActive"].ToString() == "True")
                DiscountActivecb.Checked = true;
            DiscountDesctb.Text = discount["DiscountDesc"].ToString();
            DiscountMaxUsage.Text = discount["MaxUsage"].ToString();
            FromDatetb.Text = discount["DiscountStartDate"].ToString();
            ToDatetb.Text = discount["DiscountEndDate"].ToString();
            if (discount["DiscountName"].ToString() == "True")
                DiscountActivecb.Checked = true;
            DiscountTypetb.Text = discount["DiscountType"].ToString();
        }

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            string DiscountName =DiscountNametb.Text;
            string DiscountCode =DiscountCodetb.Text;
            string DiscountDesc= DiscountDesctb.Text;
            bool  DiscountActive=DiscountActivecb.Checked;
            // These defaults are kept when the date text does not parse.
            DateTime DiscountStartDate= DateTime.Now;
            DateTime DiscountEndDate = DateTime.Now.AddMonths(6);
            DateTime parsedDate;
            if (DateTime.TryParse ( FromDatetb.Text,out parsedDate)) DiscountStartDate = parsedDate;
           if (DateTime.TryParse (ToDatetb.Text,out parsedDate)) DiscountEndDate = parsedDate;
           // An end before the start becomes six months after the start. For example, a start ten
           // months away with a blank end defaults the end to now plus six months, which is
           // earlier, so the end becomes the start plus six months.
           if (DiscountEndDate < DiscountStartDate) DiscountEndDate = DiscountStartDate.AddMonths(6);
           // A failed parse leaves the value at 0, and the same holds for MaxUsage below.
           decimal discountedValue = new decimal (0); decimal.TryParse (    DiscountedValue.Text,out discountedValue);
            int MaxUsage=0;
            int.TryParse ( DiscountMaxUsage.Text, out MaxUsage);
            // Nothing is saved when the code box is empty.
            if (DiscountCode.Length > 0)
            {
                AdminDiscounts.UpdateDiscount(discountID, DiscountName, DiscountCode, DiscountDesc,
            DiscountActive, DiscountStartDate, DiscountEndDate, discountedValue, MaxUsage);
            }
        }

    }
}
