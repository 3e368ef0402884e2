/*
 * Lets staff edit an existing product, identified by the ProductID query value, on the AddProduct
 * form. On the first load it fills every field from the product's general details and ticks its
 * categories in both the checkbox list and the tree. On update it stops early if another product
 * holds the URL. Otherwise it saves every field and rebuilds the product's category links from the
 * ticked items.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using GarlaRix;

namespace CyvoRio.Admin.Catalog.Products
{
/// <summary>
/// Page where staff edit a product's general details and categories, on the same form as
/// AddProduct.
/// </summary>
public class Product : AddProduct
{
    protected int productID;

    /// <summary>
    /// AddProduct's Page_Load runs first; the product's own values then replace its defaults on
    /// the first load.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Parsed again on every load, postbacks included; a missing or non-numeric ProductID
        // throws here.
        productID = int.Parse(Request.QueryString["ProductID"]);
        if (!IsPostBack)
            PopulateProduct();
    }

    private void PopulateProduct()
    {
        // Assumes the product exists: an unknown id returns no rows and Rows[0] throws.
        DataRow row = AdminProducts.GetProductGeneralDetails(productID).Rows[0];
        ProductName.Text = row["ProductName"].ToString();
        ProductURL.Text = row["ProductURL"].ToString();
        ProductCode.Text = row["ProductCode"].ToString();
        ManufDropDown.SelectedValue = row["ProductManufacturer"].ToString();
        BasePrice.Text = row["ProductPrice"].ToString();
        MinOrder.Text = row["ProductMinOrder"].ToString();
        Comision.Text = row["ProductComision"].ToString();
        // A list price above zero ticks the list-price box and enables its field; the cast assumes
        // the column holds a non-null decimal.
        ListPriceEnable.Checked = ListPriceValue.Enabled = (decimal)row["ProductListPrice"] > 0;
        ListPriceValue.Text = ListPriceEnable.Checked ? row["ProductListPrice"].ToString() : "";
        BigDescription.Value = row["ProductDescription"].ToString();
        SmallDesc.InnerText = row["ProductSmallDescription"].ToString();
        HideNotInStock.Checked = (bool)row["HideNotInStock"];
        TRackInventory.Checked = (bool)row["TrackInventory"];
        StockActionList.SelectedValue = row["StockStatusAction"].ToString();
        SpecialProducts.Checked = SpecialProductsUntil.Enabled = RequiredFieldValidator1.Enabled = (bool)row["ProductIsSpecial"];
        if (SpecialProducts.Checked)
            SpecialProductsUntil.Text = string.Format("{0:d}", row["ProductIsSpecialUntil"]);
        ProductIsAvailable.Checked = (bool)row["ProductIsAvailable"];
        ProductIsHIdden.Checked = (bool)row["ProductIsHidden"];
        ReturnableProduct.Checked = ReturnableDays.Enabled = (bool)row["ProductIsReturnable"];
        ReturnableDays.Text = row["ReturnableIn"].ToString();
        ModifiedDate.Text = string.Format("{0:d}", row["Modified"]);
        CreatedDate.Text = string.Format("{0:d}", row["Created"]);

        // Each stored category is appended as a ticked item to whatever the list already holds.
        foreach (DataRow cat in AdminProducts.GetProductCategories(productID).Rows)
            CategoriesCheckBoxList.Items.Add(new ListItem(cat["CategoryName"].ToString(), cat["CategoryID"].ToString()) { Selected = true });
        CheckCategoriesNodes(CategoriesTreeView.Nodes);
    }

    /// <summary>
    /// Checks the tree nodes of the product's categories, so UpdateCategories keeps them.
    /// </summary>
    private void CheckCategoriesNodes(TreeNodeCollection nodes)
    {
        foreach (TreeNode tn in nodes)
        {
            // A node is ticked when its DataPath equals a listed item's value, the category ID
            // text; the recursion reaches nodes at every depth.
            tn.Checked = CategoriesCheckBoxList.Items.FindByValue(tn.DataPath) != null;
            CheckCategoriesNodes(tn.ChildNodes);
        }
    }

    /// <summary>
    /// Saves the form as AddProduct reads it, unless another item already uses the address; the
    /// product's categories are then replaced by the ticked ones.
    /// </summary>
    protected void UpdateButton_Click(object sender, EventArgs e)
    {
        string url = ProductURL.Text;
        // Any count above zero ends the click without saving anything, the URL included.
        if (AdminURL.ExistsOtherURL(productID, AdminProducts.productsURLType, url) > 0)
            return;
        AdminURL.UpdateURL(url, productID, AdminProducts.productsURLType);

        // TryParse leaves 0 on unreadable text, so an empty price or commission is saved as 0;
        // listPrice stays 0 unless its box is ticked.
        decimal price, comision, listPrice = 0;
        decimal.TryParse(BasePrice.Text, out price);
        decimal.TryParse(Comision.Text, out comision);
        if (ListPriceEnable.Checked)
            decimal.TryParse(ListPriceValue.Text, out listPrice);
        DateTime specialUntil;
        // A missing, unreadable or past date becomes 1/1/1753, the earliest value a SQL Server
        // datetime holds.
        if (!DateTime.TryParse(SpecialProductsUntil.Text, out specialUntil) || specialUntil < DateTime.Now)
            specialUntil = DateTime.Parse("1/1/1753 12:00:00 AM");
        short returnDays = 0;
        if (ReturnableProduct.Checked)
            short.TryParse(ReturnableDays.Text, out returnDays);

        // Unlike the fields above, MinOrder, the stock action and both dates use Parse and throw
        // on bad text; Modified and Created are read back from their labels.
        AdminProducts.UpdateProduct(productID, ProductName.Text, url, ProductCode.Text, int.Parse(ManufDropDown.SelectedValue),
            price, short.Parse(MinOrder.Text), comision, listPrice, BigDescription.Value, SmallDesc.InnerText,
            HideNotInStock.Checked, TRackInventory.Checked, short.Parse(StockActionList.SelectedValue), SpecialProducts.Checked,
            specialUntil, ProductIsAvailable.Checked, ProductIsHIdden.Checked, ReturnableProduct.Checked, returnDays,
            DateTime.Parse(ModifiedDate.Text), DateTime.Parse(CreatedDate.Text));

        // All links are removed first and only ticked items are re-added, so an unticked category
        // is dropped from the product.
        AdminProducts.DeleteProductsCategories(productID);
        foreach (ListItem li in CategoriesCheckBoxList.Items)
        {
            if (li.Selected)
                AdminProducts.AddProductToCategory(productID, int.Parse(li.Value));
        }
    }
}
}
