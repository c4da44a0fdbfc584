/*
 * Leaf entry of the report tree for one dataset file, with the password used to open it.
 */
using System.Xml;

namespace Report.Code.ModelViewController.Model
{
    public class TreeFile : TreeContent
    {
        public TreeFile(string name, string tag, CheckStatus check, bool isExpanded, string password)
            : base(name, tag, check, isExpanded)
        {
            PassWord = password;
        }

        public string PassWord { get; set; }

        public override void Save(XmlTextWriter xmlTextWriter)
        {
            // Only the shared fields are written, so PassWord is not stored in the definition.
            SaveStart(xmlTextWriter, "File");
            xmlTextWriter.WriteEndElement();
        }

        public override void visit(Visitor visitor)
        {
            visitor.visit(this);
        }
    }
}
