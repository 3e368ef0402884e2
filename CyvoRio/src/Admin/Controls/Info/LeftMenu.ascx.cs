/*
 * Builds the admin side menu from one shared table. Sections maps each admin section to its group
 * and page. GetGroup finds a section's group by name, and SetSectionName lists one link for each
 * row of that group that has a page, marking the current one. RootMenu reads the same table and
 * adds a top link wherever the group changes from the row before. Rows of a group must therefore
 * stay together, and the first row of each group must have a page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Admin.Controls.Info
{
    /// <summary>
    /// Links of the admin group that holds the current section.
    /// </summary>
    public partial class LeftMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Group, section name and page of each admin section, a group's rows kept together and
        /// led by a row with a page. A row without a page only places that section in its group.
        /// </summary>
        public static readonly string[,] Sections = {
            { "Home", "Home", "~/Admin/Default.aspx" },
            { "Catalog", "Sections", "~/Admin/Catalog/Sections/Sections.aspx" },
            { "Catalog", "Categories", "" },
            { "Catalog", "Products", "~/Admin/Catalog/Products/Products.aspx" },
            { "Catalog", "Manufacturers", "~/Admin/Catalog/Manufacturers/Manufacturers.aspx" },
            { "Catalog", "Supliers", "~/Admin/Catalog/Supliers/Supliers.aspx" },
            { "Catalog", "Options", "~/Admin/Catalog/Options/Options.aspx" },
            { "Catalog", "Variants", "~/Admin/Catalog/Variants/Variants.aspx" },
            { "Catalog", "Fields", "~/Admin/Catalog/Fields/Fields.aspx" },
            { "Catalog", "Discounts", "~/Admin/Catalog/Discounts/Discounts.aspx" },
            { "Catalog", "Taxes", "~/Admin/Catalog/Taxes/Taxes.aspx" },
            { "Catalog", "Shipping", "~/Admin/Catalog/Shipping/Shippings.aspx" },
            { "Catalog", "Destinations", "~/Admin/Catalog/Destinations/Destinations.aspx" },
            { "Catalog", "Payment", "~/Admin/Catalog/Payment/Payments.aspx" },
            { "Orders", "Orders", "~/Admin/Orders/Orders.aspx" },
            { "Orders", "New Orders", "~/Admin/Orders/NewOrders.aspx" },
            { "Orders", "Create Order", "~/Admin/Orders/CreateOrderStep1.aspx" },
            { "Orders", "Orders Statuses", "~/Admin/Orders/OrdersStatuses.aspx" },
            { "Orders", "Incomplete Orders", "~/Admin/Orders/IncompleteOrders.aspx" },
            { "Users", "Users", "~/Admin/Users/Users.aspx" },
            { "Users", "User Fields", "~/Admin/Users/Fields.aspx" },
            { "Newsletter", "Newsletter", "~/Admin/Newsletter/Newsletters.aspx" },
            { "Newsletter", "Add Message", "~/Admin/Newsletter/AddMessage.aspx" },
            { "Newsletter", "Subscribers", "~/Admin/Newsletter/Subscribers.aspx" },
            { "Newsletter", "Subscribers Groups", "~/Admin/Newsletter/Groups.aspx" },
            { "Newsletter", "Newsletter Log", "~/Admin/Newsletter/Log.aspx" },
            { "Content", "Content", "~/Admin/Catalog/Content/CMS.aspx" },
            { "Content", "Comments", "~/Admin/Catalog/Content/Comments.aspx" },
            { "Content", "Contact", "~/Admin/Catalog/Content/Contacts.aspx" },
            { "Content", "Requests", "~/Admin/Catalog/Content/Requests.aspx" },
            { "Admin", "Admins", "~/Admin/Admin/Admin.aspx" },
            { "Admin", "Settings", "~/Admin/Admin/Settings.aspx" },
            { "Admin", "Tools", "~/Admin/Admin/Tools.aspx" }
        };

        /// <summary>
        /// Returns the group of a section name, or "" for an unknown name.
        /// </summary>
        public static string GetGroup(string name)
        {
            // This scans the rows in table order and returns the first one whose name matches. The
            // comparison is ordinal and case-sensitive, so "products" finds nothing.
            for (int i = 0; i < Sections.GetLength(0); i++)
            {
                if (Sections[i, 1] == name)
                    return Sections[i, 0];
            }
            // No group equals "". For an unknown name, SetSectionName adds no links and RootMenu
            // marks no group as selected.
            return "";
        }

        /// <summary>
        /// Lists the pages of the section's group, the section itself marked "selected".
        /// </summary>
        public void SetSectionName(string name)
        {
            // Example: "Categories" gives the group "Catalog". Every Catalog row except Categories
            // becomes a link, and none is marked selected, because the Categories row has no page.
            string group = GetGroup(name);
            for (int i = 0; i < Sections.GetLength(0); i++)
            {
                // Rows with an empty page only assign their section to a group and are never
                // shown.
                if (Sections[i, 0] == group && Sections[i, 2].Length > 0)
                {
                    HyperLink link = new HyperLink();
                    link.Text = Sections[i, 1];
                    link.NavigateUrl = Sections[i, 2];
                    // Only the link whose text equals the given name gets the "selected" class.
                    if (Sections[i, 1] == name)
                        link.CssClass = "selected";
                    LinksPlaceHolder.Controls.Add(link);
                    // Every link is followed by a line break, including the last one. Links are
                    // added without clearing the placeholder, so a second call lists the group
                    // again.
                    LinksPlaceHolder.Controls.Add(new LiteralControl("<br />"));
                }
            }
        }
    }
}
