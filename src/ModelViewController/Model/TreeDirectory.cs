/*
 * Directory entry of the report tree: it owns an ordered list of child entries and saves them
 * recursively inside its own Directory element.
 */
using System.Collections.Generic;
using System.Xml;

namespace Report.Code.ModelViewController.Model
{
    public class TreeDirectory : TreeContent
    {
        /// <summary>
        /// Indexes of the tree view's images.
        /// </summary>
        public enum ImageList { Unchecked, Checked, Indeterminate }

        private List<TreeContent> m_list = new List<TreeContent>();

        public TreeDirectory(string name, string tag, CheckStatus check, bool isExpanded)
            : base(name, tag, check, isExpanded)
        {
        }

        /// <summary>
        /// The list itself is returned, so callers add, remove and reorder children in place, and
        /// Save writes them in that order.
        /// </summary>
        public List<TreeContent> List
        {
            get { return m_list; }
        }

        public override void Save(XmlTextWriter xmlTextWriter)
        {
            SaveStart(xmlTextWriter, "Directory");
            foreach (TreeContent treeContent in m_list)
            {
                treeContent.Save(xmlTextWriter);
            }
            xmlTextWriter.WriteEndElement();
        }

        public override void visit(Visitor visitor)
        {
            visitor.visit(this);
        }
    }
}
