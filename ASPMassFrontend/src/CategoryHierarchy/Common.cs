using System.Collections.Generic;
using System.Data;

namespace ASPMassFrontend.CategoryHierarchy
{
    /// <summary>
    /// Builds the category tree from the categories stored for the storefront.
    /// </summary>
    public static class Common
    {
        #region Methods

        /// <summary>
        /// Reads every category once; each one finds its children in the returned list.
        /// </summary>
        public static List<Category> GetCategoryData()
        {
            List<Category> categories = new List<Category>();
            int categoryId;

            foreach (DataRow row in Sections.GetAllCategories().Rows)
            {
                categoryId = int.Parse(row["CategoryID"].ToString());
                categories.Add(new Category(categoryId, int.Parse(row["ParentID"].ToString()), row["CategoryName"].ToString(),
                    "/Categories/Category.aspx?CategoryID=" + categoryId.ToString(), categories));
            }
            return categories;
        }

        /// <summary>
        /// Returns the categories under the given parent; 0 gives the root categories.
        /// </summary>
        public static CategoryCollection GetRootCategories(int parentId)
        {
            return SelectChildren(parentId, GetCategoryData());
        }

        /// <summary>
        /// The categories of the list whose parent is parentId, in the order of the list.
        /// </summary>
        internal static CategoryCollection SelectChildren(int parentId, List<Category> categories)
        {
            CategoryCollection children = new CategoryCollection();
            foreach (Category category in categories)
            {
                if (category.ParentId == parentId) children.Add(category);
            }
            return children;
        }

        #endregion
    }
}
