/*
 * Shows one report found by a search, with its title, text and tags bound straight to text boxes,
 * and lets the user send, export or print it. The user then either asks for the next result or
 * stops. Every stop path (Close button, Escape, close-search button) sets IsStopSearch to true and
 * closes the window. The next-search path sets it to false and only hides the window, so the same
 * window object can be filled and shown again.
 */
namespace ReportManager.RMForms
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using ReportManager.RMClasses;

    /// <summary>
    /// Search and result window
    /// </summary>
    public partial class Frm_SearchResult : Window
    {
        /// <summary>
        /// RmManager keeps no state, so one instance serves both export and print.
        /// </summary>
        RmManager manager = new RmManager();//Used for export file
        #region Initialize

        /// <summary>
        /// Initialize display for search result
        /// </summary>/
        public Frm_SearchResult()
        {
            InitializeComponent();

            // Hooked on the window itself because KeyUp bubbles up from the focused child control.
            // Enter and Escape therefore work from any control that does not mark the key handled.
            this.KeyUp += new KeyEventHandler(NextSearch);
        }

        #region POP UP WINDOW SETTINGS
        //Window Controllers

        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        private void NextSearch(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Neither handler reads its sender or event arguments, so passing null is enough.
                btnNextSearch_Click(null, null);
            }
            if (e.Key == Key.Escape)
            {
                btnCloseSearch_Click(null, null);
            }
        }
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
                // The tooltip names what the button will do on its next click, not the current
                // state.
                btnMax.ToolTip = Properties.Resources.btnMaximize;
            }
            else
            {
                this.WindowState = System.Windows.WindowState.Maximized;
                btnMax.ToolTip = Properties.Resources.btnRestoreDown;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing from the title bar counts as stopping the search, the same as the
            // close-search button.
            IsStopSearch = true;
            Close();
        }
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            FrmSendReport _sendreport = new FrmSendReport();
            _sendreport.ReportTitle = ReportTitle;
            _sendreport.ReportText = ReportText;
            _sendreport.ShowDialog();
        }
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // The box contents are read at click time, so any edits the user made are exported.
            manager.ExportTxtFile(ReportTitle, ReportText, Tags);
        }
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            manager.Print(ReportTitle, ReportText, Tags);
        }
        #endregion
        #region NAVIGATION CONTROLS
        private void btnNextSearch_Click(object sender, RoutedEventArgs e)
        {
            IsStopSearch = false;
            // Hide rather than Close, because a closed WPF window cannot be shown again.
            Hide();
        }
        private void btnCloseSearch_Click(object sender, RoutedEventArgs e)
        {
            IsStopSearch = true;
            Close();
        }
        #endregion
        #endregion
        /// <summary>
        /// Shows name of search year
        /// </summary>
        public string SearchForYear
        {
            get { return lblReportSearchFor.Content.ToString(); }
            // The getter returns the whole label, prefix included. Setting "2010" makes it return
            // the resource prefix followed by " 2010".
            set { lblReportSearchFor.Content = Properties.Resources.lblReportSearchFor + " " + value; }
        }
        /// <summary>
        /// string with report title
        /// </summary>
        public string ReportTitle
        {
            get { return tbReportTitle.Text; }
            set { tbReportTitle.Text = value; }
        }
        /// <summary>
        /// string with report text
        /// </summary>
        public string ReportText
        {
            get { return tbReportText.Text; }
            set { tbReportText.Text = value; }
        }
        /// <summary>
        /// string with report tags
        /// </summary>
        public string Tags
        {
            get { return tbTags.Text; }
            set { tbTags.Text = value; }
        }
        /// <summary>
        /// Flag, that shows canceled search or not
        /// </summary>
        public bool IsStopSearch;
    }
}
