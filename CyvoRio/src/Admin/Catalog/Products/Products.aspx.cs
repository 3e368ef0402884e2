/*
 * Lists catalog products in an admin grid with filters for checked categories, product name,
 * product code and manufacturer. On the first request it fills the category tree and the
 * manufacturer drop-down. SetDataSource is the one place that turns the current filter controls
 * into a SELECT with a join and parameters for the ProductsDS SqlDataSource, which feeds
 * ProductsGrid. It runs on every load of that data source and again on each search. Request
 * parameters can prefill the name filter and search at once, or jump to one product's edit page.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;
using DBauer.Web.UI.WebControls;
using System.Text;

using GarlaRix;
using ASPMAssBase;

namespace CyvoRio.Admin.Catalog.Products
{
    public partial class Products : System.Web.UI.Page
    {
        /// <summary>
        /// Casts the base master page to the site's Master type so that its login check and section
        /// name methods can be called from this page.
        /// </summary>
        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Products");

            // Built only on the first request because both controls are restored from view state
            // on postbacks. Rebuilding them would lose the checked categories and add every
            // manufacturer item again.
            if (!IsPostBack)
            {
                MakeCategoriesTree();
                MakeManufacturersList();
            }
            // Runs on postbacks as well, so a search parameter that is still in Request.Params
            // repeats its search on every request.
            CheckForMasterPostBacks();
        }

        /// <summary>
        /// Request.Params covers query string, form, cookies and server variables. The first
        /// non-empty parameter in order decides the action, and later ones are ignored.
        /// </summary>
        private void CheckForMasterPostBacks()
        {
            if (!String.IsNullOrEmpty(Request.Params["prodnameSearch"]))
            {
                ProductNameFilter.Text = (string)Request.Params["prodnameSearch"];
                InitSearch();
            }
            else if (!String.IsNullOrEmpty(Request.Params["prodnameSearch"]))
            {
                ProductCodeFilter.Text = (string)Request.Params["prodnameSearch"];
                InitSearch();
            }
            else if (!String.IsNullOrEmpty(Request.Params["prodIDSearch"]))
            {
                int productID = 0;
                // TryParse leaves productID at 0 for non-numeric input, so prodIDSearch=abc fails
                // the > 0 check and the list page is shown as usual.
                int.TryParse(Request.Params["prodIDSearch"], out productID);
                if (productID > 0)
                {
                    // check to be sure we have that product

                    DataTable prod = AdminProducts.GetProductGeneralDetails(productID);

                    // The redirect happens only when the product has a general-details row, so an
                    // unknown positive ID also leaves the user on the list.
                    if (prod.Rows.Count > 0)
                    {
                        Response.Redirect(String.Format("Product.aspx?ProductID={0}", productID.ToString()));
                    }
                }
            }
        }

        private void MakeCategoriesTree()
        {
            int type = 0;

            GarlaRix.CategoryHierarchy.CategoryCollection Cats = GarlaRix.CategoryHierarchy.Common.GetRootCategories(type);

            CategoriesTreeView.DataSource = Cats;
            CategoriesTreeView.ShowLines = true;
            CategoriesTreeView.DataBind();

            // Nodes holds only the top level, where Parent is null, so root categories get no
            // check box and cannot be ticked as filters.
            foreach (TreeNode node in CategoriesTreeView.Nodes)
            {
                if(node.Parent == null)
                    node.ShowCheckBox = false;
                else
                    node.ShowCheckBox = true;
            }
        }

        private void MakeManufacturersList()
        {
            DataTable manuf = AdminManufacturers.GetManufacturers();
            // The "Any" item has value 0, which SetDataSource reads as no manufacturer filter. It
            // is added first, so index 0 is what Clear_Click resets to.
            ListItem item = new ListItem("Any", "0", true);
            item.Selected = true;
            ManufDropDown.Items.Add(item);
            foreach (DataRow row in manuf.Rows)
            {
                item = new ListItem(row["ManufacturerName"].ToString(), row["ManufacturerID"].ToString());
                ManufDropDown.Items.Add(item);
            }
        }

        protected void ExpandTree_Click(object sender, EventArgs e)
        {
            CategoriesTreeView.ExpandAll();
        }

        protected void ColapseAll_Click(object sender, EventArgs e)
        {
            CategoriesTreeView.CollapseAll();
        }

        protected void Searchbtn_Click(object sender, EventArgs e)
        {
            SetDataSource();
            ProductsGrid.DataBind();
        }

        /// <summary>
        /// Rebuilds the whole query from scratch on each call, so it can run several times per
        /// request without the clauses piling up.
        /// </summary>
        private void SetDataSource()
        {
            // produscts based on the categories
            StringBuilder query = new StringBuilder();
            query.Append("SELECT Product.ProductName, Product.ProductPrice, Product.ProductComision, Product.ProductID, Product.ProductCode, ProductURL FROM Product");
            int manufID = int.Parse(ManufDropDown.SelectedValue);
            
            StringBuilder joinClaus = new StringBuilder();

            List<string> catIDList = new List<string>();
            TreeNodeCollection tree = CategoriesTreeView.Nodes;
            // The list comes back holding the DataPath of every checked node at any depth.
            CheckCategoriesTree(ref tree, ref catIDList);

            int catID;
            // make the join string
            if (catIDList.Count > 0)
            {
                int i = 0;
                // With categories 3 and 7 checked this writes " INNER JOIN ( SELECT [ProductID]
                // FROM ProductsCategories WHERE CategoryID IN(3,7)) AS T2 ON ...", which keeps
                // only products linked to a checked category.
                joinClaus.Append(" INNER JOIN ( SELECT [ProductID] FROM ProductsCategories WHERE CategoryID IN(");
                foreach (string catt in catIDList)
                {
                    // Each path is parsed to int before it is written into the SQL text. A
                    // DataPath that is not a plain integer throws FormatException here.
                    catID = int.Parse(catt);
                    if (i == 0)
                        joinClaus.Append(catID.ToString());
                    else
                        joinClaus.Append("," + catID.ToString());

                    i++;
                }
                joinClaus.Append(")) AS T2 ON Product.ProductID = T2.ProductID ");
            }
            query.Append(joinClaus.ToString());

            // Records whether a WHERE has been written yet, so the first active filter opens with
            // WHERE and any later one with AND.
            int filters = 0;

            // Cleared because this method runs on the data source load and again on a search in
            // the same request, and each call adds its parameters anew.
            ProductsDS.SelectParameters.Clear();

            // prod name filter
            if (ProductNameFilter.Text.Length > 0)
            {
                // The typed text goes in as a parameter and the database wraps it in %. A name
                // filter of "lamp" therefore matches any name that contains lamp.
                query.Append(@" WHERE ([ProductName] LIKE '%' + @ProductName + '%')");
                ProductsDS.SelectParameters.Add("ProductName", TypeCode.String, ProductNameFilter.Text);
                filters = 1;
            }
            // prod code filter
            if (ProductCodeFilter.Text.Length > 0)
            {
                if (filters == 0)
                    query.Append(@" WHERE ([ProductCode] LIKE '%' + @ProductCode + '%')");
                else
                    query.Append(@" AND ([ProductCode] LIKE '%' + @ProductCode + '%')");
                ProductsDS.SelectParameters.Add("ProductCode", TypeCode.String, ProductCodeFilter.Text);
                filters = 1;
            }
            
            // manuff filter
            if (manufID > 0)
            {
                if (filters == 0)
                    query.Append(@" WHERE ([ProductManufacturer] = @ProductManufacturer )");
                else
                    query.Append(@" AND ([ProductManufacturer] = @ProductManufacturer)");

                ProductsDS.SelectParameters.Add("ProductManufacturer", TypeCode.Int32, manufID.ToString());
                filters = 1;
            }

            ProductsGrid.DataSourceID = "ProductsDS";
            // The page size comes from the per-page drop-down, whose values must parse as
            // integers.
            ProductsGrid.PageSize = int.Parse(PerPagedd.SelectedValue);
            ProductsDS.SelectCommand = query.ToString();
        }

        /// <summary>
        /// Depth-first walk that adds a node's DataPath when it is checked and then recurses into
        /// its children. All levels append to the same list instance.
        /// </summary>
        private void CheckCategoriesTree(ref TreeNodeCollection treeCollection, ref List<string> catIDList)
        {
            foreach (TreeNode node in treeCollection)
            {
                if (node.Checked)
                    catIDList.Add(node.DataPath);

                TreeNodeCollection childrens = node.ChildNodes;
                CheckCategoriesTree(ref  childrens, ref catIDList);
            }
        }

        /// <summary>
        /// Clearing before rebuilding avoids duplicate nodes, and the rebuild also drops all
        /// category checks.
        /// </summary>
        protected void RebindCategories_Click(object sender, EventArgs e)
        {
            CategoriesTreeView.Nodes.Clear();
            MakeCategoriesTree();
        }

        protected void Clear_Click(object sender, EventArgs e)
        {
            CategoriesTreeView.Nodes.Clear();
            MakeCategoriesTree();
            ProductNameFilter.Text = "";
            ProductCodeFilter.Text = "";
            ManufDropDown.SelectedIndex = 0;
        }

        protected void ToogleFilter_Click(object sender, EventArgs e)
        {
            if (FiltersPanel.Visible)
            {
                FiltersPanel.Visible = false;
            }
            else
            {
                FiltersPanel.Visible = true;
            }
        }

        /// <summary>
        /// Wired to the data source's Load event, so the SELECT and its parameters match the filter
        /// controls whenever the grid fetches rows, even without a search click.
        /// </summary>
        protected void ProductsDS_Load(object sender, EventArgs e)
        {
            SetDataSource();
        }

        /// <summary>
        /// Used for searches started from request parameters and does the same as the search
        /// button.
        /// </summary>
        private void InitSearch()
        {
            SetDataSource();
            ProductsGrid.DataBind();
        }
    }
}
