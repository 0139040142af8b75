/*
 * Resolves the report definition file for a layout name and rewrites it in place into a reduced
 * form before anything loads it. GetFileReport prefers the copy under ReportModelCustom\Layout to
 * the one under ReportModel\Layout. It passes the file's lines through ConvertReport, writes the
 * result back to the same path and returns that path for callers to open. Failures are logged and
 * come back as a null path.
 */
using Common.Helper;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace ReportManager
{
    public class CustomFunc
    {
        /// <summary>
        /// Returns count newline sequences joined together; a count of zero or below gives an empty
        /// string.
        /// </summary>
        public string GenerateVbCrLf(int count)
        {
            var concat = "";
            for (var i = 0; i < count; i++)
            {
                concat += Environment.NewLine;
            }
            return concat;
        }

        /// <summary>
        /// The custom folder wins whenever both files exist. If neither exists, ReadAllLines on the
        /// standard path throws, the error is logged with code 1000 and null is returned.
        /// </summary>
        public static string GetFileReport(string layout)
        {
            try
            {

                var File = Application.StartupPath + "\\ReportModel\\Layout\\" + $"{layout}.rdl";
                var FileCustom = Application.StartupPath + "\\ReportModelCustom\\Layout\\" + $"{layout}.rdl";
                string[] fileContent;
                if (System.IO.File.Exists(FileCustom))
                {
                    fileContent = System.IO.File.ReadAllLines(FileCustom);
                    System.IO.File.WriteAllText(FileCustom, ConvertReport(fileContent));
                    return FileCustom;
                }
                else
                {
                    fileContent = System.IO.File.ReadAllLines(File);
                    System.IO.File.WriteAllText(File, CustomFunc.ConvertReport(fileContent));
                    return File;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return null;
            }
        }
        /// <summary>
        /// Keeps lines in order, except that each line containing ReportSection is dropped and each
        /// line from the ReportParametersLayout opening tag through its closing tag is dropped. The
        /// line holding the root element is replaced by a fixed root element. Example: root,
        /// ReportSections, Body, ReportParametersLayout, GridLayoutDefinition, closing
        /// ReportParametersLayout and closing Report give the fixed root, Body and closing Report.
        /// </summary>
        public static string ConvertReport(string[] fileContent)
        {
            var paramExcluding = true;
            var report = new StringBuilder(); 
            foreach (var rowReport in fileContent)
            {
                // Spaces are stripped before matching, so a tag written with inner spaces still
                // starts the skipped block.
                if (rowReport.Replace(" ","").Contains("<ReportParametersLayout>"))
                {
                    paramExcluding = false;
                }

                if (rowReport.Contains("Report xmlns"))
                {
                    report.AppendLine("<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition\" xmlns:rd=\"http://schemas.microsoft.com/SQLServer/reporting/reportdesigner\">");
                }
                else
                {
                   if(rowReport.Contains("ReportSection"))
                    {
                        continue;
                    }
                   if(paramExcluding)
                    {
                        report.AppendLine(rowReport);
                    }
                  
                }
                // This check runs after the append, so the closing tag line is left out too.
                if (rowReport.Replace(" ","").Contains("</ReportParametersLayout>"))
                {
                    paramExcluding = true;
                }
            }
            return report.ToString();
        }
    }
}
