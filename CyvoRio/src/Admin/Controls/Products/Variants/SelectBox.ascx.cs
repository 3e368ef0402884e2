/*
 * Admin editor for one product variant: it shows the variant's name and price, saves a price and
 * deletes the variant. It also toggles a panel with a grid of variant values, and links or unlinks
 * a value when its check box changes. IDs survive postbacks in hidden fields but are taken from
 * VariantdRow whenever the host sets it. Delete refreshes a grid named VariantsGrid two levels up
 * before removing this control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using GarlaRix;
using ASPMassFrontend;

namespace CyvoRio.Admin.Controls.Products.Variants
{
    public partial class SelectBox : System.Web.UI.UserControl
    {
        private int productID;
        private int variantID;
        private DataRow variantRow;

        protected void Page_Load(object sender, EventArgs e) {
            // A row supplied on postback takes priority over the hidden fields, and productID then
            // comes from the ProductID property.
            if (!IsPostBack || variantRow!=null) {
                VariantdName.Text = variantRow["VariantName"].ToString();
                ProdIDhf.Value = productID.ToString();
                variantID = int.Parse(variantRow["VariantID"].ToString());
                VariantIDhf.Value = variantRow["VariantID"].ToString();
                VariantPrice.Text = variantRow["VariantPrice"].ToString();
            }
            else 
            {
                productID = int.Parse(ProdIDhf.Value);
                variantID = int.Parse(VariantIDhf.Value);
            }
        }

        public DataRow VariantdRow 
        {
            get { return variantRow; }
            set { variantRow = value; }
        }

        public int ProductID {
            get { return productID; }
            set { productID = value; }
        }

        protected void Updatebtn_Click(object sender, EventArgs e) 
        {
           // Parsed with the current culture; empty or non-numeric text throws before anything is
           // saved.
           decimal price = decimal.Parse(VariantPrice.Text);
           GarlaRix.AdminProducts.UpdateProductVariantPrice(productID, variantID, price);
        }

        protected void Deletebtn_Click(object sender, EventArgs e) 
        {
            GarlaRix.AdminProducts.DeleteProductVariant(productID, variantID);
            // Expects the control to sit two levels below the container that holds VariantsGrid.
            GridView theGrid = (GridView)this.Parent.Parent.FindControl("VariantsGrid");
            theGrid.DataBind();
            this.Parent.Controls.Remove(this);
        }

        protected void EditValues_Click(object sender, EventArgs e) 
        {
            if (ValuesPanel.Visible) 
            {
                ValuesPanel.Visible = false;
                VariantValuesGV.Enabled = false;
            }
            else 
            {
                ValuesPanel.Visible = true;
                VariantValuesGV.Enabled = true;
            }
        }

        /// <summary>
        /// Expects sender to be a CheckBox whose direct parent is a TableCell holding a HiddenField
        /// with ID VariantValueID. A checked box adds the link between this variant and that value,
        /// and an unchecked box deletes it. int.Parse throws if the hidden value is empty or not a
        /// number.
        /// </summary>
        public void UpdateCheckboxStatus(object sender, EventArgs e) 
        {
            CheckBox theCheckBox = (CheckBox)sender;
            TableCell theCell = (TableCell)theCheckBox.Parent;
            HiddenField variantValueID = (HiddenField)theCell.FindControl("VariantValueID");

            int valueID = int.Parse(variantValueID.Value);
            if (theCheckBox.Checked) 
            {
                GarlaRix.AdminProducts.AddProductVariantValueID(productID, variantID,valueID);
            }
            else 
            {
                GarlaRix.AdminProducts.DeleteProductVariantValueID(productID, variantID,valueID);
            }
        }
    }
}
