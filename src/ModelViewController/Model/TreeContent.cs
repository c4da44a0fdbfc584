/*
 * Base of the report tree model: every entry carries a name, its full path in Tag, a check state
 * and an expansion flag, while subclasses supply Save for the XML report definition and visit for
 * a Visitor. SaveStart opens the element and writes the shared fields but leaves the element open.
 * Each Save override must therefore close it, and a directory does so only after writing its
 * children.
 */
using System;
using System.Xml;

namespace Report.Code.ModelViewController.Model
{
    /// <summary>
    /// An entry of the report tree: a directory or a file.
    /// </summary>
    public abstract class TreeContent
    {
        public enum CheckStatus { Unchecked, Checked, Indeterminate }

        public enum PassFailType { PASS, FAIL, NA }

        protected TreeContent(string name, string tag, CheckStatus check, bool isExpanded)
        {
            Name = name;
            Tag = tag;
            Checked = check;
            IsExpanded = isExpanded;
            // Every entry starts as NA, since the constructor takes no pass or fail result.
            PassFail = PassFailType.NA;
        }

        public string Name { get; set; }

        /// <summary>
        /// Full path of the file or folder.
        /// </summary>
        public string Tag { get; set; }

        public CheckStatus Checked { get; set; }

        public bool IsExpanded { get; set; }

        public PassFailType PassFail { get; set; }

        public static string PassFailTypeToString(PassFailType passFail)
        {
            return passFail.ToString();
        }

        public CheckStatus StringToCheckStatus(string checkStatus)
        {
            // Reads back the names SaveStart writes with Checked.ToString(); Enum.Parse throws
            // ArgumentException on any other name.
            return (CheckStatus)Enum.Parse(typeof(CheckStatus), checkStatus);
        }

        /// <summary>
        /// Writes the element that TreeController.LoadReportDefinition reads back.
        /// </summary>
        public abstract void Save(XmlTextWriter xmlTextWriter);

        public abstract void visit(Visitor visitor);

        protected void SaveStart(XmlTextWriter xmlTextWriter, string elementName)
        {
            xmlTextWriter.WriteStartElement(elementName);
            xmlTextWriter.WriteAttributeString("Name", Name);
            xmlTextWriter.WriteElementString("Tag", Tag);
            xmlTextWriter.WriteElementString("Checked", Checked.ToString());
            xmlTextWriter.WriteElementString("IsExpanded", IsExpanded.ToString());
        }
    }
}
