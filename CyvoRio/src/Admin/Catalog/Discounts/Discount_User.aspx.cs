/*
 * Edits one discount picked by the DiscountID query string, which is parsed into discountID on
 * every request. On the first load the form is filled and a panel gets one RelatedUsers control
 * per user linked to the discount. Updatebtn_Click reads the form, falls back to defaults where
 * values do not parse, and saves. The search handler sets RelatedSearchDS's query from whichever
 * search boxes hold text. Choosing a grid row links that user to the discount and rebuilds the
 * user panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyvoRio.Admin.Catalog.Discounts
{
    public partial class Discount_User : System.Web.UI.Page
    {
        #region [ Private Members ]
        /// <summary>
        /// Read again on each request, postbacks included; every GarlaRix.AdminDiscounts call on
        /// this page passes it.
        /// </summary>
        protected int discountID;
        #endregion

        #region [ Properties ]

        public Master Master
        {
            get
            {
                return (Master)base.Master;
            }
        }
        #endregion

        #region [ Event Handlers ]
        protected void Page_Load(object sender, EventArgs e)
        {
            Master.CheckLogedIn();
            Master.SetSectionName("Discounts");

            // A missing DiscountID ends the response; a value that is not an integer makes
            // int.Parse throw.
            if (string.IsNullOrEmpty(Request.QueryString["DiscountID"]))
            {
                Response.End();
            }
            else
            {
                discountID = int.Parse(Request.QueryString["DiscountID"]);
            }

            if (!IsPostBack)
            {
                // The form and the user panel are filled only on the first load; after that the
                // panel is rebuilt only when a user is added.
                PopulateDiscountData();
                UpdateRelatedUsersPanel();
            }
        }
        #endregion

        #region [ Private Methods ]
        /// <summary>
        /// Fills the form from the first row of GetDiscount; Rows[0] throws if no row comes back.
        /// The code box is made read-only, so the stored code is what Updatebtn_Click sends back.
        /// </summary>
        private void PopulateDiscountData()
        {
            DataRow discountInfo = GarlaRix.AdminDiscounts.GetDiscount(discountID).Rows[0];

            DiscountNametb.Text = discountInfo["DiscountName"].ToString();
            DiscountCodetb.Text = discountInfo["DiscountCode"].ToString();
            DiscountCodetb.ReadOnly = true;

            DiscountedValue.Text = discountInfo["DiscountedValue"].ToString();
          
            // Bit columns are compared through their string form, which is "True" for true. So a
            // true DiscountedTypeID shows $, and false or null shows %.
            if (discountInfo["DiscountedTypeID"].ToString() == "True")
                DiscountedValueType.Text = "$";
            else
                DiscountedValueType.Text = "%";
            // This method only ever sets the box to checked and never clears it, so it keeps its
            // markup default otherwise.
            if (discountInfo["DiscountActive"].ToString() == "True")
                DiscountActivecb.Checked = true;

            DiscountDesctb.Text = discountInfo["DiscountDesc"].ToString();
            DiscountMaxUsage.Text = discountInfo["MaxUsage"].ToString();
            
            // Dates are written with the server culture's default format, and Updatebtn_Click
            // parses them back with DateTime.TryParse under that same culture.
            FromDatetb.Text = discountInfo["DiscountStartDate"].ToString();
            ToDatetb.Text = discountInfo["DiscountEndDate"].ToString();
            
            
            if (discountInfo["DiscountName"].ToString() == "True")
                DiscountActivecb.Checked = true;

            DiscountTypetb.Text = discountInfo["DiscountType"].ToString();
                   
        }

        /// <summary>
        /// Rebuilds the user list. The panel is cleared first, then one RelatedUsers control per
        /// row of GetDiscountUsers is loaded from its .ascx and given the discount and user
        /// details. Each control's ID is RelatedUserUC_ plus the user ID, so user 42 gives
        /// RelatedUserUC_42, and IDs stay distinct as long as the rows hold distinct users.
        /// </summary>
        private void UpdateRelatedUsersPanel()
        {
            RelatedUsersPanel.Controls.Clear();

            DataTable discountUsers = GarlaRix.AdminDiscounts.GetDiscountUsers(discountID);
            CyvoRio.Admin.Controls.Discounts.RelatedUsers userControl = null;
           
            int userID;
            string email;
            string fullName;

            foreach (DataRow rUser in discountUsers.Rows)
            {
                userID = int.Parse( rUser["UserID"].ToString());
                email = rUser["Email"].ToString();
                fullName = rUser["FullName"].ToString();

                userControl = (Controls.Discounts.RelatedUsers)Page.LoadControl("~/Admin/Controls/Discounts/RelatedUsers.ascx");

                userControl.DiscountID = discountID;
                userControl.RelatedUserID = userID;
                userControl.FullName = fullName;
                userControl.Email = email;

                userControl.ID = "RelatedUserUC_" + userID.ToString();
                
                RelatedUsersPanel.Controls.Add(userControl);
            }
        }
        #endregion

        #region [ Event Handlers - Second Tab ]

        protected void Updatebtn_Click(object sender, EventArgs e)
        {
            string Name = DiscountNametb.Text;
            string DiscountCode = DiscountCodetb.Text;
            string Desc = DiscountDesctb.Text;
            bool Active = DiscountActivecb.Checked;
            // The To default does not survive a failed parse, because TryParse sets its out value to
            // DateTime.MinValue on failure. An unreadable start date falls back to now.
            DateTime From = DateTime.Now;
            DateTime To = DateTime.Now.AddMonths(6);
            if (!DateTime.TryParse(FromDatetb.Text, out From)) From = DateTime.Now;
            DateTime.TryParse(ToDatetb.Text, out To);

            // An unreadable or earlier end date becomes the start plus six months. If both boxes
            // are unreadable, From is now and To becomes now plus six months.
            if (To <= From) To = From.AddMonths(6);

            // A value that does not parse leaves Value at 0, because TryParse sets its out value
            // to zero on failure.
            Decimal Value = new Decimal();
            Decimal.TryParse(DiscountedValue.Text, out Value);

            // Likewise an unreadable usage limit is saved as 0.
            int MaxUsage = 0;
            int.TryParse(DiscountMaxUsage.Text, out MaxUsage);

            // An empty code box skips the save, and nothing tells the user.
            if (DiscountCode.Length > 0 )
            {

                GarlaRix.AdminDiscounts.UpdateDiscount(discountID, Name, DiscountCode,
                    Desc,Active,From,To,Value,MaxUsage);

            }
        }
        #endregion

        #region [ Event Handlers - Third Tab ]


        protected void ToogleRelatedUsersSearch_Click(object sender, EventArgs e)
        {
            if (NewRelatedUserSearchPanel.Visible)
            {
                NewRelatedUserSearchPanel.Visible = false;
            }
            else
            {
                NewRelatedUserSearchPanel.Visible = true;
            }
        }

        protected void NewRelatedSearch_Click(object sender, EventArgs e)
        {
            RelatedSearchGV.Enabled = true;

            string fullSearchSQL = "SELECT [UserID], [FullName], [Email] FROM [Users] "
                   + "WHERE (([Email] LIKE '%' + @Email + '%') AND ([FullName] LIKE '%' + @FullName + '%')) "
                   + "ORDER BY [FullName]";

            string emailSearchSQL = "SELECT [UserID], [FullName], [Email] "
                + "FROM [Users] WHERE ([Email] LIKE '%' + @Email + '%') ORDER BY [FullName]";
            string nameSearchSQL = "SELECT [UserID], [FullName], [Email] "
                + "FROM [Users] WHERE ([FullName] LIKE '%' + @FullName + '%') ORDER BY [FullName]";

            string allSQL = "SELECT [UserID], [FullName], [Email] FROM [Users] ORDER BY [FullName]";

            if (NewRelatedNameSearch.Text.Length > 0 && NewRelatedCodeSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = fullSearchSQL;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("Email", System.TypeCode.String, NewRelatedCodeSearch.Text);
                RelatedSearchDS.SelectParameters.Add("FullName", System.TypeCode.String, NewRelatedNameSearch.Text);
            }
            else if (NewRelatedNameSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = nameSearchSQL;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("FullName", System.TypeCode.String, NewRelatedNameSearch.Text);
            }
            else if (NewRelatedCodeSearch.Text.Length > 0)
            {
                RelatedSearchDS.SelectCommand = emailSearchSQL;
                RelatedSearchDS.SelectParameters.Clear();
                RelatedSearchDS.SelectParameters.Add("Email", System.TypeCode.String, NewRelatedCodeSearch.Text);
            }
            else
            {
                RelatedSearchDS.SelectCommand = allSQL;
                RelatedSearchDS.SelectParameters.Clear();
            }

        }

        /// <summary>
        /// SelectedValue is the chosen row's data key, parsed as the user ID. The panel is rebuilt
        /// afterwards so the new link shows at once.
        /// </summary>
        protected void RelatedSearchGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            int relatedUserID = int.Parse(RelatedSearchGV.SelectedValue.ToString());

            GarlaRix.AdminDiscounts.AddDiscountUser(discountID, relatedUserID);

            UpdateRelatedUsersPanel();
        }
        #endregion
    }
}
