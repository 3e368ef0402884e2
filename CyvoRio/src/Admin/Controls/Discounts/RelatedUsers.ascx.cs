/*
 * User control that shows one user linked to a discount and can remove that link. The parent sets
 * DiscountID, RelatedUserID, Email and FullName before load, and the control renders them and
 * stores the ids in hidden fields. When DiscountID is still 0, the ids, email and name are read
 * back from the rendered controls. The delete button unlinks the user and removes the control.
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
    public partial class RelatedUsers : System.Web.UI.UserControl
    {

        private int discountID =0;

        private int relatedUserID;
        private string email;
        private string fullName;


        protected void Page_Load(object sender, EventArgs e)
        {
            // A discountID of 0 means the properties were not assigned in this request, so the
            // values come from the hidden fields and labels. A non-integer hidden value makes
            // int.Parse throw.
            if (discountID == 0)
            {
                discountID = int.Parse(this.DiscountIDhf.Value);
                relatedUserID = int.Parse (this.RelatedUserIDhf.Value);
                 email= this.RelatedUserlb.InnerText;
                 fullName = this.FullNametb.Text;

                
            }
            else
            {
                // The anchor text is the email. The link points to the user's admin page, resolved
                // from the application root.
                this.RelatedUserlb.HRef = RelatedUserlb.ResolveUrl("~/Admin/Users/User.aspx?UserID=" + relatedUserID.ToString());
                this.RelatedUserlb.InnerText = email;
                this.RelatedUserIDhf.Value = relatedUserID.ToString();
                this.DiscountIDhf.Value = discountID.ToString();
                this.FullNametb.Text = fullName;
            }
        }

        public string FullName
        {
            set
            {
                fullName = value;
            }

        }
        public string Email
        {
            set
            {
                email = value;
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

        public int RelatedUserID
        {
            set 
            {
                relatedUserID= value;
            }
            get 
            {
                return relatedUserID;
            }
        }

        /// <summary>
        /// The control removes itself from its parent after the delete, so the row is gone from the
        /// current response.
        /// </summary>
        protected void DeleteRelatedUser_Click(object sender, EventArgs e)
        {
            AdminDiscounts.DeleteDiscountUser(discountID, relatedUserID);
            this.Parent.Controls.Remove(this);
        }
    }
}
