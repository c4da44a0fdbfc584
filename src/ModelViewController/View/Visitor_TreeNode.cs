/*
 * Builds the WinForms tree node that matches a visited file or directory and stores it in
 * TreeNode, where the caller reads it after the visit.
 */
using Report.Code.ModelViewController.Model;
using System.Windows.Forms;

namespace Report.Code.ModelViewController.View
{
    public class Visitor_TreeNode : Visitor
    {
        public TreeNode TreeNode;

        public override void visit(TreeFile file)
        {
            this.TreeNode = new TreeNodeFile(file);
        }

        public override void visit(TreeDirectory dir)
        {
            this.TreeNode = new TreeNodeDirectory(dir);
        }
    }
}
