/*
 * Shows a discount's details and a category tree to an admin, and saves both back. On first load
 * Page_Load fills the form from the discount row and collects the discount's category IDs into
 * selectedCategories. It then binds the tree and ticks the matching nodes, so the form fill must
 * run before the tree is built. Postbacks rely on view state for the form and the tree. The update
 * button sends the ticked categories as an XML string, then parses the form fields with fallbacks
 * and updates the discount row only when a code is present.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using GarlaRix;
using System.Text;


namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discount_Category : System.Web.UI.Page
    {
        public Master Master { get { return (Master)base.Master; } }
        
        /// <summary>
        /// Parsed from the query string on every request, so handlers such as Updatebtn_Click can
        /// use it on postback.
        /// </summary>
        protected int discountID;
        /// <summary>
        /// Recreated empty on each request and filled only by PopulateDiscountData, so it holds IDs
        /// only during the first load, when CheckSelectedCategories reads it.
        /// </summary>
        protected List<string> selectedCategories;
        protected void Page_Load(object sender, EventArgs e)
        {            
            
            Master.CheckLogedIn();
            Master.SetSectionName("Discounts");

            if (string.IsNullOrEmpty(Request.QueryString["DiscountID"]))
            {
                // With no DiscountID the response ends here, so nothing below runs and no form is
                // shown.
                Response.End();
            }
            else
            {
                // int.Parse throws on text like "abc", unlike the TryParse calls used for the form
                // fields later.
                discountID = int.Parse(Request.QueryString["DiscountID"]);
            }
            selectedCategories = new List<string>();

            // Fields and tree are filled only on the first request; postbacks keep the user's
            // edits through view state instead of reloading them.
            if (!IsPostBack)
            {
                PopulateDiscountData();
                MakeCategoriesTree();
            }
        }


        private void PopulateDiscountData()
        {
            // Rows[0] throws if no discount matches the ID.
            DataRow discountDataRow = AdminDiscounts.GetDiscount(discountID).Rows[0];
            DiscountNametb.Text = discountDataRow["DiscountName"].ToString();
            DiscountCodetb.Text = discountDataRow["DiscountCode"].ToString();
            DiscountCodetb.ReadOnly = true;
            DiscountedValue.Text = discountDataRow["DiscountedValue"].ToString();
            // The type flag is compared as text: a boolean True shows "$", and any other value,
            // including null, shows "%".
            if (discountDataRow["DiscountedTypeID"].ToString() == "True")
                DiscountedValueType.Text = "$";
            else
                DiscountedValueType.Text = "%";
            // This can only tick the box; an inactive discount leaves it in its markup state.
            if (discountDataRow["DiscountActive"].ToString() == "True")
                DiscountActivecb.Checked = true;
            DiscountDesctb.Text = discountDataRow["DiscountDesc"].ToString();
            DiscountMaxUsage.Text = discountDataRow["MaxUsage"].ToString();
            FromDatetb.Text = discountDataRow["DiscountStartDate"].ToString();
            ToDatetb.Text  = discountDataRow["DiscountEndDate"].ToString();
            if (discountDataRow["DiscountName"].ToString() == "True")
                DiscountActivecb.Checked = true;
            DiscountTypetb.Text = discountDataRow["DiscountType"].ToString();

            // Category IDs are kept as strings so they can be matched against the tree nodes'
            // DataPath values.
            DataTable categories = AdminDiscounts.GetDiscountsCategories(discountID);
            foreach (DataRow row in categories.Rows)
            { selectedCategories.Add(row["CategoryID"].ToString()); }
                
        }



        private void MakeCategoriesTree()
        {
            GarlaRix.CategoryHierarchy.CategoryCollection rootCategories = GarlaRix.CategoryHierarchy.Common.GetRootCategories(0);
            CategoriesTreeView.DataSource = rootCategories;
            CategoriesTreeView.ShowLines = true;
            CategoriesTreeView.DataBind();

            foreach (TreeNode node in CategoriesTreeView.Nodes)
            {
                // Only top-level nodes lose their checkbox, so root categories can't be ticked;
                // deeper levels keep the tree's own setting.
                node.ShowCheckBox = false;
            }


            TreeNodeCollection nodes = CategoriesTreeView.Nodes;
            CheckSelectedCategories(ref nodes);
        }

        private void CheckSelectedCategories(ref TreeNodeCollection nodes)
        {

            // Walks the tree depth first and ticks every node, at any level, whose DataPath equals
            // one of the stored CategoryID strings.
            foreach (TreeNode node in nodes)
            {
                if (selectedCategories.Contains(node.DataPath))
                {
                    node.Checked = true;
                }

                if (node.ChildNodes.Count > 0)
                {
                    TreeNodeCollection childNodes = node.ChildNodes;
                    CheckSelectedCategories(ref childNodes);
                }
            }
        }





        protected void ExpandTree_Click(object sender, EventArgs e)
        {
            CategoriesTreeView.ExpandAll();
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            CategoriesTreeView.CollapseAll();
        }
        protected void Updatebtn_Click(object sender, EventArgs e)
        {

            StringBuilder xml = new StringBuilder();
            // With ticked nodes whose DataPath is 4 and 9 this builds
            // <Categories><CategoryID>4</CategoryID><CategoryID>9</CategoryID></Categories>; with
            // none ticked it is <Categories></Categories>.
            xml.AppendFormat("<{0}>", "Categories");
            foreach (TreeNode node in CategoriesTreeView.CheckedNodes)
            {
                xml.AppendFormat("<CategoryID>{0}</CategoryID>", node.DataPath);
            }
            xml.AppendFormat("</{0}>", "Categories");

            // Categories are saved before the field checks below, so they are stored even when the
            // discount row itself is not updated.
            AdminDiscounts.UpdateDiscountCategories(discountID, xml.ToString());


            string discountname = DiscountNametb.Text;
            string discountcode = DiscountCodetb.Text;
            string discountdesc = DiscountDesctb.Text;
            bool discountactive = DiscountActivecb.Checked;



            // Empty or unparsable text keeps these defaults: today, and six months ahead.
            DateTime fromdate = DateTime.Now;
            DateTime todate = DateTime.Now.AddMonths(6);
            DateTime parsedDate;
            if (DateTime.TryParse(FromDatetb.Text, out parsedDate))
                fromdate = parsedDate;
            if (DateTime.TryParse(ToDatetb.Text,   out parsedDate))
                todate = parsedDate;
            // An end date before the start date is replaced by six months after the start, so the
            // saved range never runs backwards.
            if ( todate < fromdate)
                todate = fromdate.AddMonths(6);

            decimal discountedValue = 0;
            // On unparsable text TryParse sets the value to 0, so "abc" saves a value of 0 while
            // "12.5" saves 12.5.
            decimal.TryParse(DiscountedValue.Text, out discountedValue);
            int maxUsage = 0;
            int.TryParse(DiscountMaxUsage.Text, out maxUsage);

            // An empty code skips the row update; the values read above are then not saved.
            if (discountcode.Length > 0)
            {
                AdminDiscounts.UpdateDiscount(discountID, discountname, discountcode, discountdesc, discountactive, fromdate, todate, discountedValue, maxUsage);
            }
            







        }
    }
}
