using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using ReportManager.RMClasses;
using System.Data;
using DataBaseWrapper = ReportManager.RMClasses.DataBaseWrapper;


namespace ReportManager.RMForms
{
    public partial class FrmSendReport : System.Windows.Window
    {
        /// <summary>
        /// Holds the date parsed from the last ReportTitle value that was set. It stays at its
        /// default if a parse fails.
        /// </summary>
        private DateTime dateValue;

        #region properties
        /// <summary>
        /// Gets or sets the recipient address.
        /// </summary>
        /// <value>The recipient address.</value>
        private string RecipientAddress
        {
            get { return tbRecipientAddress.Text; }
            set { tbRecipientAddress.Text = value; }
        }
        /// <summary>
        /// Gets or sets the report title.
        /// </summary>
        /// <value>The report title.</value>
        public string ReportTitle
        {
            get { return tbReportTitle.Text; }
            set 
            {
                try
                {

                    // Any value that Convert.ToDateTime cannot parse is swallowed, and the title
                    // box keeps its previous text. For example, "2024-03-05" gives a title ending
                    // in "05.03.2024".
                    dateValue = Convert.ToDateTime(value);
                    // The getter returns this formatted text, not the value that was assigned.
                    // Reading back after a set yields the resource prefix plus the date.
                    tbReportTitle.Text = Properties.Resources.String_ReportFor + " " + dateValue.ToString("dd.MM.yyyy");
                }
                catch { }
            }
        }
        /// <summary>
        /// Gets or sets the report text.
        /// </summary>
        /// <value>The report text.</value>
        public string ReportText
        {
            get { return tbReportText.Text; }
            set { tbReportText.Text = value; }
        }
        /// <summary>
        /// Gets or sets the SMTP server.
        /// </summary>
        /// <value>The SMTP server.</value>
        private string SmtpServer { get; set; }
        /// <summary>
        /// Gets or sets the SMTP port.
        /// </summary>
        /// <value>The SMTP port.</value>
        private int SmtpPort { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is SSL.
        /// </summary>
        /// <value><c>true</c> if this instance is SSL; otherwise, <c>false</c>.</value>
        private bool IsSSL { get; set; }
        /// <summary>
        /// Gets or sets from.
        /// </summary>
        /// <value>From.</value>
        private string From { get; set; }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        private string Password { get; set; }
        #endregion

        /// <summary>
        /// One manager per window is used for sending mail and for decoding the stored password.
        /// </summary>
        private RmManager manager = new RmManager();
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmSendReport"/> class.
        /// </summary>
        public FrmSendReport()
        {
            InitializeComponent();
            // Starts read-only, so the recipient can only be changed through the Change button's
            // list.
            UpdateView(false);
            // Runs in the constructor, so the settings are read once when the window opens.
            // Changes made while it is open are not seen.
            GetDefaultRecipient();
        }

        #region methods for events
        /// <summary>
        /// Handles the MouseDown event of the MainLayoutTitle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnMin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Handles the Click event of the btnMax control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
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

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnCloseForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnCloseForm_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnSend control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            // Every setting and field must be non-empty and the port must be positive before
            // sending is attempted.
            if (!string.IsNullOrEmpty(SmtpServer)
                && SmtpPort > 0
                && !string.IsNullOrEmpty(From)
                && RecipientAddress.Length > 0
                && ReportTitle.Length > 0
                && ReportText.Length > 0
                && !string.IsNullOrEmpty(Password))
            {
                try
                {
                    manager.SendEmail(SmtpServer,
                        SmtpPort,
                        IsSSL,
                        From,
                        RecipientAddress,
                        ReportTitle,
                        ReportText,
                        Password);
                }
                catch (Exception ex)
                {
                    // A refused or unreachable server is reported, and the window stays open.
                    this.Cursor = Cursors.AppStarting;
                    CustomMessageBox.Show(ex.Message, Properties.Resources.FrmSendReport_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                this.Cursor = Cursors.AppStarting;
                if (CustomMessageBox.Show(Properties.Resources.MsgString_MessageSuccessfullySent,
                    Properties.Resources.FrmSendReport_Title,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information) == MessageBoxResult.OK) Close();
            }

            this.Cursor = Cursors.AppStarting;
        }



        /// <summary>
        /// Handles the Click event of the btnChange control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnChange_Click(object sender, RoutedEventArgs e)
        {
            FrmRecipientsList frmRecipList = new FrmRecipientsList();
            frmRecipList.ShowDialog();
            
            // The recipient is replaced only when the list returns a non-empty address. An empty
            // selection keeps the current recipient.
            if (frmRecipList.SelectedRecipientEmail.Length > 0) 
                RecipientAddress = frmRecipList.SelectedRecipientEmail;
        }



        #endregion

        /// <summary>
        /// Gets the default recipient.
        /// </summary>
        private void GetDefaultRecipient()
        {
            /* Recipient */
            DataTable dtRecipients = DataBaseWrapper.MainQueries.LoadData(
                Properties.Resources.tblRecipients_colEmail,
                Properties.Resources.tblRecipients,
                Properties.Resources.tblRecipients_IsSelected,
                true);

            // With several selected rows, the last one wins. With no rows, the address keeps
            // whatever it had.
            foreach (DataRow row in dtRecipients.Rows)
            {
                RecipientAddress = row[0].ToString();
            }
            
            /* SMTP Server */
            DataTable dtServer = DataBaseWrapper.MainQueries.LoadData(
                Properties.Resources.tblEmailSettings_SmtpServer,
                Properties.Resources.tblEmailSettings,
                Properties.Resources.tblEmailSettings_IsSelected,
                true);

            foreach (DataRow row in dtServer.Rows)
            {
                SmtpServer = row[0].ToString();
            }
            
            /* SMTP Port */
            DataTable dtPort = DataBaseWrapper.MainQueries.LoadData(
                Properties.Resources.tblEmailSettings_SmtpPort,
                Properties.Resources.tblEmailSettings,
                Properties.Resources.tblEmailSettings_IsSelected,
                true);

            foreach (DataRow row in dtPort.Rows)
            {
                // Convert.ToInt32 throws on a DBNull or non-numeric port, which stops the loading
                // of everything after it.
                SmtpPort = Convert.ToInt32(row[0]);
            }

            /* IsSSL */
            DataTable dtSSL = DataBaseWrapper.MainQueries.LoadData(
                Properties.Resources.tblEmailSettings_IsSSL,
                Properties.Resources.tblEmailSettings,
                Properties.Resources.tblEmailSettings_IsSelected,
                true);

            foreach (DataRow row in dtSSL.Rows)
            {
                IsSSL = Convert.ToBoolean(row[0]);
            }

            /* Email */
            DataTable dtEmail = DataBaseWrapper.MainQueries.LoadData(
                Properties.Resources.tblEmailSettings_Email,
                Properties.Resources.tblEmailSettings,
                Properties.Resources.tblEmailSettings_IsSelected,
                true);

            foreach (DataRow row in dtEmail.Rows)
            {
                From = row[0].ToString();
            }

            /* Password */
            DataTable dtPassword = DataBaseWrapper.MainQueries.LoadData(
                Properties.Resources.tblEmailSettings_Password,
                Properties.Resources.tblEmailSettings,
                Properties.Resources.tblEmailSettings_IsSelected,
                true);

            foreach (DataRow row in dtPassword.Rows)
            {
                // The stored value is decoded through the manager. Password stays null if no
                // settings row is selected, which then fails the send check.
                Password = manager.DecriptPassword(row[0].ToString());
            }
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <param name="IsEditMode">if set to <c>true</c> [is edit mode].</param>
        private void UpdateView(bool IsEditMode)
        {
            // Both branches set the same three boxes, just to opposite values.
            if (IsEditMode)
            {
                tbRecipientAddress.IsReadOnly = false;
                tbReportTitle.IsReadOnly = false;
                tbReportText.IsReadOnly = false;
            }
            else
            {
                tbRecipientAddress.IsReadOnly = true;
                tbReportTitle.IsReadOnly = true;
                tbReportText.IsReadOnly = true;
            }
        }
    }
}
