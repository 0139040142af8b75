/*
 * Read-only panel for report history: a year list filled from YearsList, plus report text and tags
 * boxes that UpdateView makes read-only. ReportData is a plain holder for one record's id, date,
 * text, tags and year id.
 */
namespace ReportManager.RMForms
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;

    /// <summary>
    /// Логика взаимодействия для clHistory.xaml
    /// </summary>

    public partial class clHistory
    {

        /// <summary>
        /// Must be assigned before LoadYears is called, since LoadYears iterates over it.
        /// </summary>
        public List<string> YearsList;

        public int SelectedYear
        {
            // The getter parses the selected item's text as a number and gives 0 when nothing is
            // selected; the setter takes a list index, so assigning 0 selects the first item and
            // the getter then returns that item's number.
            get { return Convert.ToInt32(lstYear.SelectedItem != null ? lstYear.SelectedItem.ToString() : "0"); }
            set
            {
                lstYear.SelectedIndex = value;
            }
        }

        public string ReportText
        {
            get { return tbReportText.Text; }
            // A null value is stored as an empty string.
            set { tbReportText.Text = value ?? ""; }
        }

        public string ReportTags
        {
            // Returns an empty string when tbTags has not been created yet.
            get { return tbTags != null ? tbTags.Text : ""; }
            set { tbTags.Text = value; }
        }

        public string SearchItem
        {
            get { return tbSearch.Text; }
        }

        public class ReportData
        {
            public ReportData(int recordId, string reportDate, string reportText, string tags, int yearId)
            {
                RecordID = recordId;
                ReportDate = reportDate;
                ReportText = reportText;
                Tags = tags;
                YearID = yearId;
            }

            public int RecordID { get; set; }

            public string ReportDate { get; set; }

            public string ReportText { get; set; }

            public string Tags { get; set; }

            public int YearID { get; set; }
        }

        public clHistory()
        {
            InitializeComponent();
            UpdateView();
        }

        public void LoadYears()
        {
            // Items are appended without clearing the list, so a second call adds the years again.
            foreach (string year in YearsList)
            {
                lstYear.Items.Add(year);
            }
        }

        public void ClearFields()
        {
            ReportText = null;
            ReportTags = null;
        }

        private void UpdateView()
        {
            // Both boxes are always read-only; this panel only displays data.
            tbReportText.IsReadOnly = true;
            tbTags.IsReadOnly = true;
        }
    }
}
