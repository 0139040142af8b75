/*
 * Shows a report in a WinForms viewer that processes it locally. Each constructor builds the
 * controls and gets the converted definition path from CustomFunc.GetFileReport. It then loads
 * that definition, sets the parameters and replaces the data sources. The Load handler then
 * refreshes the viewer, so the report renders when the form opens. When no path comes back, the
 * viewer is left with no definition loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace ReportManager
{
    public partial class ReportForm : Form
    {
        /// <summary>
        /// Constructor for ReportForm
        /// </summary>
        /// <param name="layout">layout name</param>
        /// <param name="ds">dataset name</param>
        /// <param name="param">report parameters</param>
        /// <param name="source">  collection based</param>
        public ReportForm(Enum.ReportsLayout layout, Enum.Datasets ds, List<ReportParameter> param, IEnumerable source)
        {
            // Must run first, as it creates ReportView, which every following line uses.
            InitializeComponent();
            // Local mode makes the viewer render from its LocalReport rather than from a report
            // server.
            ReportView.ProcessingMode = ProcessingMode.Local;

            var File = CustomFunc.GetFileReport(layout.ToString());

            if (File != null)
            {
                using (System.IO.StreamReader streamReader =
                 new System.IO.StreamReader(File))
                {
                    ReportView.LocalReport.LoadReportDefinition(streamReader);
                }
                ReportView.LocalReport.SetParameters(param);

                // The Datasets member name becomes the data source name, which has to match a
                // dataset name in the definition for the data to bind.
                var dataSource = new ReportDataSource(ds.ToString(), source);
                ReportView.LocalReport.DataSources.Clear();
                ReportView.LocalReport.DataSources.Add(dataSource);
            }

        }

        /// <summary>
        /// Constructor for sub report datasource
        /// </summary>
        /// <param name="layout">layout name</param>
        /// <param name="param">report parameters</param>
        /// <param name="reportDataSources">report datasources</param>
        public ReportForm(Enum.ReportsLayout layout, List<ReportParameter> param, ReportDataSource[] reportDataSources)
        {
            InitializeComponent();
            ReportView.ProcessingMode = ProcessingMode.Local;
            var File = CustomFunc.GetFileReport(layout.ToString());
            if (File != null)
            {
                using (System.IO.StreamReader streamReader =
                 new System.IO.StreamReader(File))
                {
                    ReportView.LocalReport.LoadReportDefinition(streamReader);
                }
                ReportView.LocalReport.SetParameters(param);

                ReportView.LocalReport.DataSources.Clear();
                // Entries are added as given, so each must already carry the dataset name it
                // feeds, including those used by subreports.
                foreach (var item in reportDataSources)
                {
                    ReportView.LocalReport.DataSources.Add(item);
                }
            }

        }
        /// <summary>
        /// Constructor for ReportForm
        /// </summary>
        /// <param name="layout">layout name</param>
        /// <param name="ds">dataset name</param>
        /// <param name="param">report parameters</param>
        /// <param name="source">  collection based</param>
        public ReportForm(String layout, Enum.Datasets ds, List<ReportParameter> param, IEnumerable source)
        {
            InitializeComponent();
            ReportView.ProcessingMode = ProcessingMode.Local;
            // The layout string is used directly as the file base name.
            var File = CustomFunc.GetFileReport(layout.ToString());

            if (File != null)
            {
                using (System.IO.StreamReader streamReader =
                 new System.IO.StreamReader(File))
                {
                    ReportView.LocalReport.LoadReportDefinition(streamReader);
                }
                ReportView.LocalReport.SetParameters(param);

                var dataSource = new ReportDataSource(ds.ToString(), source);
                ReportView.LocalReport.DataSources.Clear();
                ReportView.LocalReport.DataSources.Add(dataSource);
            }

        }

        /// <summary>
        /// Rendering starts here, once every constructor step has run.
        /// </summary>
        private void ReportForm_Load(object sender, System.EventArgs e)
        {
            this.ReportView.RefreshReport();
        }
    }
}
