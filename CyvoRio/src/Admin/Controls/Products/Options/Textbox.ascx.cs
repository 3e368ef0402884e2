/*
 * Edits one product option shown as a text box: its price, its default value and its removal. The
 * host sets ProductID and OptiondRow before Page_Load. Page_Load then either shows the row and
 * stores both IDs in hidden fields, or, on a postback without a row, reads the IDs back from those
 * fields for the click handlers.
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

namespace CyvoRio.Admin.Controls.Products.Options
{
    public partial class Textbox : System.Web.UI.UserControl
    {
        private DataRow optionRow = null;
        private int productID;
        private int optionID;

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the page is first shown OptiondRow must be set, since its columns are read here
            // without a null check.
            if (!IsPostBack || (optionRow != null))
            {
                OptiondName.Text = optionRow["OptionName"].ToString();
                OptionValue.Text = optionRow["OptionValue"].ToString();
                ProdIDhf.Value = productID.ToString();
                OptionIDhf.Value = optionRow["OptionID"].ToString();
                optionID = int.Parse(OptionIDhf.Value);
                OptionPrice.Text = optionRow["OptionPrice"].ToString();
            }
            else
            {
                productID = int.Parse(ProdIDhf.Value);
                optionID = int.Parse(OptionIDhf.Value);
            }
        }
        /// <summary>
        /// Sets the Attribure info
        /// </summary>
        public DataRow OptiondRow
        {
            set
            {
                optionRow = value;
            }
            get
            {
                return optionRow;
            }
        }

        /// <summary>
        /// Sets the productID
        /// </summary>
        public int ProductID { set { productID = value; } get { return productID; } }

        /// <summary>
        /// Update Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            decimal optionPrice = decimal.Parse(OptionPrice.Text);
            string optionDefVal = OptionValue.Text;

            // The price is saved first and the default value second. A price that decimal.Parse
            // cannot read throws above, so neither value is saved.
            AdminProducts.UpdateProductOptionPrice(productID, optionID, optionPrice);
            AdminProducts.UpdateProductOptionDefaultValue(productID, optionID, optionDefVal);
        }
        /// <summary>
        /// Delete Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            AdminProducts.DeleteProductOption(productID, optionID);
            // The grandparent must hold a GridView with ID OptionsGV, which is rebound before this
            // control removes itself from its parent.
            GridView OptionsGV = (GridView)Parent.Parent.FindControl("OptionsGV");
            OptionsGV.DataBind();
            Parent.Controls.Remove(this);
        }
    }
}
