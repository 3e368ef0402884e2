/*
 * User control that shows one product linked to a discount and can remove that link. The parent
 * sets DiscountID, RelatedProductID and ProductName before load, and the control renders the link
 * and writes the ids into hidden fields. On a later request the properties are unset, so the
 * control reads the ids and name back from those fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarlaRix;

namespace CyvoRio.Admin.Controls.Discounts
{
    public partial class RelatedProduct : System.Web.UI.UserControl
    {

        private int discountID =0;

        private int relatedProductID;
        private string productName;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A discountID of 0 means the parent did not set the properties, so the state is
            // restored from the hidden fields. Those fields must hold integers or int.Parse
            // throws.
            if (discountID==0)
            {
                discountID = int.Parse(this.DiscountIDhf.Value);
                relatedProductID = int.Parse (this.RelatedProductIDhf.Value);
                 productName= this.RelatedProductlb.InnerText;
            }
            else
            {
                // ResolveUrl turns the "~" path into one relative to the application root.
                this.RelatedProductlb.HRef = RelatedProductlb.ResolveUrl("~/Admin/Catalog/Products/Product.aspx?ProductID=" + relatedProductID.ToString());
                this.RelatedProductlb.InnerText = productName;
                this.RelatedProductIDhf.Value = relatedProductID.ToString();
                this.DiscountIDhf.Value = discountID.ToString();
            }
        }

        public string ProductName
        {
            set
            {
                productName = value;
            }
        }
            
        public int DiscountID
        {
            set
            {
                discountID = value;
            }
            get
            {
                return discountID;
            }
        }

        public int RelatedProductID
        {
            set 
            {
                relatedProductID= value;
            }
            get 
            {
                return relatedProductID;
            }
        }
        /// <summary>
        /// The link is deleted in storage, and the control removes itself from its parent so it
        /// disappears on this response.
        /// </summary>
        protected void DeleteRelatedProduct_Click(object sender, EventArgs e)
        {
            AdminDiscounts.DeleteDiscountProducts(discountID, relatedProductID);
            this.Parent.Controls.Remove(this);
        }
    }
}
