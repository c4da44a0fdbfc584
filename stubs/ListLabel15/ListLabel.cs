// Stand-in for the List & Label 15 report engine, which is not to be had here: only the types and
// members that the report tool uses. It renders nothing: Print in export mode and Design write the
// bound DataSet as XML to <ExportPath, else the temp folder>/<ExportFile, else "Report">.<export
// target in lower case, or "design">.xml and print that path on standard output. Options are
// stored and not acted on; no licence check is made.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace combit.ListLabel15
{
    public enum LlOptionString { LicensingInfo }

    public enum LlOption { SupportPageBreak, PrvZoomPerc }

    public enum LlExportOption { ExportFile, ExportTarget, ExportPath, ExportQuiet, PdfTitle, ExportShowResult }

    public enum LlProject { List }

    public enum LlPrintMode { Export }

    public enum LlBoxType { StandardWait }

    public class ListLabelException : Exception
    {
        public ListLabelException(string message)
            : base(message)
        {
        }
    }

    public class LlCore
    {
        internal readonly Dictionary<object, object> Options = new Dictionary<object, object>();

        public void LlSetOptionString(LlOptionString option, string value)
        {
            Options[option] = value;
        }

        public void LlSetOption(LlOption option, int value)
        {
            Options[option] = value;
        }
    }

    public class ExportOptions : Dictionary<LlExportOption, string>
    {
    }

    public class ListLabel : Component
    {
        private readonly LlCore m_core = new LlCore();
        private readonly ExportOptions m_exportOptions = new ExportOptions();

        public LlCore Core
        {
            get { return m_core; }
        }

        public object DataSource { get; set; }

        public ExportOptions ExportOptions
        {
            get { return m_exportOptions; }
        }

        public void Design()
        {
            WriteDataSource("design");
        }

        public void Print(LlProject project, string projectFile, bool showFileSelect, LlPrintMode printMode,
            LlBoxType boxType, string boxTitle, bool showPrintOptions, string tempPath)
        {
            if (!File.Exists(projectFile))
                throw new ListLabelException("Project file \"" + projectFile + "\" not found.");
            string target;
            m_exportOptions.TryGetValue(LlExportOption.ExportTarget, out target);
            WriteDataSource((target ?? "").ToLower());
        }

        private void WriteDataSource(string kind)
        {
            DataSet dataSet = DataSource as DataSet;
            if (dataSet == null)
                throw new ListLabelException("The data source is no DataSet.");
            string path, file;
            if (!m_exportOptions.TryGetValue(LlExportOption.ExportPath, out path) || String.IsNullOrEmpty(path))
                path = Path.GetTempPath();
            if (!m_exportOptions.TryGetValue(LlExportOption.ExportFile, out file) || String.IsNullOrEmpty(file))
                file = "Report";
            string fileName = Path.Combine(path, file + "." + kind + ".xml");
            dataSet.WriteXml(fileName);
            Console.WriteLine(fileName);
        }
    }
}
