using System.Windows.Forms;
using Report.Code.ModelViewController.Model;

namespace Report.Code.ModelViewController.View
{
    /// <summary>
    /// Node for directory entries in the CheckedTreeView, with one child node per entry.
    /// Sets the propper values and icons depending on its CheckState.
    /// </summary>
    public class TreeNodeDirectory : TreeNode
    {
        public TreeNodeDirectory(TreeDirectory dir)
        {
            Tag = dir;
            Text = dir.Name;

            Checked = dir.Checked != TreeContent.CheckStatus.Unchecked;
            ImageIndex = (int)(dir.Checked == TreeContent.CheckStatus.Unchecked ? TreeDirectory.ImageList.Unchecked
                : dir.Checked == TreeContent.CheckStatus.Checked ? TreeDirectory.ImageList.Checked : TreeDirectory.ImageList.Indeterminate);
            SelectedImageIndex = ImageIndex;

            foreach (TreeContent treeContent in dir.List)
            {
                Visitor_TreeNode visitor = new Visitor_TreeNode();
                treeContent.visit(visitor);
                Nodes.Add(visitor.TreeNode);
            }

            if (dir.IsExpanded)
            {
                if (!IsExpanded) Expand();
            }
            else
            {
                if (IsExpanded) Collapse();
            }
        }
    }
}
