/*
 * Admin page that edits one discount and the products it applies to; the discount is chosen by the
 * DiscountID query value. Page_Load reads that ID on every request, and on the first request fills
 * the form and builds one related-product user control per linked product. The update button turns
 * the form text into typed values, with fallbacks, before saving. The search panel swaps the
 * product query on the SQL data source, and choosing a result links that product and rebuilds the
 * list. Every handler relies on discountID, so it must be set before any of them runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discount_Product : System.Web.UI.Page
    {
        /// <summary>
        /// Parsed from the query string on every request, including postbacks, so the event
        /// handlers can use it.
        /// </summary>
        protected int discountID;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Discounts");

			// get id
			if (string.IsNullOrEmpty(Request.QueryString["DiscountID"]))
			{
				// Without an ID nothing else on the page can work, so the response stops here.
				Response.End();
			}
			else
			{
				// int.Parse throws if the value is not a whole number.
				discountID = int.Parse(Request.QueryString["DiscountID"]);
			}

			if (!IsPostBack)
			{
				// Done only on the first load, so a postback keeps the user's edits instead of
				// overwriting them from the database.
				PopulateDiscountData();
				UpdateRelatedProductsPanel();
			}
        }

        /// <summary>
        /// Fills the form fields with the discount data
        /// </summary>
        private void PopulateDiscountData()
        {
            // Only the first row is used; an ID with no matching discount leaves Rows empty, and
            // indexing it throws.
            DataRow discount = GarlaRix.AdminDiscounts.GetDiscount(discountID).Rows[0];

            DiscountNametb.Text = discount["DiscountName"].ToString();
            DiscountCodetb.Text = discount["DiscountCode"].ToString();
            // The code is shown but locked, and Updatebtn_Click saves nothing when it is empty.
            DiscountCodetb.ReadOnly = true;
            DiscountedValue.Text = discount["DiscountedValue"].ToString();

            // The type column is compared as text: "True" shows the "$" sign and any other value
            // shows "%".
            if (discount["DiscountedTypeID"].ToString() == "True")
                DiscountedValueType.Text = "$";
            else
                DiscountedValueType.Text = "%";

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

        private void UpdateRelatedProductsPanel()
        {
			// Clearing first lets this method run again after a product is added without listing
			// entries twice.
			RelatedProductsPanel.Controls.Clear();

            DataTable products = GarlaRix.AdminDiscounts.GetDiscountProducts(discountID);

			foreach (DataRow productRow in products.Rows)
			{
				int productID = int.Parse(productRow["ProductID"].ToString());
                string productName = productRow["ProductName"].ToString();

				Controls.Discounts.RelatedProduct productUC = (Controls.Discounts.RelatedProduct)this.Page.LoadControl("~/Admin/Controls/Discounts/RelatedProduct.ascx");

                productUC.DiscountID = discountID;
                productUC.RelatedProductID = productID;
				productUC.ProductName = productName;

				// Building the ID from the product ID gives each control a unique ID that stays
				// the same between requests.
				productUC.ID = "RelatedProductUC_" + productID.ToString(); 

				RelatedProductsPanel.Controls.Add(productUC);
			}
        }

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            string name = DiscountNametb.Text;
            string code = DiscountCodetb.Text;
            string desc = DiscountDesctb.Text;
            bool active = DiscountActivecb.Checked;
            DateTime fromDate = DateTime.Now;
            DateTime toDate = DateTime.Now.AddMonths(6);

            // Empty or unparsable text keeps these defaults: today, and six months ahead.
            DateTime parsedDate;
            if (DateTime.TryParse(FromDatetb.Text, out parsedDate))
                fromDate = parsedDate;
            if (DateTime.TryParse(ToDatetb.Text, out parsedDate))
                toDate = parsedDate;

            // An end date before the start date is replaced by six months after the start, so the
            // saved range never runs backwards.
            if (toDate < fromDate)
                toDate = fromDate.AddMonths(6);
            
            decimal discVal = new decimal(0);
            // Text that fails to parse leaves discVal at zero, and the same holds for maxUses
            // below.
            decimal.TryParse(DiscountedValue.Text.ToString(),out discVal);

            int maxUses = 0;
            int.TryParse(DiscountMaxUsage.Text, out maxUses);

            // Nothing is saved when the code box is empty.
            if (code.Length > 0)
            {
                GarlaRix.AdminDiscounts.UpdateDiscount(discountID, name, code, desc, active, fromDate, toDate, discVal, maxUses);
            }
        }

        protected void ToogleRelatedProductsSearch_Click(object sender, EventArgs e)
        {
            if (NewRelatedProductSearchPanel.Visible)
            {
                NewRelatedProductSearchPanel.Visible = false;
            }
            else
            {
                NewRelatedProductSearchPanel.Visible = true;
            }
        }

        protected void NewRelatedSearch_Click(object sender, EventArgs e)
        {
            // The results grid is enabled only once a search has been run.
            RelatedSearchGV.Enabled = true;

            // The four queries differ only in which LIKE filters they apply. The values go in as
            // parameters wrapped in % wildcards, so each one matches anywhere in its column.
            string sqlCommand1 = "SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE (([ProductCode] LIKE '%' + @ProductCode + '%') AND ([ProductName] LIKE '%' + @ProductName + '%')) ORDER BY [ProductName]";
            string sqlCommand2 = "SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE ([ProductCode] LIKE '%' + @ProductCode + '%') ORDER BY [ProductName]";
            string sqlCommand3 = "SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE ([ProductName] LIKE '%' + @ProductName + '%') ORDER BY [ProductName]";
            string sqlCommand4 = "SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] ORDER BY [ProductName]";


            // The query is chosen by which boxes hold text. For example, name "lamp" with an empty
            // code box selects sqlCommand3 with only ProductName bound, and two empty boxes list
            // every product.
            if (NewRelatedNameSearch.Text.Length > 0 && NewRelatedCodeSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = sqlCommand1;
                // Clearing the parameters before adding new ones stops a previous search's values
                // from staying on the data source.
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("ProductCode", TypeCode.String, NewRelatedCodeSearch.Text);
                RelatedSearchDS.SelectParameters.Add("ProductName", TypeCode.String, NewRelatedNameSearch.Text);
            }
            else if (NewRelatedNameSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = sqlCommand3;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("ProductName", TypeCode.String, NewRelatedNameSearch.Text);
            }
            else if (NewRelatedCodeSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = sqlCommand2;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("ProductCode", TypeCode.String, NewRelatedCodeSearch.Text);
            }
            else 
            {
                RelatedSearchDS.SelectCommand = sqlCommand4;
                RelatedSearchDS.SelectParameters.Clear();
            }
        }

        protected void RelatedSearchGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the selected row's key, parsed here as the product ID.
            int RelatedProductID = int.Parse(RelatedSearchGV.SelectedValue.ToString());

            GarlaRix.AdminDiscounts.AddDiscountProduct(discountID, RelatedProductID);
            // The list is rebuilt so the newly linked product appears in this response.
            UpdateRelatedProductsPanel();
        }

        /// <summary>
        /// Casts to the site's Master type so CheckLogedIn and SetSectionName can be called.
        /// </summary>
        public Master Master
        {
            get { return (Master)base.Master; }
        }
    }
}
