/*
 * Runs the first step of creating an order in the admin area: finding products, configuring one
 * and adding it to the order. Page_Load makes sure the URL carries a numeric order ID and
 * allocates a new order when the ID is "New". On the first request it also builds the category
 * tree and the manufacturer list. SetDataSource turns the search filters, the checked categories
 * and the page size into the SELECT command and parameters of ProductsDS, and it is rebuilt before
 * each event that binds ProductsGrid. Selecting a product loads it into ProductConfiguration, and
 * adding it rebinds ProductsOrderGV, whose row count decides whether the step 2 link shows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using GarlaRix;
using GarlaRix.CategoryHierarchy;
using System.Text;

namespace CyvoRio.Admin.Orders
{
    public class CreateOrderStep1 : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected Label OrderIDlbl;
        protected LinkButton NextSteplkb;
        protected UpdatePanel ProductsOrderPanel;
        protected GridView ProductsOrderGV;
        protected SqlDataSource ProductsOrdersDS;
        protected UpdatePanel ProductsSearchPanel;
        protected LinkButton ToogleFilter;
        protected PlaceHolder FiltersPanel;
        protected TextBox ProductNameFilter;
        protected TextBox ProductCodeFilter;
        protected DropDownList ManufDropDown;
        protected AjaxControlToolkit.ListSearchExtender ManufDropDown_ListSearchExtender;
        protected DropDownList PerPagedd;
        protected LinkButton Searchbtn;
        protected LinkButton Clear;
        protected LinkButton ExpandTree;
        protected LinkButton ColapseAll;
        protected LinkButton RebindCategories;
        protected TreeView CategoriesTreeView;
        protected GridView ProductsGrid;
        protected SqlDataSource ProductsDS;
        protected UpdatePanel ProductConfigurationUpdatePanel;
        protected LinkButton CloseProduct;
        protected CyvoRio.Admin.Controls.Orders.Combination ProductConfiguration;
        protected LinkButton AddThisProduct;

        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        /// <summary>
        /// Holds 0 until Page_Load reads it from the query string; every handler below uses it as
        /// the current order.
        /// </summary>
        protected int orderID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Create Order");

            if (String.IsNullOrEmpty(Request.QueryString["OrderID"]))
            {
                // With no OrderID the request starts over with "New", so every new order is
                // allocated along the same path.
                Response.Redirect("CreateOrderStep1.aspx?OrderID=New");
            }
            else
            {
                if (Request.QueryString["OrderID"] == "New")
                {
                    // Redirecting to the numeric ID lets refreshes and postbacks keep using this
                    // order instead of allocating another.
                    orderID = AdminOrders.AddNewOrderID();
                    Response.Redirect("CreateOrderStep1.aspx?OrderID=" + orderID.ToString());
                }
                else
                {
                    if (!int.TryParse(Request.QueryString["OrderID"], out orderID))
                    {
                        // Response.End stops the request here, so the rest of the page never runs
                        // with an invalid ID.
                        Response.Write("Unable to create order");
                        Response.End();
                    }
                }
            }

            OrderIDlbl.Text = orderID.ToString();

            // Both controls keep their items across postbacks through their own state, so they are
            // built only once.
            if (!IsPostBack)
            {
                MakeCategoriesTree();
                MakeManufacturersList();
            }
        }

        #region Left Bar

        private void MakeCategoriesTree()
        {

            GarlaRix.CategoryHierarchy.CategoryCollection catCollection =
                GarlaRix.CategoryHierarchy.Common.GetRootCategories(0);
            CategoriesTreeView.DataSource = catCollection;
            CategoriesTreeView.ShowLines = true;
            CategoriesTreeView.DataBind();

            //hides the checkbox of the root nodes of the tree
            foreach (TreeNode node in CategoriesTreeView.Nodes)
            {
                // Nodes holds the top-level nodes, whose Parent is null, so these root nodes get
                // no checkbox.
                if (node.Parent == null)
                    node.ShowCheckBox = false;
                else
                    node.ShowCheckBox = true;
            }
        }

        private void MakeManufacturersList()
        {
            DataTable manufacturersTable = AdminManufacturers.GetManufacturers();
            // The value "0" stands for any manufacturer; SetDataSource adds no manufacturer filter
            // for 0.
            ListItem liAny = new ListItem("Any", "0", true);
            liAny.Selected = true;
            ManufDropDown.Items.Add(liAny);
            foreach (DataRow manufacturersRow in manufacturersTable.Rows)
            {
                ListItem li = new ListItem(manufacturersRow["ManufacturerName"].ToString(),
                    manufacturersRow["ManufacturerID"].ToString());
                ManufDropDown.Items.Add(li);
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

        private void SetDataSource()
        {
            //products table
            StringBuilder tableString = new StringBuilder();
            // Base query; the join and then the WHERE clauses are appended below in that order,
            // since the join has to come before any WHERE.
            tableString.Append("SELECT Product.ProductName, " +
                "Product.ProductPrice, Product.ProductComision, " +
                "Product.ProductID, Product.ProductCode, ProductURL FROM Product");

            //manufacturer filter
            int manufID = int.Parse(ManufDropDown.SelectedValue);

            //categories filter
            StringBuilder extraTables = new StringBuilder();
            // Filled by CheckCategoriesTree with the DataPath of each checked node.
            List<string> catIDList = new List<string>();
            TreeNodeCollection treeCollection = CategoriesTreeView.Nodes;
            CheckCategoriesTree(ref treeCollection, ref catIDList);
            int catID;

            //make ProductsCategories subtable
            if (catIDList.Count > 0)
            {
                int i = 0;
                extraTables.Append(
                    " INNER JOIN ( SELECT [ProductID] FROM ProductsCategories WHERE CategoryID IN(");
                foreach (string sCatID in catIDList)
                {
                    // int.Parse throws on a non-numeric entry, so only whole numbers reach the SQL
                    // text.
                    catID = int.Parse(sCatID);
                    // Builds a comma-separated list: checked categories 3 and 7 give "CategoryID
                    // IN(3,7)". The inner join keeps products that have a ProductsCategories row
                    // for one of them.
                    if (i == 0)
                        extraTables.Append(catID.ToString());
                    else
                        extraTables.Append("," + catID.ToString());
                    i++;
                }
                extraTables.Append(")) AS T2 ON Product.ProductID = T2.ProductID ");
            }
            tableString.Append(extraTables.ToString());

            // Counts the clauses already added, so the first filter opens with WHERE and each
            // later one with AND. A name filter plus a manufacturer gives "WHERE (...) AND (...)".
            int filterCount = 0;
            // The parameters are cleared and added again each time, so they match exactly the
            // placeholders in the new command.
            ProductsDS.SelectParameters.Clear();
            if (ProductNameFilter.Text.Length > 0)
            {
                // The user's text goes in as @ProductName, and the pattern wraps it in % on the
                // SQL side, so it matches anywhere in the name.
                tableString.Append(" WHERE ([ProductName] LIKE '%' + @ProductName + '%')");
                ProductsDS.SelectParameters.Add("ProductName", TypeCode.String, ProductNameFilter.Text);
                filterCount++;
            }
            if (ProductCodeFilter.Text.Length > 0)
            {
                if (filterCount == 0)
                    tableString.Append(" WHERE ([ProductCode] LIKE '%' + @ProductCode + '%')");
                else
                    tableString.Append(" AND ([ProductCode] LIKE '%' + @ProductCode + '%')");
                ProductsDS.SelectParameters.Add("ProductCode", TypeCode.String, ProductCodeFilter.Text);
                filterCount++;
            }
            if ((manufID > 0))
            {
                if (filterCount == 0)
                    tableString.Append(" WHERE ([ProductManufacturer] = @ProductManufacturer )");
                else
                    tableString.Append(" AND ([ProductManufacturer] = @ProductManufacturer)");
                ProductsDS.SelectParameters.Add("ProductManufacturer", TypeCode.Int32, manufID.ToString());
                filterCount++;
            }

            //set propretties to datasource
            ProductsGrid.DataSourceID = "ProductsDS";
            // The page size comes from the per-page list, parsed as a whole number.
            ProductsGrid.PageSize = int.Parse(PerPagedd.SelectedValue);
            // Assigned last, once every piece and parameter is in place.
            ProductsDS.SelectCommand = tableString.ToString();

        }

        /// <summary>
        /// Go throgh all the treeview nodes to check wich are checked
        /// </summary>
        private void CheckCategoriesTree(ref TreeNodeCollection treeCollection, ref List<string> catIDList)
        {
            // Walks the tree depth first: every checked node at any level adds its DataPath, and
            // then its children are visited.
            foreach (TreeNode categoria in treeCollection)
            {
                if (categoria.Checked) catIDList.Add(categoria.DataPath);
                TreeNodeCollection treeCollection2 = categoria.ChildNodes;
                CheckCategoriesTree(ref treeCollection2, ref catIDList);
            }
        }

        protected void RebindCategories_Click(object sender, EventArgs e)
        {
            // The nodes are cleared before the rebuild so none are duplicated; this also drops
            // every checked box.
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
            // Rebuilds the command with no filters so it matches the reset controls.
            SetDataSource();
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
        #endregion

        #region Products Search Methods

        protected void SelectProductlkb_Click(object sender, EventArgs e)
        {
            LinkButton lkb = (LinkButton)sender;
            // The button's parent is the grid cell and the cell's parent is the row, whose
            // RowIndex selects the data key.
            GridViewRow row = (GridViewRow)lkb.Parent.Parent;
            ProductConfiguration.ProductID = Convert.ToInt32(ProductsGrid.DataKeys[row.RowIndex].Value);
            ProductConfiguration.OrderID = orderID;
            ProductConfigurationUpdatePanel.Update();
        }

        protected void ProductsGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays 0 if the key is not numeric, and the check below then skips loading.
            int id = 0;
            // A selection rebinds the grid as well, so the command is built again.
            SetDataSource();
            // A SelectedIndex of -1 means no row is selected.
            if (ProductsGrid.SelectedIndex > -1)
            {
                int.TryParse(ProductsGrid.SelectedDataKey.Value.ToString(), out id);
                if (id > 0)
                {
                    ProductConfiguration.ProductID = id;
                    ProductConfiguration.OrderID = orderID;
                    ProductConfiguration.Populate();
                    // The add and close links appear only once a product has been loaded into the
                    // configuration.
                    AddThisProduct.Visible = true;
                    CloseProduct.Visible = true;
                    // Calling Update refreshes the configuration panel in the same partial
                    // postback as the grid.
                    ProductConfigurationUpdatePanel.Update();
                }
            }
        }

        protected void ProductsGrid_Sorting(object sender, GridViewSortEventArgs e)
        {
            SetDataSource();
            // Clearing the selection stops a row index from pointing at a different product once
            // the rows are reordered or paged.
            ProductsGrid.SelectedIndex = -1;
        }

        protected void ProductsGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SetDataSource();
            ProductsGrid.SelectedIndex = -1;
        }
        #endregion

        #region Added Products List Methods

        protected void ViewProductDetails_Click(object sender, EventArgs e)
        {
            int productID, stackID;
            int key = -1;
            LinkButton lkb = (LinkButton)sender;
            // The details panel sits in the same container as the button. It is emptied first, so
            // each click shows exactly one product control.
            Panel productDetails = (Panel)lkb.Parent.FindControl("OrderProductDetails");
            GridViewRow row = (GridViewRow)lkb.Parent.Parent;
            productDetails.Controls.Clear();
            productDetails.Visible = true;
            // The row's DataItemIndex serves as the index into the data keys; key stays -1 if
            // parsing fails.
            int.TryParse(row.DataItemIndex.ToString(), out key);
            // The data key values hold the product ID first and the stack ID second.
            int.TryParse(ProductsOrderGV.DataKeys[key].Values[0].ToString(), out productID);
            int.TryParse(ProductsOrderGV.DataKeys[key].Values[1].ToString(), out stackID); 

            CyvoRio.Admin.Controls.Orders.Product productUC = (CyvoRio.Admin.Controls.Orders.Product)LoadControl("~/Admin/Controls/Orders/Product.ascx");
            productUC.ProductID = productID;
            productUC.StackID = stackID;
            productUC.OrderID = orderID;
            productDetails.Controls.Add(productUC);
        }

        /// <summary>
        /// Removes the row's product and stack pair from the order, then rebinds so the list no
        /// longer shows it.
        /// </summary>
        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            int productID, stackID;
            int key = -1;
            LinkButton lkb = (LinkButton)sender;
            GridViewRow row = (GridViewRow)lkb.Parent.Parent;
            int.TryParse(row.DataItemIndex.ToString(), out key);
            // Skips the removal when no valid row index was found.
            if (key >= 0)
            {
                int.TryParse(ProductsOrderGV.DataKeys[key].Values[0].ToString(), out productID);
                int.TryParse(ProductsOrderGV.DataKeys[key].Values[1].ToString(), out stackID); 
                AdminOrders.DeleteProductFromOrder(orderID, productID, stackID);
                ProductsOrderGV.DataBind();
            }
        }

        protected void AddThisProduct_Click(object sender, EventArgs e)
        {
            // The configured product goes to ProductConfiguration.UpdateProduct; the list is
            // rebound and its panel refreshed. Hiding the add link means it shows again only after
            // another selection.
            ProductConfiguration.UpdateProduct();
            ProductsOrderGV.DataBind();
            ProductsOrderPanel.Update();
            AddThisProduct.Visible = false;
        }

        protected void CloseProduct_Click(object sender, EventArgs e)
        {
            AddThisProduct.Visible = false;
            CloseProduct.Visible = false;
        }
        #endregion

        protected void NextSteplkb_Click(object sender, EventArgs e)
        {
            // Moves on only when the order list shows at least one product row.
            if (ProductsOrderGV.Rows.Count > 0)
            {
                Response.Redirect("CreateOrderStep2.aspx?OrderID=" + orderID.ToString());
            }
        }

        protected void ProductsOrderGV_DataBound(object sender, EventArgs e)
        {
            // The next-step link shows only when the bound list has rows, so it never leads an
            // empty order to step 2.
            if (ProductsOrderGV.Rows.Count > 0)
            {
                NextSteplkb.Visible = true;
            }
            else
            {
                NextSteplkb.Visible = false;
            }
        }
    }
}
