/*
 * Edits the free products and related products linked to one product, which is named by the
 * ProductID query string. Each link list is shown by loading one user control per database row
 * into a dynamic placeholder. Both lists are rebuilt in Page_Load on every request and rebuilt
 * again right after an add, so the new link shows in the same response. A link is added through a
 * search grid: a button picks one of four SELECT statements depending on which of the name and
 * code boxes are filled, and choosing a grid row stores the link through AdminProducts.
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
using CyvoRio.Admin.Controls.Products.Others;
using DBauer.Web.UI.WebControls;

namespace CyvoRio.Admin.Catalog.Products
{
    public partial class RelatedProducts : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load and read by the list builders and both selection handlers, which run
        /// later in the page cycle.
        /// </summary>
        protected int productID;

        public new Master Master
        {
            get { return (Master)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Products");

            // Without a ProductID the request stops here through Response.End, so no list is
            // built.
            if (String.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                Response.End();
            }
            else
            {
                // int.Parse throws on a non-numeric ProductID, for example ProductID=abc.
                productID = int.Parse(Request.QueryString["ProductID"]);
            }

            // Runs on postbacks too, because dynamically loaded controls are not recreated
            // automatically. They must exist again before events raised from inside them can be
            // handled.
            UpdateFreeProductsPanel();
            UpdateRelatedProductsPanel();
        }

        private void UpdateFreeProductsPanel()
        {
            // Clearing first means the rebuild after an add replaces the controls created earlier
            // in Page_Load instead of duplicating them.
            FreeProductsPanel.Controls.Clear();
            
            DataTable prods = GarlaRix.AdminProducts.GetFreeProducts(productID);
            FreeProduct UC;
            int freeProductID;
            string freeProductName;
            foreach (DataRow row in prods.Rows)
            {
                freeProductID = int.Parse(row["FreeProductID"].ToString());
                freeProductName = row["ProductName"].ToString();

                // The loaded control is cast to FreeProduct, which throws if the .ascx at that
                // path is of another type.
                UC = (FreeProduct)Page.LoadControl("~/Admin/Controls/Products/Others/FreeProduct.ascx");

                UC.ProductID = productID;
                // The ID is derived from the free product, as in FreeProductUC_42. Each control
                // thus keeps the same ID across postbacks, so its view state and events line up
                // with the rebuilt control.
                UC.ID = "FreeProductUC_" + freeProductID.ToString();
                UC.FreeProductID = freeProductID;
                UC.ProductName = freeProductName;

                FreeProductsPanel.Controls.Add(UC);
            }
        }

        /// <summary>
        /// Works like UpdateFreeProductsPanel, but for the related-product rows and the
        /// RelatedProduct control.
        /// </summary>
        private void UpdateRelatedProductsPanel()
        {
            RelatedProductsPanel.Controls.Clear();

            DataTable prods = AdminProducts.GetRelatedProducts(productID);
            RelatedProduct UC;
            int relatedProductID;
            string relatedProductName;
            foreach (DataRow row in prods.Rows)
            {
                relatedProductID = int.Parse(row["RelatedProductID"].ToString());
                relatedProductName = row["ProductName"].ToString();

                UC = (RelatedProduct)Page.LoadControl("~/Admin/Controls/Products/Others/RelatedProduct.ascx");

                UC.ProductID = productID;
                UC.RelatedProductID = relatedProductID;
                UC.ProductName = relatedProductName;
                UC.ID = "RelatedProductUC_" + relatedProductID.ToString();
                RelatedProductsPanel.Controls.Add(UC);
            }
        }

        /// <summary>
        /// Shows or hides the table row that holds the free-product search.
        /// </summary>
        protected void ToogleAddFreeProduct_Click(object sender, EventArgs e)
        {
            if (AddFreeProductPanel.Visible)
            {
                AddFreeProductPanel.Visible = false;
            }
            else
            {
                AddFreeProductPanel.Visible = true;
            }
        }

        protected void SearchNewProduct_Click(object sender, EventArgs e)
        {
            // Enabling the grid lets it display the results and be selected from.
            NewProductsGrid.Enabled = true;

            string and = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE (([ProductCode] LIKE '%' + @ProductCode + '%') AND ([ProductName] LIKE '%' + @ProductName + '%')) ORDER BY [ProductName]";
            string code = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE ([ProductCode] LIKE '%' + @ProductCode + '%') ORDER BY [ProductName]";
            string name = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE ([ProductName] LIKE '%' + @ProductName + '%') ORDER BY [ProductName]";
            string all = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] ORDER BY [ProductName]";

            if (NewProductNameSearch.Text.Length > 0 && NewProductCodeSearch.Text.Length > 0)
            {
                SearchNewProductDS.SelectCommand = and;
                // Parameters are cleared before each Add so those from an earlier search don't
                // linger. Each statement gets exactly the parameters it references.
                SearchNewProductDS.SelectParameters.Clear();
                SearchNewProductDS.SelectParameters.Add("ProductCode", TypeCode.String, NewProductCodeSearch.Text);
                SearchNewProductDS.SelectParameters.Add("ProductName", TypeCode.String, NewProductNameSearch.Text);
            }
            else if (NewProductNameSearch.Text.Length > 0)
            {
                SearchNewProductDS.SelectCommand = name;
                SearchNewProductDS.SelectParameters.Clear();
                SearchNewProductDS.SelectParameters.Add("ProductName", TypeCode.String, NewProductNameSearch.Text);
            }
            else if (NewProductCodeSearch.Text.Length > 0)
            {
                SearchNewProductDS.SelectCommand = code;
                SearchNewProductDS.SelectParameters.Clear();
                SearchNewProductDS.SelectParameters.Add("ProductCode", TypeCode.String, NewProductCodeSearch.Text);
            }
            else
            {
                SearchNewProductDS.SelectCommand = all;
                SearchNewProductDS.SelectParameters.Clear();
            }
        }

        /// <summary>
        /// SelectedValue is the data key of the chosen search row, which is parsed as the ID of the
        /// product to add as free.
        /// </summary>
        protected void NewProductsGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            int freeProdID = int.Parse(NewProductsGrid.SelectedValue.ToString());
            GarlaRix.AdminProducts.AddFreeProduct(productID, freeProdID);
            // Rebuilt at once so the new free product appears in this response.
            UpdateFreeProductsPanel();
        }

        /// <summary>
        /// Shows or hides the table row that holds the related-product search.
        /// </summary>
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

        /// <summary>
        /// Same four-way query choice as SearchNewProduct_Click, applied to the related-product
        /// search boxes and data source.
        /// </summary>
        protected void NewRelatedSearch_Click(object sender, EventArgs e)
        {
            // Enabling the grid lets it display the results and be selected from.
            RelatedSearchGV.Enabled = true;

            string and = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE (([ProductCode] LIKE '%' + @ProductCode + '%') AND ([ProductName] LIKE '%' + @ProductName + '%')) ORDER BY [ProductName]";
            string code = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE ([ProductCode] LIKE '%' + @ProductCode + '%') ORDER BY [ProductName]";
            string name = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] WHERE ([ProductName] LIKE '%' + @ProductName + '%') ORDER BY [ProductName]";
            string all = @"SELECT [ProductID], [ProductName], [ProductCode] FROM [Product] ORDER BY [ProductName]";

            if (NewRelatedNameSearch.Text.Length > 0 && NewRelatedCodeSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = and;
                // Parameters are cleared before each Add so those from an earlier search don't
                // linger.
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("ProductCode", TypeCode.String, NewRelatedCodeSearch.Text);
                RelatedSearchDS.SelectParameters.Add("ProductName", TypeCode.String, NewRelatedNameSearch.Text);
            }
            else if (NewRelatedNameSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = name;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("ProductName", TypeCode.String, NewRelatedNameSearch.Text);
            }
            else if (NewRelatedCodeSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = code;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("ProductCode", TypeCode.String, NewRelatedCodeSearch.Text);
            }
            else
            {
                RelatedSearchDS.SelectCommand = all;
                RelatedSearchDS.SelectParameters.Clear();
            }
        }

        /// <summary>
        /// Links the chosen row's product to this product as related and rebuilds the panel so it
        /// shows in this response.
        /// </summary>
        protected void RelatedSearchGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            int prodID = int.Parse(RelatedSearchGV.SelectedValue.ToString());
            GarlaRix.AdminProducts.AddRelatedProduct(productID, prodID);
            UpdateRelatedProductsPanel();
        }
    }
}
