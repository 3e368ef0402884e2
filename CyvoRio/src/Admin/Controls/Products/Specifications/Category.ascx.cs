/*
 * Shows one product category and, under it, one CategorySpecifications control for each
 * specification category that GetSpecificationsCategories returns for it. The host sets
 * CategoryID, CategoryName and ProductID before Page_Load. The label and the child controls are
 * filled in only on the first request, and each child carries the product ID and its own
 * specification category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyvoRio.Admin.Controls.Products.Specifications
{
    public partial class Category : System.Web.UI.UserControl
    {
        private int categoryID;
        private string categoryName;
        private int productID;

        /// <summary>
        /// Page Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CategoryNamelbl.Text = categoryName;
                PopulateCategoriesSpecifications();
            }
        }

        /// <summary>
        /// Category ID
        /// </summary>
        public int CategoryID
        {
            get { return categoryID; }
            set { categoryID = value; }
        }

        /// <summary>
        /// Cateogry name
        /// </summary>
        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        /// <summary>
        /// Product ID
        /// </summary>
        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        /// <summary>
        /// Displays the specification categories belonging to this category 
        /// with current product specifications and open blanks where needed
        /// </summary>
        private void PopulateCategoriesSpecifications()
        {
            DataTable categorySpecificationData = GarlaRix.AdminSpecifications.GetSpecificationsCategories(categoryID);

            int SpecCatID;
            string SpecCatName;

            CategorySpecifications CategorySpecificationsc;

            foreach (DataRow dataRow in categorySpecificationData.Rows)
            {
                // The cast unboxes the column directly, so SpecCatID must be stored as a 32-bit
                // integer.
                SpecCatID = (int)dataRow["SpecCatID"];
                SpecCatName = dataRow["SpecCatName"].ToString();

                // The relative path is resolved against this control's own folder.
                CategorySpecificationsc = (CategorySpecifications)LoadControl("CategorySpecifications.ascx");
                CategorySpecificationsc.SpecCatID = SpecCatID;
                CategorySpecificationsc.ProductID = productID;
                CategorySpecificationsc.SpecCatName = SpecCatName;
                // The ID is built from the specification category, so 7 gives "ProdCatSpecCat_7".
                // Each child in the panel gets a distinct ID as long as the returned category IDs
                // are distinct.
                CategorySpecificationsc.ID = "ProdCatSpecCat_" + SpecCatID.ToString();

                CategoriesSpecificationsPanel.Controls.Add(CategorySpecificationsc);
            }
        }
    }
}
