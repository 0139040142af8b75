/*
 * Tests CustomFunc.ConvertReport on the lines of Layouts.Rdl, CustomFunc.GetFileReport's choice of
 * layout file, ReportFactory writing rendered files, and ReportForm loading layout, parameters and
 * data sources into its viewer. Layout files get fresh Guid names and are removed when Layouts is
 * disposed. The tests check names, paths and what the viewer was handed rather than document
 * content.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Reporting.WinForms;
using ReportManager.Enum;
using StandardHelper.Enum;
using Xunit;

namespace ReportManager.Tests
{
    /// <summary>
    /// CustomFunc, ReportFactory and ReportForm, on the ReportViewer stand-in.
    /// </summary>
    public class ReportLayoutTests
    {
        /// <summary>
        /// The root ConvertReport is expected to write in place of the 2016 one: the 2008 report
        /// namespace plus the designer prefix rd.
        /// </summary>
        private const string Root = "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition\" xmlns:rd=\"http://schemas.microsoft.com/SQLServer/reporting/reportdesigner\">";

        [Fact]
        public void ConvertReportReplacesTheRootAndDropsSectionsAndParameterLayout()
        {
            string converted = CustomFunc.ConvertReport(Layouts.Rdl);

            string[] lines = converted.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // Expected: the declaration kept, the root replaced, both section wrappers dropped but
            // Body kept at its indent, the whole parameter-layout block dropped; each line ends
            // with a newline, so splitting leaves a last empty entry.
            Assert.Equal(new[] { Layouts.Rdl[0], Root, "      <Body />", "  <DataSets />", "</Report>", "" }, lines);
            // Converting the converted lines again gives the same text, so the conversion is
            // idempotent.
            Assert.Equal(converted, CustomFunc.ConvertReport(lines.Take(lines.Length - 1).ToArray()));
        }

        [Fact]
        public void GetFileReportPrefersTheCustomLayoutAndConvertsIt()
        {
            using (Layouts layouts = new Layouts())
            {
                string name = "L" + Guid.NewGuid().ToString("N");
                string standard = layouts.Write("ReportModel", name);
                string custom = layouts.Write("ReportModelCustom", name);

                Assert.Equal(Path.GetFullPath(custom), Path.GetFullPath(CustomFunc.GetFileReport(name)));
                // GetFileReport also rewrites the custom file on disk with the converted text,
                // while the standard file keeps its original lines.
                Assert.Equal(CustomFunc.ConvertReport(Layouts.Rdl), File.ReadAllText(custom));
                Assert.Equal(Layouts.Rdl, File.ReadAllLines(standard));

                StringWriter log = new StringWriter();
                TraceListener listener = new TextWriterTraceListener(log);
                Trace.Listeners.Add(listener);
                try
                {
                    // A missing layout gives null and logs an error whose trace text the test
                    // expects to contain 1000.
                    Assert.Null(CustomFunc.GetFileReport(name + "Missing"));
                }
                finally
                {
                    Trace.Listeners.Remove(listener);
                }
                Assert.Contains("1000", log.ToString());
            }
        }

        [Fact]
        public void GenerateReportWritesTheRenderedFileIntoItsFolder()
        {
            // The folder is not created first, so the file checks below also show GenerateReport
            // creates it.
            string folder = Path.Combine(Path.GetTempPath(), "rm-" + Guid.NewGuid().ToString("N"));
            using (Layouts layouts = new Layouts())
            {
                string name = "L" + Guid.NewGuid().ToString("N");
                layouts.Write("ReportModel", name);
                List<ReportParameter> param = new List<ReportParameter> { new ReportParameter("Header", "Title") };

                string pdf = new ReportFactory(folder).GenerateReport(name, param, new ReportDataSource[0]);
                string xlsx = new ReportFactory(folder, ReportFormat.Excel).GenerateReport(ReportsLayout.UsersReport, param, new ReportDataSource[0]);

                // Names are the layout name, a tilde, digits and the format's extension: pdf by
                // default, xlsx for Excel.
                Assert.Matches("^" + name + @"~\d+\.pdf$", Path.GetFileName(pdf));
                Assert.Matches(@"^UsersReport~\d+\.xlsx$", Path.GetFileName(xlsx));
                Assert.Equal(Path.GetFullPath(folder), Path.GetDirectoryName(Path.GetFullPath(pdf)));
                Assert.True(File.Exists(pdf) && File.Exists(xlsx));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReportFormLoadsLayoutParametersAndDataSourcesIntoItsViewer()
        {
            using (Layouts layouts = new Layouts())
            {
                layouts.Write("ReportModelCustom", ReportsLayout.UsersReport.ToString());
                List<ReportParameter> param = new List<ReportParameter> { new ReportParameter("Header", "Users") };
                string[] source = { "a", "b" };
                ReportDataSource[] sources = { new ReportDataSource("DsUsers", source), new ReportDataSource("DsVats", source) };
                // Three constructor forms: layout enum with one dataset and its source, layout
                // enum with ready data sources, and layout name as a string with one dataset.
                ReportForm[] forms =
                {
                    new ReportForm(ReportsLayout.UsersReport, Datasets.DsUsers, param, source),
                    new ReportForm(ReportsLayout.UsersReport, param, sources),
                    new ReportForm(ReportsLayout.UsersReport.ToString(), Datasets.DsUsers, param, source)
                };

                string[][] names = { new[] { "DsUsers" }, new[] { "DsUsers", "DsVats" }, new[] { "DsUsers" } };
                for (int i = 0; i < forms.Length; i++)
                {
                    ReportForm form = forms[i];
                    // The viewer is a private field, read by reflection.
                    ReportViewer viewer = (ReportViewer)typeof(ReportForm).GetField("ReportView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Assert.Equal(ProcessingMode.Local, viewer.ProcessingMode);
                    Assert.StartsWith(Layouts.Rdl[0] + Environment.NewLine + Root, viewer.LocalReport.ReportDefinition);
                    Assert.Equal(param, viewer.LocalReport.Parameters);
                    Assert.Equal(names[i], viewer.LocalReport.DataSources.Select(d => d.Name));
                    // Same, not Equal: the viewer must hold the very list passed in, not a copy.
                    Assert.Same(source, viewer.LocalReport.DataSources[0].Value);
                    form.Dispose();
                }
            }
        }
    }
}
