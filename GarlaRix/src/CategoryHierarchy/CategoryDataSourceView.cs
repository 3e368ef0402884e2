/*
 * Supplies the top level of the category tree to a hierarchical data source.
 */
using System.Web.UI;

namespace GarlaRix.CategoryHierarchy
{
    public class CategoryDataSourceView : HierarchicalDataSourceView
    {
        private string _viewPath;
        public CategoryDataSourceView(string viewPath)
            : base()
        {
            _viewPath = viewPath;
        }

        /// <summary>
        /// Each call builds a new collection holding only categories whose ParentId is 0, in the
        /// order Common.GetCategoryData yields them.
        /// </summary>
        public override IHierarchicalEnumerable Select()
        {
            CategoryCollection collection = new CategoryCollection();

            foreach (Category cat in Common.GetCategoryData())
            {
                if (cat.ParentId == 0)
                    collection.Add(cat);
            }
            return collection;
        }
    }
}
