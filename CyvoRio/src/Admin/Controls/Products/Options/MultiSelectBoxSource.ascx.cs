/*
 * Admin editor for one product option: it shows the option's name and price, saves a new price,
 * deletes the option, toggles a panel of option values and adds values to it. IDs travel between
 * requests in two hidden fields. When the host has set OptiondRow, the values are written from the
 * row; otherwise, on postback, they are read back from the hidden fields. Delete refreshes a grid
 * named OptionsGV two levels up and then removes this control.
 */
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
using ASPMassFrontend;

namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class MultiSelectBoxSource : System.Web.UI.UserControl
    {
        private int productID;
        private int optionID;
        private DataRow optionRow;

        protected void Page_Load(object sender, EventArgs e) {
            // The row takes priority whenever it is present, so a host that supplies it again on
            // postback refreshes the shown price. In that case productID comes from the ProductID
            // property, not from the hidden field.
            if (!IsPostBack || optionRow!=null) {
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

        public int ProductID {
            get { return productID; }
            set { productID = value; }
        }

        protected void Updatebtn_Click(object sender, EventArgs e) 
        {
           // decimal.Parse uses the current culture and throws FormatException on empty or
           // non-numeric text, so in that case nothing is saved.
           decimal price = decimal.Parse(OptionPrice.Text);
           GarlaRix.AdminProducts.UpdateProductOptionPrice(productID, optionID, price);
        }

        protected void Deletebtn_Click(object sender, EventArgs e) 
        {
            GarlaRix.AdminProducts.DeleteProductOption(productID, optionID);
            // The lookup expects this control to sit two levels below the container that holds
            // OptionsGV; elsewhere the cast or the DataBind call fails.
            GridView theGrid = (GridView)this.Parent.Parent.FindControl("OptionsGV");
            theGrid.DataBind();
            this.Parent.Controls.Remove(this);
        }

        protected void EditValues_Click(object sender, EventArgs e) 
        {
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

        protected void AddFieldlb_Click(object sender, EventArgs e) {
            string valueToAdd = NewFieldValuetb.Text;
            GarlaRix.AdminProducts.AddProductOptionValue(productID, optionID, valueToAdd);
            OptionValuesGV.DataBind();
        }
    }
}
