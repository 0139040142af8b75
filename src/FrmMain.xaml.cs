/*
 * Main WPF window that opens the SQLite database in its constructor and publishes it through the
 * static MainQueries.Connection, which every query here relies on. On load it makes sure a row
 * exists for the current year, then lists that year's report dates and selects the newest one,
 * whose text and tags are read into the text boxes. Search replaces the list with rows matching
 * date, text or tags, and clearing the search restores the full list. New, edit, settings and info
 * open modal dialogs and reload the list once they close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Input;

using ReportManager.RMClasses;
using ReportManager.RMClasses.DataBaseWrapper;
using ReportManager.RMForms;
using ReportManager.Properties;
using System.Windows.Controls;

namespace ReportManager
{
    /// <summary>
    /// Interaction logic for FrmMain.xaml
    /// </summary>
    public partial class FrmMain : Window
    {
        #region Fields

        public string RmVersion
        {
            get { return manager.GetAppVersion(); }
        }

        public string SelectedDate { get; set; }

        public string ReportText
        {
            get { return tbReportText.Text; }
            set { tbReportText.Text = value; }
        }

        public string ReportTags
        {
            // Returns an empty string while tbTags has not been created yet; the setter has no
            // such guard.
            get { return tbTags == null ? "" : tbTags.Text; }
            set { tbTags.Text = value; }
        }

        public string SearchItem
        {
            get { return tbSearch.Text; }
        }

        /// <summary>
        /// Runs a query on every read, so it needs the connection from ManagedConnection, and it
        /// yields 0 when the current year has no row.
        /// </summary>
        public int YearID
        {
            get { return GetYearID(DateTime.Now.ToString("yyyy")); }
        }

        private List<string> _reports = new List<string>();
        private RmManager manager = new RmManager();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The connection must be opened here, before Window_Loaded, because CheckCurrentYear and
        /// LoadData both read YearID.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            TitleCaption.Text += " [" + RmVersion + "]";
            ManagedConnection();
        }

        #endregion Constructors

        #region Eventhandlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The year row is created first, so LoadData filters on a non-zero YearID.
            CheckCurrentYear();
            LoadData();
        }

        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
                btnMax.ToolTip = Properties.Resources.btnMaximize;
            }
            else
            {
                WindowState = WindowState.Maximized;
                btnMax.ToolTip = Properties.Resources.btnRestoreDown;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            FrmSettings frmSettings = new FrmSettings();
            frmSettings.ShowDialog();
            LoadData();
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            FrmNewReport frmNewReport = new FrmNewReport() { IsEditMode = false };
            frmNewReport.ShowDialog();
            LoadData();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Passes the current selection's date, text and tags so the dialog opens pre-filled in
            // edit mode.
            FrmNewReport frmNewReport = new FrmNewReport()
            {
                DateToEdit = SelectedDate,
                GetReportText = ReportText,
                GetTags = ReportTags,
                IsEditMode = true
            };

            frmNewReport.ShowDialog();
            LoadData();
        }

        private void lstItems_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click on empty space in the list leaves SelectedItem null, and the current fields
            // are kept in that case.
            if (lstItems.SelectedItem == null) return;
            SelectedDate = lstItems.SelectedItem.ToString();
            ReadSelectedDate(SelectedDate);
        }

        /// <summary>
        /// Every keystroke runs a new search, and emptying the box reloads the full year, which
        /// reselects the last report.
        /// </summary>
        private void tbSearch_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (SearchItem.Length > 0)
            {
                SearchRecord(SearchItem);
            }
            else if (SearchItem.Length <= 0)
            {
                LoadData();
            }
            // When a search matches nothing, the text of the earlier selection is cleared so it is
            // not shown beside an empty list.
            if (SearchItem.Length > 0 && lstItems.Items.Count <= 0) ClearFields();
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            manager.ExportTxtFile(SelectedDate, ReportText, ReportTags);
        }

        private void btnInfo_Click(object sender, RoutedEventArgs e)
        {
            FrmSettings frmSettings = new FrmSettings() { tabAbout = { IsSelected = true } };
            frmSettings.ShowDialog();
            LoadData();
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            FrmSendReport frmSend = new FrmSendReport()
            { ReportTitle = SelectedDate, ReportText = ReportText };

            frmSend.ShowDialog();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            string tags = ReportTags.Length > 0 ? ReportTags : "";

            // Printing needs both a selected date and non-empty text; otherwise a warning is shown
            // and nothing is sent to the manager.
            if (!string.IsNullOrEmpty(SelectedDate) && ReportText.Length > 0)
                manager.Print(SelectedDate, ReportText, tags);
            else
                CustomMessageBox.Show(Properties.Resources.Warning_SelectReportToPrint, Properties.Resources.btnPrint,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        #endregion Eventhandlers

        #region Methods

        /// <summary>
        /// Opens the database named in the resources and stores it in the static
        /// MainQueries.Connection used by all later queries.
        /// </summary>
        private void ManagedConnection()
        {
            string dbName = Properties.Resources.DBName;
            SQLite sqlite = new SQLite();
            sqlite.OpenDatabase(dbName);
            MainQueries.Connection = sqlite;
        }

        private void CheckCurrentYear()
        {
            if (YearID == 0)
            {
                // Stores the four-digit year string from "yyyy" as an integer in the years table,
                // so the next YearID read finds it.
                MainQueries.SaveData(Properties.Resources.tblYears, Convert.ToInt32(DateTime.Now.ToString("yyyy")));
                CustomMessageBox.Show(Properties.Resources.Warning_NewPeriodReportCreated, DateTime.Now.ToString("yyyy"),
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private int GetYearID(string year)
        {
            string getYearID = null;
            DataTable data = MainQueries.GetID(Properties.Resources.tblYears, Properties.Resources.tblYears_colYear, year);
            // If several rows match, the last one wins. With no rows getYearID stays null, and
            // Convert.ToInt32(null) returns 0, which CheckCurrentYear treats as a missing year.
            foreach (DataRow row in data.Rows)
            {
                getYearID = row[0].ToString();
            }
            return Convert.ToInt32(getYearID);
        }

        private void LoadData()
        {
            _reports.Clear();
            lstItems.Items.Clear();

            DataTable data = MainQueries.LoadData(Properties.Resources.tblReports_ReportDate,
                Properties.Resources.tblReports, Properties.Resources.tblReports_Year, YearID);

            // Flattens every cell into _reports. With the single date column selected, three rows
            // give three dates in query order.
            for (int i = 0; i < data.Rows.Count; i++)
            {
                for (int j = 0; j < data.Columns.Count; j++)
                {
                    _reports.Add(data.Rows[i][j].ToString());
                }
            }

            if (_reports.Count > 0)
            {
                foreach (string report in _reports)
                {
                    lstItems.Items.Add(report);
                }
            }
            // Selection runs before counting. It may open the new-report prompt, which reloads and
            // recounts on its own.
            SelectLastRecord();
            CountRecords();
        }

        private void CountRecords()
        {
            lblRecords.Content = _reports.Count;
        }

        private void SelectLastRecord()
        {
            if (lstItems.Items.Count > 0)
            {
                // Selects the last item and then calls the click handler directly with null
                // arguments (it ignores them), so that item's text and tags are loaded as if
                // clicked.
                lstItems.SelectedIndex = lstItems.Items.Count - 1;
                lstItems_MouseLeftButtonUp(null, null);
                lstItems.ScrollIntoView(lstItems.Items[lstItems.Items.Count - 1]);
            }
            else
            {
                // With no reports the user is offered a new one. btnNew_Click calls LoadData
                // again, so if the dialog saves nothing the list is still empty and the prompt
                // appears again.
                if (CustomMessageBox.Show(Properties.Resources.Warning_NoReportAvailable, Properties.Resources.AppName,
                    MessageBoxButton.YesNoCancel, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    btnNew_Click(null, null);
                }
            }
        }

        private void ReadSelectedDate(string selectedDate)
        {
            // Cleared first, so the fields stay empty when a query returns no rows for the date.
            ClearFields();

            // Text and tags come from two separate queries on the same date and year; in each, the
            // last matching row wins.
            DataTable data = MainQueries.SelectData(Properties.Resources.tblReports_ReportText,
                Properties.Resources.tblReports, Properties.Resources.tblReports_ReportDate, selectedDate,
                    Properties.Resources.tblReports_Year, YearID);

            foreach (DataRow row in data.Rows)
            {
                ReportText = row[0].ToString();
            }
            DataTable tagsData = MainQueries.SelectData(Properties.Resources.tblReports_Keys,
                Properties.Resources.tblReports, Properties.Resources.tblReports_ReportDate, selectedDate,
                    Properties.Resources.tblReports_Year, YearID);

            foreach (DataRow row in tagsData.Rows)
            {
                if (row != null) ReportTags = row[0].ToString();
            }
        }

        private void ClearFields()
        {
            ReportText = null;
            ReportTags = null;
        }

        /// <summary>
        /// The same search term is passed for the date, text and tags columns, limited to the
        /// current YearID. Results go straight into the list without selecting one.
        /// </summary>
        private void SearchRecord(string searchItem)
        {
            // _reports is cleared but not refilled here, so it holds nothing until LoadData runs
            // again.
            _reports.Clear();
            lstItems.Items.Clear();

            DataTable data = MainQueries.SearchData(Properties.Resources.tblReports_ReportDate, Properties.Resources.tblReports,
                Properties.Resources.tblReports_ReportDate, searchItem, Properties.Resources.tblReports_ReportText, searchItem,
                    Properties.Resources.tblReports_Keys, searchItem, Properties.Resources.tblReports_Year, YearID);

            for (int i = 0; i < data.Rows.Count; i++)
            {
                for (int j = 0; j < data.Columns.Count; j++)
                {
                    lstItems.Items.Add(data.Rows[i][j].ToString());
                }
            }
        }

        #endregion Methods
    }
}
