// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control), a renderer that no registry
// serves: it keeps what the program hands it (definition, parameters, data sources), renders an
// empty document and draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Remote,
        Local
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }

    public class Warning
    {
    }

    public class LocalReport
    {
        /// <summary>The text that LoadReportDefinition read.</summary>
        public string ReportDefinition { get; private set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        public List<ReportParameter> Parameters { get; } = new List<ReportParameter>();

        public void LoadReportDefinition(TextReader reader)
        {
            ReportDefinition = reader.ReadToEnd();
        }

        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            Parameters.Clear();
            Parameters.AddRange(values);
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Every output is empty and the document is zero bytes for any format, unlike the real
            // LocalReport.Render, which returns the report rendered in that format.
            mimeType = encoding = fileNameExtension = string.Empty;
            streams = new string[0];
            warnings = new Warning[0];
            return new byte[0];
        }
    }

    public class ReportViewer : Control
    {
        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>
        /// Empty in this stub; the real control processes and displays the report here.
        /// </summary>
        public void RefreshReport()
        {
        }
    }
}
