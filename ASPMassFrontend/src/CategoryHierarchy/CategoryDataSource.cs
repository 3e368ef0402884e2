/*
 * Exposes the category tree to hierarchical data-bound controls. It lazily creates one
 * CategoryDataSourceView and returns it for every view request, so binding ends in that view's
 * Select and its category query.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;

namespace ASPMassFrontend.CategoryHierarchy
{
    [AspNetHostingPermission(SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class CategoryDataSource : System.Web.UI.HierarchicalDataSourceControl, IHierarchicalDataSource
    {
        CategoryDataSourceView view = null;
        public CategoryDataSource() { }
        
        protected override HierarchicalDataSourceView GetHierarchicalView(string viewPath)
        {
            // The view is built once per control instance; later calls reuse it and ignore any
            // different viewPath they pass.
            if (null == view)
            {
                view = new CategoryDataSourceView(viewPath);
            }
            return view;
        }
        protected override System.Web.UI.ControlCollection CreateControlCollection()
        {
            return new ControlCollection(this);
        }
    }
}
