/*
 * Edits one product option shown as a select box: its price, its list of values and its removal.
 * The host sets ProductID and OptiondRow before Page_Load. On the first request, or whenever the
 * row is set again, Page_Load shows the row and writes both IDs to hidden fields. On other
 * postbacks it reads the IDs back from those fields, so the click handlers have productID and
 * optionID.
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
    public partial class SelectBoxSource : System.Web.UI.UserControl
    {
        private int productID;
        private int optionID;
        private DataRow optionRow;

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a first request OptiondRow must already be set, because this branch reads its
            // columns without a null check.
            if (!IsPostBack || (optionRow != null))
            {
                OptiondName.Text = optionRow["OptionName"].ToString();
                ProdIDhf.Value = productID.ToString();
                optionID = int.Parse(optionRow["OptionID"].ToString());
                OptionIDhf.Value = optionRow["OptionID"].ToString();
                OptionPrice.Text = optionRow["OptionPrice"].ToString();

            }
            else
            {
                // The hidden fields come back with the posted form, so the IDs are restored even
                // when the host does not set the row again.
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
            // decimal.Parse uses the current culture and throws on text that is not a number, in
            // which case no price is saved.
            decimal optionPrice = decimal.Parse(OptionPrice.Text);

            AdminProducts.UpdateProductOptionPrice(productID, optionID, optionPrice);
        }
        /// <summary>
        /// Delete Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Deletebtn_Click(object sender, EventArgs e)
        {
            AdminProducts.DeleteProductOption(productID, optionID);
            // The grandparent must hold a GridView with ID OptionsGV. It is rebound so the deleted
            // option leaves the list, and then this control removes itself from its parent.
            GridView OptionsGV = (GridView)Parent.Parent.FindControl("OptionsGV");
            OptionsGV.DataBind();
            Parent.Controls.Remove(this);
        }

        /// <summary>
        /// Shows or hides the option values editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EditValues_Click(object sender, EventArgs e)
        {
            // The values panel and the values grid switch together, so the grid is only enabled
            // while it is shown.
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
        /// Adds a new value to the option
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddFieldlb_Click(object sender, EventArgs e)
        {
            string fieldValue = NewFieldValuetb.Text;

            AdminProducts.AddProductOptionValue(productID, optionID, fieldValue);

            // Rebinding makes the grid show the value just added.
            OptionValuesGV.DataBind();
        }
    }
}
