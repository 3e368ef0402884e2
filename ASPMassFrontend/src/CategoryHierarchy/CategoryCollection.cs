/*
 * Holds root categories as a list that ASP.NET hierarchical data-bound controls can enumerate,
 * handing each item back as its own hierarchy node.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

namespace ASPMassFrontend.CategoryHierarchy
{
    public class CategoryCollection : List<Category>, IHierarchicalEnumerable
    {
        public CategoryCollection() { }

        #region IHierarchicalEnumerable Members

        public IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            // Items that do not implement IHierarchyData yield null rather than an exception.
            return enumeratedItem as IHierarchyData;
        }

        #endregion
    }
}
