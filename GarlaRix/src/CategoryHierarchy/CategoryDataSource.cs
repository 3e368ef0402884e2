/*
 * A hierarchical data source control that serves categories through a single
 * CategoryDataSourceView.
 */
using System.Web;
using System.Web.UI;
using System.Security;
using System.Web.Security;

namespace GarlaRix.CategoryHierarchy
{
    [AspNetHostingPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class CategoryDataSource : HierarchicalDataSourceControl, IHierarchicalDataSource
    {
        private CategoryDataSourceView view = null;

        public CategoryDataSource(): base()
        {
        }

        protected override HierarchicalDataSourceView GetHierarchicalView(string viewPath)
        {
            // The view is created on the first request and reused after that, so viewPath values
            // passed on later calls are ignored.
            if (null == view)
            {
                view = new CategoryDataSourceView(viewPath);
            }
            return view;
        }

        /// <summary>
        /// Returns an ordinary ControlCollection owned by this control, so child controls can be
        /// added to it.
        /// </summary>
        protected override ControlCollection CreateControlCollection()
        {
            return new ControlCollection(this);
        }
    }
}
