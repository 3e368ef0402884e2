/*
 * Shows and edits one product option inside a larger page. The caller sets OptiondRow and
 * ProductID, and on load the control copies the option's name, id and price into its fields. On a
 * postback without a row, the product and option ids are read back from hidden fields instead. The
 * handlers then update the option price, delete the option, show or hide its values grid, and add
 * or remove a single value as its checkbox changes.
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

using CyvoRio.Admin;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class MultiSelectBox : System.Web.UI.UserControl
    {
        private int productID;
        private int optionID;
        private DataRow optionRow;
        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first request optionRow must already be set, or the indexing below throws. A
            // postback that sets the row again also takes this branch.
            if (!IsPostBack || this.optionRow != null)
            {
                this.OptiondName.Text = optionRow["OptionName"].ToString();
                this.ProdIDhf.Value = this.productID.ToString();
                this.optionID = int.Parse(optionRow["OptionID"].ToString());
                this.OptionIDhf.Value = optionRow["OptionID"].ToString();
                this.OptionPrice.Text = optionRow["OptionPrice"].ToString();
            }
            else
            {
                //we discover the values we are dealing with...
                this.productID = int.Parse(this.ProdIDhf.Value);
                this.optionID = int.Parse(this.OptionIDhf.Value);
            }

        }


        public DataRow OptiondRow
        {
            set { this.optionRow = value; }
            get { return this.optionRow; }
        }

        public int ProductID
        {
            set { productID = value; }
            get { return productID; }
        }

        protected void Updatebtn_Click(object sender, System.EventArgs e)
        {
            // decimal.Parse throws on empty or non-numeric price text.
            decimal price = decimal.Parse(OptionPrice.Text);
            AdminProducts.UpdateProductOptionPrice(productID, optionID, price);
        }

        protected void Deletebtn_Click (object sender, EventArgs e)
        {
            AdminProducts.DeleteProductOption (productID, optionID);
            // The grid is looked up two parents up by the id "OptionsGV", so the control must sit
            // under a container whose own parent holds that grid.
            GridView options = (GridView)this.Parent.Parent.FindControl("OptionsGV");
            options.DataBind();
            // The control removes itself from its parent last, after the grid has been rebound.
            this.Parent.Controls.Remove(this);
        }
        protected void EditValues_Click(object sender, System.EventArgs e)
        {

            // The panel and the grid are switched together, so the values grid is enabled only
            // while it is visible.
            if (this.ValuesPanel.Visible)
            {
                ValuesPanel.Visible = false;
                this.OptionValuesGV.Enabled = false;
            }
            else
            {
                ValuesPanel.Visible = true;
                this.OptionValuesGV.Enabled = true;
            }
        }

        /// <summary>
        /// Public so the values grid's checkboxes can raise it. The sender must be a CheckBox
        /// placed directly in a TableCell that also holds a HiddenField named "OptionValueID" with
        /// a numeric value.
        /// </summary>
        public void UpdateCheckboxStatus(object sender, EventArgs e)
        {
            CheckBox thisCheck = (CheckBox)sender;
            TableCell thisParent = ((TableCell)thisCheck.Parent);
            HiddenField optionValueId = ((HiddenField)thisParent.FindControl("OptionValueID"));
            int valueID = int.Parse(optionValueId.Value);
            if (thisCheck.Checked)
            {
                AdminProducts.AddProductOptionValueID(productID, optionID, valueID);
            }
            else
            {
                AdminProducts.DeleteProductOptionValueID(productID, optionID, valueID);
            }
        }

    }
}
