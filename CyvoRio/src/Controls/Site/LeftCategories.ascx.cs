/*
 * Renders the side category menu as table rows. The root categories are fetched when the control
 * is created and built into an in-memory TreeView with all their descendants. The node matching
 * CurentCategoryID then has itself and its ancestors expanded. The tree is walked and written out
 * as LiteralControl rows into CategoriesPlaceHolder: roots as plain text, their children always,
 * and deeper levels only under expanded nodes, so only the path to the current category opens up.
 * CurentCategoryID has to be set before Page_Load, since the tree is built there.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CyvoRio;
using ASPMAssBase;
using ASPMassFrontend.CategoryHierarchy;
using ASPMassFrontend;

namespace CyvoRio.Controls.Site
{
    public class LeftCategories : System.Web.UI.UserControl
    {
        protected PlaceHolder CategoriesPlaceHolder;

        #region Class Variables

        private int _curentCategoryID = 0;
        private TreeNode _currentNode = null;

        /// <summary>
        /// This TreeView is never added to the page; it only holds the tree between building and
        /// rendering.
        /// </summary>
        TreeView CategoriesTV;

        #endregion
        
        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            this.MakeCategoriesTree();
        }

        #endregion

        #region Properties

        public int CurentCategoryID
        {
            get { return _curentCategoryID; }
            set { _curentCategoryID = value; }
        }

        /// <summary>
        /// Because this is a field initializer, the root categories are fetched each time the
        /// control is constructed, before any property is set.
        /// </summary>
        ASPMassFrontend.CategoryHierarchy.CategoryCollection collection = ASPMassFrontend.CategoryHierarchy.Common.GetRootCategories(0);

        public string StylePath
        {
            get { return ((Front)Page.Master).StylePath; }
        }

        #endregion

        private void MakeCategoriesTree()
        {
            CategoriesTV = new TreeView();
            CategoriesTV.Nodes.Clear();
            TreeNode node;

            foreach (ASPMassFrontend.CategoryHierarchy.Category cat in collection)
            {
                node = new TreeNode(cat.Name);
                node.NavigateUrl = cat.NavigateURL;
                node.Value = cat.CategoryId.ToString();

                if (cat.HasChildren)
                {
                    SetNodes(cat, ref node);
                }
                CategoriesTV.Nodes.Add(node);
            }

            // When no category matches, nothing is expanded, and only the roots and their direct
            // children are rendered.
            if (_currentNode != null)
            {
                ExpandNodesInPaths(_currentNode);
                _currentNode.Expand();
                _currentNode.Select();
            }

            MakeHTMLTree();
        }

        private void SetNodes(ASPMassFrontend.CategoryHierarchy.Category cat, ref TreeNode addInNode)
        {
            TreeNode node;

            ASPMassFrontend.CategoryHierarchy.CategoryCollection children = cat.GetChildren() as ASPMassFrontend.CategoryHierarchy.CategoryCollection;
            foreach (ASPMassFrontend.CategoryHierarchy.Category childCat in children)
            {
                node = new TreeNode(childCat.Name);
                node.NavigateUrl = childCat.NavigateURL;

                if (childCat.HasChildren)
                {
                    SetNodes(childCat, ref node);
                }

                // If several nodes carry the ID, the one visited last becomes _currentNode.
                if (_curentCategoryID == childCat.CategoryId)
                {
                    _currentNode = node;
                }
                addInNode.ChildNodes.Add(node);
            }
        }

        public void ExpandNodesInPaths(TreeNode node)
        {
            // Walks up through Parent and expands each node, so for root R, child A and current
            // grandchild G the calls expand G, A and R in that order.
            node.Expand();
            if (node.Parent != null)
            {
                ExpandNodesInPaths(node.Parent);
            }
        }

        private void MakeHTMLTree()
        {
            LiteralControl control;
            foreach (TreeNode node in CategoriesTV.Nodes)
            {
                // Root rows show only the name, with no link, and each is followed by two
                // one-pixel spacer rows.
                control = new LiteralControl(string.Format("<tr><td height=\"21\" style=\"padding-left:10px\" class=\"caset_indi\">{0}</td></tr><tr><td height=\"1\"></td></tr><tr><td height=\"1\" class=\"ci2\"></td></tr>", node.Text));
                CategoriesPlaceHolder.Controls.Add(control);

                SetHTMLNodes(node);
            }
        }

        private void SetHTMLNodes(TreeNode node)
        {
            string output;
            // The branches differ in class, image and indent. Leaves get no image and an 8px
            // margin, while nodes with children get an image and a 3px margin. The collapse image
            // marks the selected node or an expanded one, and the expand image marks a closed one.
            // Depth fills the catLevel class, so a root's child is catLevel1 and its grandchild
            // catLevel2.
            foreach (TreeNode subNode in node.ChildNodes)
            {
                if (_currentNode == subNode)
                {
                    if (subNode.ChildNodes.Count == 0)
                    {
                        output = string.Format("<tr><td height=\"21\" class=\"catLevel{2} catLevelSelected\"><a style=\"margin-left:8px;\" href=\"{0}\">{1}</a></td></tr>", subNode.NavigateUrl, subNode.Text, subNode.Depth);
                    }
                    else
                    {
                        output = string.Format("<tr><td height=\"21\" class=\"catLevel{3} catLevelSelected\"><img src=\"{2}\" /><a style=\"margin-left:3px;\" href=\"{0}\">{1}</a></td></tr>", subNode.NavigateUrl, subNode.Text, Page.ResolveUrl("~/Images/colapse-cat.jpg"), subNode.Depth);
                    }
                }
                else
                {
                    // TreeNode.Expanded is a nullable bool, and nodes that were never expanded
                    // hold null, so the comparison with true is what treats them as closed.
                    if (subNode.Expanded==true)
                    {
                        if (subNode.ChildNodes.Count == 0)
                        {
                            output = string.Format("<tr><td height=\"21\" class=\"catLevel{2}\"><a style=\"margin-left:8px;\" href=\"{0}\">{1}</a></td></tr>", subNode.NavigateUrl, subNode.Text, subNode.Depth);
                        }
                        else
                        {
                            output = string.Format("<tr><td height=\"21\" class=\"catLevel{3}\"><img src=\"{2}\" /><a style=\"margin-left:3px;\" href=\"{0}\">{1}</a></td></tr>", subNode.NavigateUrl, subNode.Text, Page.ResolveUrl("~/Images/colapse-cat.jpg"), subNode.Depth);
                        }
                    }
                    else
                    {
                        if (subNode.ChildNodes.Count == 0)
                        {
                            output = string.Format("<tr><td height=\"21\" class=\"catLevel{2}\"><a style=\"margin-left:8px;\" href=\"{0}\">{1}</a></td></tr>", subNode.NavigateUrl, subNode.Text, subNode.Depth);
                        }
                        else
                        {
                            output = string.Format("<tr><td height=\"21\" class=\"catLevel{3}\"><img src=\"{2}\" /><a style=\"margin-left:3px;\" href=\"{0}\">{1}</a></td></tr>", subNode.NavigateUrl, subNode.Text, Page.ResolveUrl("~/Images/expand-cat.jpg"), subNode.Depth);
                        }
                    }
                }
                CategoriesPlaceHolder.Controls.Add(new LiteralControl(output));

                // Recursing only into expanded nodes keeps other branches hidden, since only the
                // current node's path was expanded.
                if (subNode.Expanded == true)
                {
                    SetHTMLNodes(subNode);
                }
            }
        }

    }
}
