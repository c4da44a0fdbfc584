/*
 * Builds a tree view node for one TreeFile. Tag keeps the model object and Text shows its name.
 * The check flag and icon follow the file's CheckStatus, using the image indices defined by
 * TreeDirectory.ImageList. The node's expanded state is then matched to the model's IsExpanded
 * flag.
 */
using System.Windows.Forms;
using Report.Code.ModelViewController.Model;

namespace Report.Code.ModelViewController.View
{
    /// <summary>
    /// Node for filename entries in the CheckedTreeView.
    /// Sets the propper values and icons depending on its CheckState.
    /// </summary>
    public class TreeNodeFile : TreeNode
    {
        public TreeNodeFile(TreeFile file)
        {
            Tag = file;
            Text = file.Name;

            if (file.Checked == TreeContent.CheckStatus.Unchecked)
            {
                Checked = false;
                ImageIndex = (int)Report.Code.ModelViewController.Model.TreeDirectory.ImageList.Unchecked;
                SelectedImageIndex = (int)Report.Code.ModelViewController.Model.TreeDirectory.ImageList.Unchecked;
            }
            else if (file.Checked == TreeContent.CheckStatus.Checked)
            {
                Checked = true;
                ImageIndex =(int) Report.Code.ModelViewController.Model.TreeDirectory.ImageList.Checked;
                SelectedImageIndex = (int)Report.Code.ModelViewController.Model.TreeDirectory.ImageList.Checked;

            }
            else
            {
                // A TreeNode checkbox has no indeterminate state, so Indeterminate counts as
                // checked and is shown only by its icon.
                Checked = true;
                ImageIndex = (int)Report.Code.ModelViewController.Model.TreeDirectory.ImageList.Indeterminate;
                SelectedImageIndex = (int)Report.Code.ModelViewController.Model.TreeDirectory.ImageList.Indeterminate;
            }

            if (file.IsExpanded)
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
