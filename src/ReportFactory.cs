/*
 * Renders a report definition to a file in a temp folder. The constructor fixes the output folder
 * and the render format. GenerateReport creates the folder, gets the converted definition path
 * from CustomFunc.GetFileReport and loads that definition into the shared LocalReport with the
 * given parameters and data sources. generateReportFile then renders it and writes the bytes to a
 * file named from the layout and the clock. Each step catches its own errors, logs them with code
 * 1000 and returns null instead of a path, so callers must check for null.
 */
using StandardHelper.Enum;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Common.Helper;

namespace ReportManager
{
    public class ReportFactory
    {
        /// <summary>
        /// Lives as long as the factory, so each GenerateReport call replaces the definition,
        /// parameters and data sources on this same instance.
        /// </summary>
        private LocalReport _localReport;
        private string _tempDir;
        private ReportFormat _reportFormat;

        /// <summary>
        /// A null or empty tempDir falls back to Temp\Report\ under the application folder.
        /// </summary>
        public ReportFactory(string tempDir = "", ReportFormat reportFormat = ReportFormat.PDF)
        {
            _localReport = new LocalReport();
            _tempDir = tempDir;
            _reportFormat = reportFormat;
            if (string.IsNullOrEmpty(tempDir))
                _tempDir = Application.StartupPath + "\\Temp\\Report\\";
        }

        /// <summary>
        /// Generate Report and return path of file
        /// </summary>
        /// <param name="layout">template of report</param>
        /// <param name="param">report parameters</param>
        /// <param name="datasources">datasets</param>
        /// <returns></returns>
        public string GenerateReport(Enum.ReportsLayout layout, List<ReportParameter> param, IEnumerable<ReportDataSource> datasources)
        {
            try
            {
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(_tempDir);

                var File = CustomFunc.GetFileReport(layout.ToString());

                // When no definition path comes back, the render below still runs; a failure there
                // is logged and gives null.
                if (File != null)
                {
                    using (StreamReader streamReader =
                     new StreamReader(File))
                    {
                        _localReport.LoadReportDefinition(streamReader);
                    }
                    _localReport.SetParameters(param);
                    // Clearing first keeps data sources from an earlier call off this report.
                    _localReport.DataSources.Clear();
                    foreach (var item in datasources)
                    {
                        _localReport.DataSources.Add(item);
                    }
                }

                return generateReportFile(layout.ToString());

            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return null;
            }
        }

        /// <summary>
        /// Same steps as the enum overload, with the layout string used directly as the file base
        /// name.
        /// </summary>
        public string GenerateReport(String layout, List<ReportParameter> param, IEnumerable<ReportDataSource> datasources)
        {
            try
            {
                Directory.CreateDirectory(_tempDir);

                var File = CustomFunc.GetFileReport(layout.ToString());
                if (File != null)
                {
                    using (StreamReader streamReader =
                     new StreamReader(File))
                    {
                        _localReport.LoadReportDefinition(streamReader);
                    }
                    _localReport.SetParameters(param);
                    _localReport.DataSources.Clear();
                    foreach (var item in datasources)
                    {
                        _localReport.DataSources.Add(item);
                    }
                }

                return generateReportFile(layout.ToString());

            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return null;
            }
        }

        /// <summary>
        /// layout only names the output file. Render receives the ReportFormat member name as its
        /// format, so those names have to match renderer names such as PDF or Excel.
        /// </summary>
        private string generateReportFile(string layout)
        {
            try
            {
                String mimeType;
                String encoding;
                String fileNameExtension;
                String[] streams;
                Warning[] warnings;

                byte[] bytes = _localReport.Render(
                    _reportFormat.ToString(), null, out mimeType, out encoding, out fileNameExtension, out streams, out warnings);

                // Example: layout Sales, 1234 ticks and PDF give Sales~1234.pdf in the temp
                // folder; the tick count separates files from repeated runs of one layout.
                string fileName = Path.Combine(_tempDir, string.Format("{0}~{1}", layout, DateTime.Now.Ticks)) + getExtension();
                File.WriteAllBytes(fileName, bytes);

                return fileName;
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return null;
            }
        }


        /// <summary>
        /// Excel maps to .xlsx; PDF and any other value map to .pdf.
        /// </summary>
        private string getExtension()
        {
            switch (_reportFormat)
            {
                case ReportFormat.Excel: return ".xlsx";
                case ReportFormat.PDF:
                default: return ".pdf";

            }
        }

       

    }
}
