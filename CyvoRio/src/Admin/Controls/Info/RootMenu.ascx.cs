using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyvoRio.Admin.Controls.Info
{
    /// <summary>
    /// Top admin menu: one link per group of LeftMenu.Sections, to the group's first page.
    /// </summary>
    public partial class RootMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Builds the links; the group of the given section is marked "selected".
        /// </summary>
        public void SetSectionName(string name)
        {
            string group = LeftMenu.GetGroup(name);
            string lastGroup = "";
            for (int i = 0; i < LeftMenu.Sections.GetLength(0); i++)
            {
                if (LeftMenu.Sections[i, 0] != lastGroup)
                {
                    lastGroup = LeftMenu.Sections[i, 0];
                    if (LinksPlaceHolder.Controls.Count > 0)
                        LinksPlaceHolder.Controls.Add(new LiteralControl(" | "));
                    HyperLink link = new HyperLink();
                    link.Text = lastGroup;
                    link.NavigateUrl = LeftMenu.Sections[i, 2];
                    if (lastGroup == group)
                        link.CssClass = "selected";
                    LinksPlaceHolder.Controls.Add(link);
                }
            }
        }
    }
}
