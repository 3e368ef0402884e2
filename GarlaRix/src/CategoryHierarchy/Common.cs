using System.Collections.Generic;
using System.Data;

namespace GarlaRix.CategoryHierarchy
{
    /// <summary>
    /// Builds the tree of sections and categories. Sections are the categories with ParentId 0.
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

            foreach (DataRow row in AdminCategories.GetCategories().Rows)
            {
                categories.Add(new Category(int.Parse(row["CategoryID"].ToString()), int.Parse(row["ParentID"].ToString()),
                    row["CategoryName"].ToString(), categories));
            }
            return categories;
        }

        /// <summary>
        /// The sections with their categories below them: every section for 0, otherwise only the
        /// section with that ID.
        /// </summary>
        public static CategoryCollection GetRootCategories(int sectionID)
        {
            CategoryCollection roots = new CategoryCollection();
            foreach (Category category in SelectChildren(0, GetCategoryData()))
            {
                if (sectionID == 0 || category.CategoryId == sectionID) roots.Add(category);
            }
            return roots;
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
