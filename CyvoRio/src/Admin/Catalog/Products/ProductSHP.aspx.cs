/*
 * Edits a product's shipping, tax and discount settings. Page_Load ends the response when
 * ProductID is absent, otherwise parses it, and on the first request fills the form from the
 * product row and fills the tax and shipping list boxes. Two checkbox handlers keep dependent
 * fields consistent during editing. Update_Click writes the weight and shipping cost, replaces the
 * product's shipping and tax links with the selected list items, then saves the discount settings.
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

namespace CyvoRio.Admin.Catalog.Products
{
    public partial class ProductSHP : System.Web.UI.Page
    {
        /// <summary>
        /// Parsed on every request because Update_Click needs it on postback.
        /// </summary>
        protected int productID;
        /// <summary>
        /// First row of the product's general details; only PopulateProductData sets it, so it is
        /// set only on the first request.
        /// </summary>
        private DataRow productData;

        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Products");

            // Response.End stops the page here, so later code runs only when a ProductID is
            // present; Int32.Parse throws on a non-numeric value.
            if (String.IsNullOrEmpty(Request.QueryString["ProductID"]))
            {
                Response.End();
            }
            else
            {
                productID = Int32.Parse(Request.QueryString["ProductID"]);
            }
            // Filling only on the first request keeps posted values, so the admin's edits are not
            // overwritten before Update_Click reads them.
            if (!IsPostBack)
            {
                PopulateProductData();
                PopulateListBoxes();
            }
        }

        private void PopulateProductData()
        {
            // Only the first row is read, so the product must exist; boolean columns are compared
            // through their text form "True".
            DataTable productData = AdminProducts.GetProductGeneralDetails(productID);
            this.productData = productData.Rows[0];
            ProductName.Text = this.productData["ProductName"].ToString();
            ProductCode.Text = this.productData["ProductCode"].ToString();
            BaseWeighttb.Text = this.productData["ProductBaseWeight"].ToString();
            // With free shipping the stored cost is not shown, which matches
            // FreeShippingcb_CheckedChanged clearing that box.
            if (this.productData["ProductFreeShipping"].ToString() == "True")
            {
                FreeShippingcb.Checked = true;
            }
            else
                SHcoststb.Text = this.productData["ProductSHCharges"].ToString();

            // Disabled discounts turn the override box off, disable it and clear the value, the
            // same state DisableDiscountscb_CheckedChanged sets.
            if (this.productData["DisableDiscounts"].ToString() == "True")
            {
                DisableDiscountscb.Checked = true;
                OverideAll.Checked = false;
                OverideAll.Enabled = false;
                DiscountedValuetb.Text = "";
            }
            else
            {
                if (this.productData["OverideDiscounts"].ToString() == "True")
                    OverideAll.Checked = true;
                DiscountedValuetb.Text = this.productData["DiscounteValue"].ToString();
                // A stored "False" selects the first discount type entry and any other value
                // selects the second; Update_Click treats the selected value "1" as a percentage.
                if (this.productData["DiscounteType"].ToString() == "False")
                    DiscountTypeddl.SelectedIndex = 0;
                else
                    DiscountTypeddl.SelectedIndex = 1;
            }

        }

        private void PopulateListBoxes()
        {
            ListItem lbItem;
            string name, ID;
            //populate taxes
            DataTable productTaxes = AdminProducts.GetProductTaxes(productID);
            // Each row becomes an item with the tax name as text and TaxID as value; a Checked
            // value other than "0" marks a tax already linked to the product.
            foreach (DataRow row in productTaxes.Rows)
            {
                name = row["TaxName"].ToString();
                ID = row["TaxID"].ToString();
                lbItem = new ListItem(name, ID);
                if (row["Checked"].ToString() != "0")
                    lbItem.Selected = true;
                TaxesListBox.Items.Add(lbItem);
            }

            //populate shipping methods
            DataTable productShippings = AdminProducts.GetProductShipping(productID);
            // Same pattern for shipping methods, keyed by ShippingID.
            foreach (DataRow row in productShippings.Rows)
            {
                name = row["ShippingName"].ToString();
                ID = row["ShippingID"].ToString();
                lbItem = new ListItem(name, ID);
                if (row["Checked"].ToString() != "0")
                    lbItem.Selected = true;
                ShippingListBox.Items.Add(lbItem);
            }
        }

        /// <summary>
        /// While free shipping is ticked the cost box is cleared and disabled, and Update_Click
        /// stores an empty box as a cost of 0.
        /// </summary>
        protected void FreeShippingcb_CheckedChanged(object sender, EventArgs e)
        {

            if (FreeShippingcb.Checked)
            {
                SHcoststb.Enabled = false;
                SHcoststb.Text = "";
            }
            else
            {
                SHcoststb.Enabled = true;
            }
        }

        /// <summary>
        /// Saves the core shipping fields, then deletes all shipping and tax links and re-adds the
        /// selected ones, so the stored sets end up equal to the list box selections.
        /// </summary>
        protected void Update_Click(object sender, EventArgs e)
        {
            decimal productWeight;
            // An empty box means 0; decimal.Parse throws on any other text that is not a number,
            // such as "abc".
            if (BaseWeighttb.Text.Length > 0)
            {
                productWeight = decimal.Parse(BaseWeighttb.Text);
            }
            else
                productWeight = 0;
            bool freeShipping;
            decimal productSHCosts;
            if (SHcoststb.Text.Length > 0)
            {
                productSHCosts = decimal.Parse(SHcoststb.Text);
            }
            else
                productSHCosts = 0;
            freeShipping = FreeShippingcb.Checked;
            AdminProducts.UpdateProductSHOptions(productID, productWeight, freeShipping, productSHCosts);

            // Deleting before re-adding removes deselected items: if taxes 1 and 3 were linked and
            // only 3 is selected now, only 3 remains afterwards.
            AdminProducts.DeleteProductsShipping(productID);
            AdminProducts.DeleteProductsTaxes(productID);

            int shippingID;
            int taxID;
            foreach (ListItem item in ShippingListBox.Items)
            {
                if (item.Selected)
                {
                    shippingID = Int32.Parse(item.Value);
                    AdminProducts.AddProductsShipping(productID, shippingID);
                }
            }

            foreach (ListItem item in TaxesListBox.Items)
            {
                if (item.Selected)
                {
                    taxID = Int32.Parse(item.Value);
                    AdminProducts.AddProductsTax(productID, taxID);
                }
            }
            decimal discountedValue = 0;
            bool percentage = false;
            // TryParse leaves 0 when the box is empty, as it is after discounts are disabled.
            Decimal.TryParse(DiscountedValuetb.Text, out discountedValue);
            if (DiscountTypeddl.SelectedValue == "1")
                percentage = true;
            AdminProducts.UpdateProductDiscount(productID, DisableDiscountscb.Checked, OverideAll.Checked, discountedValue, percentage);

        }

        /// <summary>
        /// Unticking re-enables the override box but leaves it unchecked and the discount value
        /// empty.
        /// </summary>
        protected void DisableDiscountscb_CheckedChanged(object sender, EventArgs e)
        {

            if (DisableDiscountscb.Checked)
            {
                OverideAll.Checked = false;
                DiscountedValuetb.Text = "";
                OverideAll.Enabled = false;
            }
            else
            {
                OverideAll.Enabled = true;
            }
        }

    }
}
