/*
 * Admin page for wholesale quantity discounts on one product, chosen by ProductID. Each request
 * loads the product's name and code. The add button stores a minimum quantity with a reduction
 * that is either a percentage or a fixed amount, then rebinds the grid. ShowReductionType is
 * called from the grid markup to label each row's reduction type.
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

namespace CyvoRio.Admin.Catalog.Stock
{
    public partial class HolesSales : System.Web.UI.Page
    {
        public new Admin.Master Master
        {
            get
            {
                return (Admin.Master)base.Master;
            }
        }
        protected int productID;
        private DataRow productData;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.CheckLogedIn();
            this.Master.SetSectionName("Products");
            

            // With no ProductID, Response.End stops the page before any product lookup. A value
            // that is present but not an integer makes int.Parse throw.
            if (string.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                Response.End();
            }
            else
            {
                productID = int.Parse(Request.QueryString["ProductID"]);
            }


            PopulateProductData();

        }
        private void PopulateProductData()
        {
            DataTable product = AdminProducts.GetProductGeneralDetails(productID);
            // The first row of the result is taken as the product. An empty result throws here.
            productData = product.Rows[0];
            this.ProductName.Text = productData["ProductName"].ToString();
            this.ProductCode.Text = productData["ProductCode"].ToString();
        }

        protected void AddValue_Click(object sender, EventArgs e)
        {
            bool procentual=false;
            // Dropdown value "1" marks the reduction as a percentage; any other value marks it as
            // an amount.
            if(ReductionTypedd.SelectedValue=="1")
                procentual=true;

            int qtyMin=0;
            decimal reduction= 0;
            // Both numbers must parse, or nothing is stored and no message is shown. For example,
            // quantity "10" with reduction "5" stores qtyMin 10 and reduction 5.
            if (int.TryParse(Quantitytb.Text,out qtyMin)&&decimal.TryParse(Reductiontb.Text,out reduction))
            {
                AdminProducts.AddStockWholeSale(productID, qtyMin, reduction, procentual);
                WholesalesGV.DataBind();
               
            }
        }

        protected string ShowReductionType(string typeCode)
        {
            // Exactly the string "False" yields "%"; every other value, including "True", yields
            // "$".
            if (typeCode =="False")
               return "%";

            else
               return "$";
        }
    }
}
