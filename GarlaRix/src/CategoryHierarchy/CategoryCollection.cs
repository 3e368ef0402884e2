/*
 * A list of Category objects that data-bound tree controls can enumerate as a hierarchical source.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace GarlaRix.CategoryHierarchy
{
    public class CategoryCollection : List<Category>, IHierarchicalEnumerable
    {
        public CategoryCollection()
            : base()
        {
        }

        /// <summary>
        /// Any item that does not implement IHierarchyData yields null.
        /// </summary>
        public IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            return enumeratedItem as IHierarchyData;
        }
    }
}
