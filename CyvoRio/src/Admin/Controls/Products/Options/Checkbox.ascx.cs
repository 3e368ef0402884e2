/*
 * User control for one product option with an editable price. It fills its label, price box and
 * hidden fields from OptiondRow and ProductID. On a postback without a row, it reads the IDs back
 * from the hidden fields. The update button saves the typed price. The delete button removes the
 * option, rebinds the OptionsGV grid two levels up and then removes the control itself.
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

namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class Checkbox : System.Web.UI.UserControl
    {
        int productID; int optionID;
        DataRow optionRow;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The non-short-circuit | evaluates both sides. The fill branch runs on the first
            // load, and also on any postback where a row has been assigned.
            if (!IsPostBack | optionRow != null)
            {
                OptiondName.Text = optionRow["OptionName"].ToString();
                ProdIDhf.Value = productID.ToString();
                OptionIDhf.Value = optionRow["OptionID"].ToString();
                optionID = Convert.ToInt32(optionRow["OptionID"]);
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
            // decimal.Parse throws when the price box is empty or does not hold a number.
            decimal price = decimal.Parse(OptionPrice.Text);
            GarlaRix.AdminProducts.UpdateProductOptionPrice(productID, optionID, price);
        }
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            GarlaRix.AdminProducts.DeleteProductOption(productID, optionID);

            // reload
            GridView v = (GridView)this.Parent.Parent.FindControl("OptionsGV");
            v.DataBind();
            this.Parent.Controls.Remove(this);
        }
    }
}
