/*
 * Edits one option attached to a product: its name and price, price updates, removal from the
 * product, and a toggled grid of option values whose checkboxes link or unlink each value. It
 * keeps productID and optionID in hidden fields so every handler can use them on postbacks where
 * no row is supplied.
 */
namespace CyvoRio.Admin.Controls.Products.Options
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using GarlaRix;

    public class SelectBox : System.Web.UI.UserControl
    {
        private int productID;
        private int optionID;
        
        private DataRow optionRow;

        protected Label OptiondName;
        protected LinkButton EditValues;
        protected HiddenField OptionIDhf;
        protected HiddenField ProdIDhf;
        protected TextBox OptionPrice;
        protected LinkButton Updatebtn;
        protected LinkButton Deletebtn;
        protected Panel ValuesPanel;
        protected GridView OptionValuesGV;
        protected SqlDataSource OptionsValuesDS;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The row branch runs on the first request. It also runs on a postback when the host
            // has just supplied a row, as OptionsGrid_SelectedIndexChanged does for a newly added
            // option. Otherwise both IDs come back from the hidden fields, and the price box keeps
            // its posted text.
            if (!IsPostBack || optionRow != null)
            {
                OptiondName.Text = optionRow["OptionName"].ToString();
                ProdIDhf.Value = productID.ToString();

                optionID = int.Parse(optionRow["OptionID"].ToString());
                OptionIDhf.Value = optionRow["OptionID"].ToString();
                OptionPrice.Text = optionRow["OptionPrice"].ToString();
            }
            else
            {
                productID = int.Parse(ProdIDhf.Value);
                optionID = int.Parse(OptionIDhf.Value);                
            }


        }


        public DataRow OptiondRow
        {
            get { return optionRow; }
            set { optionRow = value; }
        }

        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            // decimal.Parse uses the current culture and throws on empty or non-numeric text, in
            // which case no update is made.
            decimal price = decimal.Parse(OptionPrice.Text);
            AdminProducts.UpdateProductOptionPrice(productID, optionID, price);
        }
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            AdminProducts.DeleteProductOption(productID, optionID);
            // OptionsGV is looked up in this control's parent's parent, so this depends on where
            // the control sits in the tree. The grid is rebound so it re-queries after the delete.
            GridView gv = (GridView)this.Parent.Parent.FindControl("OptionsGV");
            gv.DataBind();
            this.Parent.Controls.Remove(this);
        }
        protected void EditValues_Click(object sender, EventArgs e)
        {
            // Shows and enables the values grid together, or hides and disables it together.
            if (ValuesPanel.Visible)
            {
                ValuesPanel.Visible = false;
                OptionValuesGV.Enabled = false;
            }
            else
            {
                ValuesPanel.Visible = true;
                OptionValuesGV.Enabled = true;
            }
        }

        /// <summary>
        /// Handler for a checkbox inside a grid cell; that same cell must also hold a hidden field
        /// with ID OptionValueID giving the value's ID. Checked links that value to this product's
        /// option; unchecked removes the link.
        /// </summary>
        public void UpdateCheckboxStatus(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            TableCell tc = (TableCell)(cb.Parent);
            HiddenField hf = (HiddenField)tc.FindControl("OptionValueID");
            int optionValueID = int.Parse(hf.Value);

            if (cb.Checked)
            {
                AdminProducts.AddProductOptionValueID(productID, optionID, optionValueID);
            }
            else
            {
                AdminProducts.DeleteProductOptionValueID(productID, optionID, optionValueID);
            }
        }
    }
}
