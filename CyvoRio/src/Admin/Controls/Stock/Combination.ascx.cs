/*
 * Shows one stock stack of a product and saves edits to it. The caller sets StockInfo,
 * StockCombinations, StackID and ProductID, and on the first request Page_Load copies them into
 * the fields and binds the combination values list. UpdateStack_Click reads the ids back from
 * ProductIDhf and StackIDlbl, which keep the first-load values across postback, then parses the
 * edited price, stock and hold and saves them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GarlaRix;
using CyvoRio.Admin.Catalog.Stock;
namespace CyvoRio.Admin.Controls.Stock
{
    public partial class Combination : System.Web.UI.UserControl
    {
        protected int productID;
        private int stackID;
        private DataView stockCombinations;
        
        private DataRow stockInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first request stockInfo must already be set, or the indexing below throws.
            if (!IsPostBack) {
                ProductIDhf.Value = productID.ToString();
                StackIDlbl.Text = stackID.ToString();
                StackPricelbl.Text  = stockInfo["Price"].ToString();
                StackCodelbl.Text =stockInfo["Code"].ToString();
                StackStocklbl.Text = stockInfo["Stock"].ToString();
                StackHoldlbl.Text = stockInfo["Hold"].ToString();
                // The view is bound as given, and a null view simply binds no items.
                ValuesDL.DataSource = stockCombinations;
                ValuesDL.DataBind();
            }
        }

        public DataRow StockInfo {
            set { stockInfo = value; }
            get { return stockInfo; }
        }


        public DataView StockCombinations
        {
           set { stockCombinations = value; }
            get  { return stockCombinations; }
        }

       

        public int StackID
        {
            set { stackID = value; }
        }

        public int ProductID
        {
            set { productID = value; }
        }

        protected void UpdateStack_Click(object sender, EventArgs e)
        {
            // The setter values are not relied on here. The ids come from the hidden field and the
            // label instead.
            productID = int.Parse(ProductIDhf.Value);
            stackID = int.Parse(this.StackIDlbl.Text);
            decimal stackPrice = decimal.Parse(StackPricelbl.Text);
           
            // Stock and hold go through int.Parse and the price through decimal.Parse, so
            // non-numeric text throws before the update runs.
            AdminStock.UpdateStack(productID, stackID, stackPrice, StackCodelbl.Text,
                int.Parse(StackStocklbl.Text), int.Parse(StackHoldlbl.Text));
        }
    }
}
