using System.Web.UI;

namespace ASPMassFrontend.CategoryHierarchy
{
    public class CategoryDataSourceView : HierarchicalDataSourceView
    {
        string _viewPath;

        public CategoryDataSourceView(string viewPath)
        {
            _viewPath = viewPath;
        }

        /// <summary>
        /// Calls class method which performs database query and returns 
        /// an object which allows hierarchical enumeration of data.
        /// </summary>
        public override IHierarchicalEnumerable Select()
        {
            // A new collection is built on every Select, so each binding reads the category data
            // afresh.
            CategoryCollection categories = new CategoryCollection();

            foreach (Category category in Common.GetCategoryData())
            {
                // Only categories whose ParentId is 0 become top-level nodes. Categories at deeper
                // levels are not added here.
                if (category.ParentId == 0) categories.Add(category);
            }

            return categories;
            
           

        }
    }
}
