/*
 * Lists taxes and adds new ones: a non-empty name typed in NewTaxName creates a tax and sends the
 * browser to that tax's page, while AddOrderTax_Click inserts through OrderTaxesDS.
 */
namespace CyvoRio.Admin.Catalog.Taxes
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GarlaRix;

    public class Taxes : System.Web.UI.Page
    {
        protected GridView TaxesGV;
        protected SqlDataSource TaxesDS;
        protected TextBox NewTaxName;
        protected Button AddNewTaxName;
        protected GridView OrderTaxesGV;
        protected SqlDataSource OrderTaxesDS;

        public Master Master
        {
            get { return (Master)base.Master; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Taxes");
        }
        protected void AddNewTaxName_Click(object sender, EventArgs e)
        {
            // An empty name does nothing, and the page simply redisplays after the postback.
            if (NewTaxName.Text.Length > 0)
            {
                int newTaxID = AdminTaxes.AddNewTax(NewTaxName.Text);

                // The new ID goes into the query string, so 42 gives "Tax.aspx?TaxID=42"; passing
                // true ends this response at once.
                Response.Redirect("Tax.aspx?TaxID=" + newTaxID.ToString(), true);
            }
        }

        /// <summary>
        /// The tax chosen in OrderTaxDD is charged on the whole order (OrderTaxesDS's insert command).
        /// </summary>
        protected void AddOrderTax_Click(object sender, EventArgs e)
        {
            OrderTaxesDS.Insert();
        }
    }
}
