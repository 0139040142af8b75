/*
 * Builds rows for the check-differences report, where each row sets a quantity read against the
 * quantity on a document line. One constructor handles a matched document line. The other handles
 * a read code that matched no line and sets NotFound. ShowReport turns the header and the optional
 * search values into report parameters, then opens a ReportForm that binds the rows to the
 * DsCheckDifferences dataset and the CheckDifferencesReport layout.
 */
using Common.MessageDictionary;
using Common.Model;
using NerpLabels._Labels;
using ReportManager.Enum;
using ReportManager.Forms;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ReportManager.ReportModel.ReportModel
{
    public class CheckDifferencesReportModel
    {
        public String Type { get; set; }
        public String ItemCode { get; set; }
        public String Reference { get; set; }
        public String Description { get; set; }
        public double QuantityRead { get; set; }
        public double QuantityDocument { get; set; }
        /// <summary>
        /// Worked out as document minus read, so a positive value means fewer were read than the
        /// document lists.
        /// </summary>
        public double Difference { get; set; }
        public bool NotFound { get; set; }

        /// <summary>
        /// Type is the display name that the message dictionary gives for the line's DocLineType
        /// under the "DocumentLineType" key. Example: document 10 and read 7 give a Difference of
        /// 3.
        /// </summary>
        public CheckDifferencesReportModel(MessageDictonaryManager mdm, DocumentLinesModel line, double read, double document)
        {
            this.Type = mdm.GetNameFromEnumValue("DocumentLineType", line.DocLineType.ToString());
            this.ItemCode = line.ItemCode;
            this.Reference = line.ItemReference;
            this.Description = line.Description;
            this.QuantityRead = read;
            this.QuantityDocument = document;
            this.Difference = document - read;
        }

        /// <summary>
        /// Used for a read code that matched no line: the barcode goes into ItemCode, the document
        /// quantity is 0 and Reference stays null. Example: read 4 gives a Difference of -4.
        /// </summary>
        public CheckDifferencesReportModel(String barcode, String description, double read)
        {
            this.Type = Labels.CheckReadNotFound;
            this.ItemCode = barcode;
            this.Description = description;
            this.QuantityRead = read;
            this.QuantityDocument = 0;
            this.Difference = -read;
            this.NotFound = true;
        }

        public static void ShowReport(String header, String supplier, String documentCode, DateTime? date, String reading, List<CheckDifferencesReportModel> rows)
        {
            // A filter part is added only when its value is present, so null, empty or
            // whitespace-only arguments leave no trace in the filter text.
            List<String> filter = new List<String> { };
            if (!String.IsNullOrWhiteSpace(supplier))
            {
                filter.Add(Labels.Supplier + ": " + supplier);
            }
            if (!String.IsNullOrWhiteSpace(documentCode))
            {
                filter.Add(Labels.DocumentCode + ": " + documentCode);
            }
            if (date != null)
            {
                // The "d" format writes the date in the current culture's short date pattern.
                filter.Add(Labels.Date + ": " + date.Value.ToString("d"));
            }
            if (!String.IsNullOrWhiteSpace(reading))
            {
                filter.Add(Labels.ImportedReading + ": " + reading);
            }

            // The parts are joined with " - ". When no part was added, the Filter parameter is an
            // empty string.
            List<ReportParameter> parameters = new List<ReportParameter> {
                new ReportParameter("Header", header),
                new ReportParameter("Filter", String.Join(" - ", filter))
            };

            ReportForm frm = new ReportForm(Enum.ReportsLayout.CheckDifferencesReport, Datasets.DsCheckDifferences, parameters, rows);
            // Show opens the form without blocking, so ShowReport returns as soon as the window
            // appears.
            frm.Show();
        }
    }
}
