/*
 * Window for writing today's report or editing the text and tags of an existing one; a report's
 * title is its date. UpdateView runs on Loaded and fills the read-only title from DateToEdit or
 * from today's date, so IsEditMode and DateToEdit must be set before the window is shown. Saving
 * needs both a title and text. Edit mode updates the matching row with no duplicate check, while
 * new mode inserts only if no report with that title exists in the current year. A successful save
 * clears the fields and closes the window; a failure shows the exception and keeps it open.
 */
using ReportManager.RMClasses.DataBaseWrapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace ReportManager.RMForms
{

    /// <summary>
    /// Логика взаимодействия для FrmNewReport.xaml
    /// </summary>
    public partial class FrmNewReport : Window
    {
        public bool IsEditMode = false;        

        /// <summary>
        /// Looks the year up in the database on every read; with no matching row GetYearID returns
        /// 0, because Convert.ToInt32 turns a null string into 0.
        /// </summary>
        public int GetCurrentYearID
        {
            get
            {
             return  this.GetYearID(DateTime.Now.ToString("yyyy"));
            }
        }

        public string GetReportTitle
        {
            get
            {
                return this.tbReportTitle.Text;
            }
            set
            {
                this.tbReportTitle.Text = value;
            }
        }

        public string GetReportText
        {
            get
            {
                return this.tbReportText.Text;
            }
            set
            {
                this.tbReportText.Text = value;
            }
        }

        public string GetTags
        {
            get
            {
                return this.tbTags.Text.Length > 0 ? this.tbTags.Text : "";
            }
            set
            {
                this.tbTags.Text = value;
            }
        }

        #region DateToEdit
        /// <summary>
        /// The date of the report to edit
        /// </summary>
        private string dateToEdit;
        /// <summary>
        /// Holds the title of the report being edited; UpdateView copies it into the title box in
        /// edit mode.
        /// </summary>
        public string DateToEdit
        {
            get
            {
                return this.dateToEdit;
            }

            set
            {
                this.dateToEdit = value;

            }
        }
        #endregion

        public FrmNewReport()
        {
            this.InitializeComponent();
        }

        private void FrmNewReport_Loaded(object sender, RoutedEventArgs e)
        {
            this.UpdateView();
        }

        private void FrmNewReportTitle_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // An empty title or empty text returns at once and leaves the window open.
            if (this.GetReportTitle.Length > 0 && this.GetReportText.Length > 0)
            {
                if (this.IsEditMode)
                {
                    if (!this.UpdateReport(this.GetReportTitle, this.GetReportText, this.GetTags)) return;

                }
                else 
                {
                    if (!CheckDataPresents(this.GetReportTitle))
                    {
                        // A failed insert returns before ClearFields, so the typed text is kept.
                        if (!this.SaveReport(this.GetReportTitle, this.GetReportText, this.GetTags)) return;

                    }
                    else
                    {
                        CustomMessageBox.Show(Properties.Resources.Warning_ReportExists, Properties.Resources.FrmNewReport_Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                }
                    

            } else
            {
                return;
            }

            this.ClearFields();
            this.Close();
        }

        private void btnCloseNew_Click(object sender, RoutedEventArgs e)
        {
            // In new mode with text typed, this button only clears the fields; in edit mode, or
            // with no text, it closes the window.
            if (this.GetReportText.Length>0 && !this.IsEditMode)
            {
                this.ClearFields();

            } 
            else
            {
                this.Close();
            }

        }

        private bool SaveReport(string ReportTitle, string ReportText, string Tags)
        {
            try
            {
                // Matches the SaveData overload that takes four strings and an int: null id,
                // title, text, tags, year ID.
                MainQueries.SaveData(Properties.Resources.tblReports , ReportTitle, ReportText, Tags, this.GetCurrentYearID);
                return true;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
                return false;
            }

        }

        private bool CheckDataPresents(object value)
        {
         
            List<string> checkedValues = new List<string>();
            // Asks for the date column of rows whose date equals the title and whose year is the
            // current year's ID.
            var resultList = MainQueries.SelectData(Properties.Resources.tblReports_ReportDate, Properties.Resources.tblReports, Properties.Resources.tblReports_ReportDate, value.ToString(), Properties.Resources.tblReports_Year, this.GetCurrentYearID);
            foreach (DataRow rows in resultList.Rows)
            {
                for (int i = 0; i < resultList.Columns.Count; i++)
                {
                    checkedValues.Add(rows[i].ToString());
                }

            }

            // Any cell at all means the title is taken; the list is only counted.
            return checkedValues.Count > 0;
        }

        private void ClearFields()
        {
            // The title is left as it is, so the date stays shown.
            this.GetReportText = null;
            this.GetTags = null;
        }

        private int GetYearID(string year)
        {
            string id = null;
            DataTable resultTable = MainQueries.GetID(Properties.Resources.tblYears, Properties.Resources.tblYears_colYear, year);

            foreach (DataRow rows in resultTable.Rows)
            {

                // If several rows match, the last one's ID is kept.
                id = rows[0].ToString();

            }

            return Convert.ToInt32(id);

        }

        private void UpdateView()
        {

            if (this.IsEditMode)
            {
                this.GetReportTitle = this.DateToEdit;
            }
            else
            {
                // Day, a spaced dash and the full month name in the current culture; for example,
                // the 5th of a month gives "05 - " followed by that month's name.
                this.GetReportTitle = DateTime.Now.ToString("dd - MMMM");
            }

            // The title stays read-only in both modes, and btnNew is always hidden.
            tbReportTitle.IsReadOnly = true;
            btnNew.Visibility = Visibility.Collapsed;
        }

        private bool UpdateReport(string ReportTitle, string ReportText, string Tags)
        {
            try
            {
                // Sets the text and tags of the row whose date equals the title and whose year
                // equals the current year's ID. The year filter is the current year, not one taken
                // from the report. True is returned unless the query throws.
                MainQueries.UpdateData(Properties.Resources.tblReports, Properties.Resources.tblReports_ReportText, ReportText, Properties.Resources.tblReports_Keys, Tags, Properties.Resources.tblReports_ReportDate, ReportTitle, Properties.Resources.tblReports_Year, this.GetCurrentYearID);
                return true;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
                return false;
            }


        }


    }
}
