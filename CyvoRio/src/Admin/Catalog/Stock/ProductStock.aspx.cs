/*
 * Shows a product's stock stacks and can rebuild them from every combination of the product's
 * variant values. Page_Load loads the product name, code and default price on every request, and
 * on first load adds one Combination control per stack to CombinationsPanel. Recreate_Click first
 * groups the available variant values by variant and deletes the product's stock.
 * RecreateCombinations then recurses to create one stack per combination, collecting matching
 * AddStockStack SQL text that is sent in one UpdateSuplier call. The page then redirects to itself
 * so the panel is rebuilt from the new stacks.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;
using DBauer.Web.UI.WebControls;
using CyvoRio.Admin.Controls.Stock;

namespace CyvoRio.Admin.Catalog.Stock
{
    public class ProductStock : System.Web.UI.Page
    {
        /// <summary>
        /// Read from the ProductID query-string value on every request, postbacks included.
        /// </summary>
        protected int productID;
        //stores combinations to be used to recreate
        private System.Data.DataTable variantsDT = null;
        //values for recreating
        private decimal defaultPrice = 0;
        /// <summary>
        /// Next stack number handed out by RecreateCombinations, reset to 1 before each rebuild;
        /// being static, it is shared by all requests.
        /// </summary>
        private static int stack = 1;
        /// <summary>
        /// One inner list per variant, each holding that variant's parameter fragments; static like
        /// stack and cleared before each rebuild.
        /// </summary>
        private static List<List<string>> variantsTable = new List<List<string>>();
        //stores sql code for fuiture recreating of combinations
        private StringBuilder sqlStackCode = new StringBuilder();
        //stores and populates details about product
        private DataRow productData;

        protected ScriptManager ScriptManager1;
        protected Label ProductName;
        protected Label ProductCode;
        protected LinkButton Recreate;
        protected AjaxControlToolkit.ConfirmButtonExtender Recreate_ConfirmButtonExtender;
        protected DynamicControlsPlaceholder CombinationsPanel;

        public new Master Master { get { return (Master)base.Master; }}

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Products");

            if (string.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                // Response.End stops the request here when ProductID is missing; a non-numeric
                // value makes int.Parse throw below.
                Response.End();
            }
            else
            {
                productID = int.Parse(Request.QueryString["ProductID"]);
            }

            // Runs on postbacks too, so defaultPrice is already set when Recreate_Click needs it.
            PopulateProductData();
          
            if(!IsPostBack)
            {
                // Stack controls are built only on first load; after a rebuild the redirect makes
                // a fresh first load.
                PopulateVariants();
            }
        }

        //tracking function
        private void ThrowLine(object line)
        {
            Response.Write(line.ToString() + "<br />");
        }

        //populates rpoduct nsme, code and default price
        private void PopulateProductData()
        {
            //calls function in Admin data layer library
            DataTable product = AdminProducts.GetProductGeneralDetails(productID);
            // The product must exist, since an empty result makes Rows[0] throw.
            productData = product.Rows[0];
            //populates UI with values
            ProductName.Text = productData["ProductName"].ToString();
            ProductCode.Text = productData["ProductCode"].ToString();
            //populates default price value
            decimal.TryParse(productData["ProductPrice"].ToString(), out defaultPrice);

        }

        //recreate all variants combinations
        private void PrepareRecreateCombinations()
        {
            string variantID = "0";
            // Resetting the shared state makes numbering restart at 1 and drops groups from an
            // earlier rebuild.
            stack = 1;
            variantsTable.Clear();
            variantsDT = AdminStock.GetStockAvailableVariants(productID);
            List<string> tmp = new List<string>();

            //create values for each variant
            foreach (DataRow row in variantsDT.Rows)
            {
                // Rows are split into groups at each change of VariantID, so values of one variant
                // must come in consecutive rows; rows (1,10),(1,11),(2,20) give groups [10,11] and
                // [20].
                if (variantID.ToString() != row["VariantID"].ToString())
                {
                    if (tmp.Count > 0)
                    {
                        variantsTable.Add(tmp);
                        tmp = new List<string>();
                    }
                    variantID = row["VariantID"].ToString();
                }
                
                // Each fragment names one variant value as parameters for an AddStockStack
                // statement built later.
                tmp.Add("@VariantID =" + row["VariantID"].ToString() + ",@VariantValueID =" + row["VariantValueID"].ToString() + ";");
            }
            // Adds the last group, which the loop itself never closes.
            if (tmp.Count > 0)
            {
                variantsTable.Add(tmp);
                tmp = new List<string>();
            }
            //call library function to delete all exisitng stacks
            AdminStock.DeleteProductStock(productID);
            //recreate all combinations
            RecreateCombinations("", 0);
            // With no variants the single leaf appends an empty string, so UpdateSuplier is
            // skipped.
            if (sqlStackCode.Length > 0)
            {
                AdminStock.UpdateSuplier(sqlStackCode.ToString());
            }

            //refresh page
            Response.Redirect("ProductStock.aspx?ProductID=" + productID.ToString(), true);
        }

        //builds every combination of variant values and creates a stock entry for each
        private void RecreateCombinations(string str, int index)
        {
            // Base case, reached once one value has been chosen from each group. Groups of 2 and 3
            // values reach it 6 times, giving stacks 1 to 6; no groups reach it once, giving stack
            // 1 with no variant values.
            if (index >= variantsTable.Count)
            {
                // Fills {0} and {1} in every accumulated EXECUTE statement with the product and
                // current stack parameters, so all statements of one combination share one
                // StackID.
                sqlStackCode.Append(string.Format(str, "@ProductID = " + productID.ToString(), "@StackID = " + stack.ToString()));
                //creates new stock entry
                AdminStock.AddStackID(productID, stack, defaultPrice, stack.ToString());
                stack++;
                return;
            }
            // Each value of this group extends the prefix and recurses into the next group
            // depth-first, so stack numbers follow that order.
            foreach (string variant in variantsTable[index])
            {
                //creates stock entries for each combination
                RecreateCombinations(str + "EXECUTE  AddStockStack {0},{1}," + variant.ToString() + " ", index + 1);
            }
        }

        private void PopulateVariants()
        {
            CombinationsPanel.Controls.Clear();

            DataTable combinations = AdminStock.GetProductCombinations(productID);
            DataTable stacks = AdminStock.GetProductStacks(productID);
            
            Combination comb;
            
            foreach (DataRow row in stacks.Rows)
            {
                comb = (Combination)LoadControl("~/Admin/Controls/Stock/Combination.ascx");
                // Filters the combinations table down to the rows of this stack.
                comb.StockCombinations = new DataView(combinations, "StackID = " + row["StackID"].ToString(), "", DataViewRowState.CurrentRows);
                comb.StockInfo = row;
                // Putting the StackID in the ID keeps each dynamic control's ID unique on the
                // page.
                comb.ID = "StackUC_" + row["StackID"].ToString();
                comb.StackID = int.Parse(row["StackID"].ToString());
                comb.ProductID = productID;
                CombinationsPanel.Controls.Add(comb);
            }
        }

        protected void Recreate_Click(object sender, EventArgs e)
        {
            PrepareRecreateCombinations();
        }
    }
}
