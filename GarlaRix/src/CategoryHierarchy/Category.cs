using System.Collections.Generic;
using System.Web.UI;

namespace GarlaRix.CategoryHierarchy
{
    /// <summary>
    /// One section or category of the tree. Its children are the categories of the same list whose
    /// ParentId is its CategoryId; the path of a node is the category ID.
    /// </summary>
    public class Category : IHierarchyData
    {
        #region Class Variables

        private int _categoryId;
        private int _parentId;
        private string _name;
        private List<Category> _categories;

        #endregion

        /// <summary>
        /// Creates a category that belongs to the given list of all categories.
        /// </summary>
        public Category(int categoryId, int parentId, string name, List<Category> categories)
        {
            _categoryId = categoryId;
            _parentId = parentId;
            _name = name;
            _categories = categories;
        }

        #region Properties

        public int CategoryId
        {
            get { return _categoryId; }
        }

        /// <summary>
        /// The parent category, 0 for a section.
        /// </summary>
        public int ParentId
        {
            get { return _parentId; }
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The name, which a tree node bound without bindings shows.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }

        #endregion

        #region IHierarchyData Members

        public bool HasChildren
        {
            get { return Common.SelectChildren(_categoryId, _categories).Count > 0; }
        }

        public string Path
        {
            get { return _categoryId.ToString(); }
        }

        public object Item
        {
            get { return this; }
        }

        public string Type
        {
            get { return "Category"; }
        }

        public IHierarchicalEnumerable GetChildren()
        {
            return Common.SelectChildren(_categoryId, _categories);
        }

        public IHierarchyData GetParent()
        {
            foreach (Category category in _categories)
            {
                if (category.CategoryId == _parentId) return category;
            }
            return null;
        }

        #endregion
    }
}
