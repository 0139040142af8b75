/*
 * Runs a settings window with tabs for sending email accounts, report recipients, report history
 * and an about text. Each tab uses one user control held in a readonly field, which is added to
 * its grid when the window loads. Each tab's Loaded handler fills its lists through MainQueries
 * and then subscribes to the control's list clicks and buttons. The New button puts a tab into
 * edit mode, and ManagedTabEnable(true) locks the other tabs. Save or Cancel leaves edit mode
 * through ManagedTabEnable(false), which unlocks the tabs and reloads both the account list and
 * the recipient list. In the history tab, picking a year loads its dates and picking a date shows
 * that report; imported text files become report rows keyed by a day title and a year ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Input;
using ReportManager.RMClasses;
using ReportManager.RMClasses.DataBaseWrapper;
using ReportManager.Properties;
using Microsoft.Win32;

namespace ReportManager.RMForms
{
    /// <summary>
    /// Interaction logic for FrmSettings.xaml
    /// </summary>
    public partial class FrmSettings
    {
        /// <summary>
        /// One RmManager serves every tab: it encrypts and decrypts passwords, reads and exports
        /// text files, and prints.
        /// </summary>
        private readonly RmManager manager = new RmManager();
        /// <summary>
        /// The same list instance is reused on every reload: LoadRecipients clears and refills it
        /// and then hands it to the recipients control as EmailList.
        /// </summary>
        private readonly List<string> recipientsList = new List<string>();
        /// <summary>
        /// The four tab controls are created once with the window and placed in their grids by
        /// InitializeControls. The handlers below read and write their properties directly, so a
        /// control keeps its values when the user switches tabs.
        /// </summary>
        private readonly clEmailSettings emailSet = new clEmailSettings();
        private readonly clRecipeints recipients = new clRecipeints();
        private readonly clHistory history = new clHistory();
        private readonly clAbout about = new clAbout();

        /// <summary>
        /// Returns the first selected item of the date list, or null when nothing is selected. The
        /// cast holds because LoadDate fills lstDate.ItemsSource only with ReportData objects.
        /// Every history handler checks for null before using it.
        /// </summary>
        private clHistory.ReportData HistorySelectedReportData
        {
            get
            {
                return history.lstDate.SelectedItems.Count > 0 ? (clHistory.ReportData)history.lstDate.SelectedItems[0] : null;
            }
        }

        public FrmSettings()
        {
            InitializeComponent();
        }

        private void FrmSettings_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the tab controls into their grids. The tab Loaded handlers rely on these
            // controls being in place when they fill them.
            InitializeControls();
        }

        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is valid only while the left button is held and throws
            // InvalidOperationException otherwise, so other buttons pressed on the title bar are
            // ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region EmailSettings

        private void Tab_EmailSettings_Loaded(object sender, RoutedEventArgs e)
        {
            // Leaves edit mode first, which clears the fields. The load that follows then fills
            // the default account's values, and the standard-settings list is filled after it. The
            // handlers are added last, once the lists hold data.
            UpdateViewEmailSettings(false);
            LoadEmailSettings();
            LoadStandartEmailSettings();
            emailSet.lstEmailServers.MouseLeftButtonUp += ReadSelectedEmailServerData;
            emailSet.btnApply.Click += ApplySelectedEmailSettingsAsDefault;
            emailSet.lstStandartEmailServers.MouseLeftButtonUp += ReadSelectedStandartEmailSettings;
            emailSet.btnAddStandartSettings.Click += OpenAddStandartEmailSettingsWindow;
        }

        /// <summary>
        /// Apeply selected Standart Settings as defalt
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ApplySelectedEmailSettingsAsDefault(object sender, RoutedEventArgs e)
        {
            // An empty name means no account is selected, and the click then does nothing and
            // shows no message.
            if (emailSet.SelectedEmailServerName.Length > 0)
            {
                ApplyEmailSettingsAsDefault(emailSet.SelectedEmailServerName);
                CustomMessageBox.Show(Properties.Resources.Msg_EmailSettingsAplly, Properties.Resources.tabEmailSettings, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Read selected Email Settings
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ReadSelectedEmailServerData(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored in edit mode, so picking a saved account cannot overwrite the
            // values the user is typing for a new one.
            if (emailSet.SelectedEmailServerName.Length > 0 && !emailSet.IsEnableMode)
            {
                ReadEmailSettingsData(emailSet.SelectedEmailServerName);
            }
        }

        /// <summary>
        /// Enable Edit Mode
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnNewEmailSet_Click(object sender, RoutedEventArgs e)
        {
            // Clears the fields and switches to edit mode, then disables the other tabs until the
            // user saves or cancels.
            UpdateViewEmailSettings(true);
            ManagedTabEnable(true);
        }

        /// <summary>
        /// Close Form
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnCloseEmailSet_Click(object sender, RoutedEventArgs e)
        {
            // This button also cancels. In edit mode, UpdateViewEmailSettings(false) drops the
            // typed values and ManagedTabEnable(false) unlocks the tabs and reloads the lists. The
            // window closes only when the tab is not in edit mode.
            if (emailSet.IsEnableMode)
            {
                UpdateViewEmailSettings(false);
                ManagedTabEnable(false);
            }
            else Close();
        }

        /// <summary>
        /// Save Email Settings 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnSaveEmailSet_Click(object sender, RoutedEventArgs e)
        {          
            if (emailSet.IsFieldsEmpty) 
            {
                // A failed insert keeps edit mode and the typed fields.
                if (!SaveEmailSettings()) return;
                // After a successful insert, the account list is reloaded so the new row appears,
                // and its last entry is selected and read. ManagedTabEnable(false) then reloads
                // the lists again and selects the default account through LoadEmailSettings.
                UpdateViewEmailSettings(false);
                LoadEmailSettings();
                emailSet.SelectLastRecord();
                ReadEmailSettingsData(emailSet.SelectedEmailServerName);
                ManagedTabEnable(false);
            }
            else { CustomMessageBox.Show(Properties.Resources.Warning_SaveEmptyFields, Properties.Resources.tabEmailSettings, MessageBoxButton.OK, MessageBoxImage.Hand); }
        }

        /// <summary>
        /// Delete selected Email Settings
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnDeleteEmailSet_Click(object sender, RoutedEventArgs e)
        {
            if (emailSet.SelectedEmailServerName.Length > 0)
            {
                // The confirmation shows the delete text with the account name on a second line.
                // Only Yes deletes, and the list is then reloaded from the database so it shows
                // the rows that remain.
                if (CustomMessageBox.Show(Properties.Resources.MsgString_Delete + "\n" + emailSet.SelectedEmailServerName,
                     Properties.Resources.tabEmailSettings, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DeleteSelectedEmailSettings(emailSet.SelectedEmailServerName);
                    LoadEmailSettings();
                }
            }
        }

        /// <summary>
        /// Read selected Standart Email Settings
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ReadSelectedStandartEmailSettings(object sender, MouseButtonEventArgs e)
        {
            // Standard settings fill the fields only in edit mode, where they prefill a new
            // account. ReadStandartEmailSettingsData sets the name, server, port and SSL flag, so
            // the address and password stay as typed.
            if (emailSet.SelectedStandartEmailSettings != null && emailSet.IsEnableMode)
            {
                ReadStandartEmailSettingsData(emailSet.SelectedStandartEmailSettings.ToString());
            }
        }

        /// <summary>
        /// Add new Standart Email settings
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void OpenAddStandartEmailSettingsWindow(object sender, RoutedEventArgs e)
        {
            var iSettingsWindow = new FrmAddNewStandardEmailSettings();
            // IsNewMode is set before UpdateView is called. The dialog then runs modally, and the
            // standard list is reloaded after it closes whether or not anything was added.
            iSettingsWindow.IsNewMode = true;
            iSettingsWindow.UpdateView();
            iSettingsWindow.ShowDialog();
            LoadStandartEmailSettings();
        }
       
        #endregion

        #region Recipients

        private void Tab_Recipients_Loaded(object sender, RoutedEventArgs e)
        {
            // Follows the same pattern as the email tab: leave edit mode, load the list with the
            // default recipient, then subscribe to the list click and the Apply button.
            UpdateViewRecipients(false);
            LoadRecipients();
            recipients.lstRecipients.MouseLeftButtonUp += ReadSelectedRecipienData;
            recipients.btnApply.Click += ApplySelectedRecipientAsDefault;
        }

        /// <summary>
        /// Apeply selected Recipient as defalt
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ApplySelectedRecipientAsDefault(object sender, RoutedEventArgs e)
        {
            if (recipients.SelectedEmail.Length > 0)
            {
                // ApplyRecipientAsDefault shows any database error itself, so the confirmation
                // message still follows when an update has failed.
                ApplyRecipientAsDefault(recipients.SelectedEmail);
                CustomMessageBox.Show(Properties.Resources.Msg_RecipientAplly, Properties.Resources.tabRecipients, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Read selected recipient
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ReadSelectedRecipienData(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored in edit mode so the new recipient's typed values are not
            // replaced.
            if (recipients.SelectedEmail.Length > 0 && recipients.IsEnableMode == false)
            {
                ReadRecipientData(recipients.SelectedEmail);
            }
        }        

        /// <summary>
        /// Enable Edit Mode
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnNewRecipient_Click(object sender, RoutedEventArgs e)
        {
            UpdateViewRecipients(true);
            ManagedTabEnable(true);
        }

        /// <summary>
        /// Close Form
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void BtnRecipientCloseClick(object sender, RoutedEventArgs e)
        {
            // Acts as cancel in edit mode. The typed values are discarded and the lists reloaded;
            // outside edit mode the window closes.
            if (recipients.IsEnableMode)
            {
                UpdateViewRecipients(false);
                ManagedTabEnable(false);
            }
            else Close();
        }

        /// <summary>
        /// Save Recipient Settings 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnSaveRecipient_Click(object sender, RoutedEventArgs e)
        {
            // checking is Recipien valid or no, if valid - save it to Data Base 
            if (recipients.RecipienEmail.Length > 0 && !CheckRecipientPresents(recipients.RecipienEmail) && recipients.IsStringValid)
            {
                // The save runs only when the address is non-empty, is not already in the table
                // and passes IsStringValid. The database check comes before the format check, so
                // an empty address never reaches the query. If any check fails, nothing is shown
                // and edit mode stays on.
                var selRecipientDescription = recipients.Description.Length > 0 ? recipients.Description : "";
                // New recipients are saved with the default flag false; only the Apply button sets
                // it. A failed save returns early, which keeps edit mode and the typed values.
                if (!SaveRecipientEmail(recipients.RecipienEmail, selRecipientDescription, false)) return;

                UpdateViewRecipients(false);
                LoadRecipients();
                recipients.SelectLastRecord();
                ReadRecipientData(recipients.SelectedEmail);
                ManagedTabEnable(false);
            }
        }

        /// <summary>
        /// Delete selected recipient
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnDeleteRecipient_Click(object sender, RoutedEventArgs e)
        {
            if (recipients.SelectedEmail.Length > 0)
            {
                if (CustomMessageBox.Show(Properties.Resources.MsgString_Delete + "\n" + recipients.SelectedEmail,
                     Properties.Resources.tabEmailSettings, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DeleteSelectedRecipient(recipients.SelectedEmail);
                    // Removes the entry from the list by value instead of reloading from the
                    // database. ItemCollection.Remove takes out the first item equal to the
                    // string.
                    recipients.lstRecipients.Items.Remove(recipients.SelectedEmail);
                }
            }
        }

        #endregion
      
        #region History

        private void Tab_History_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the years, selects a year and its first date, and shows that report before the
            // click and search handlers are subscribed.
            LoadHistoryData();
            history.lstYear.MouseLeftButtonUp += ReadSelectedYear;
            history.lstDate.MouseLeftButtonUp += ReadSelectedDate;
            history.tbSearch.TextChanged += SearchData;
            history.tbSearch.KeyUp += SearchDataOnReturn;
        }

        /// <summary>
        /// Search press event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void SearchDataOnReturn(object sender, KeyEventArgs e)
        {
            // Return searches any non-empty text, including strings of one to three characters
            // that typing alone does not search.
            if (e.Key == Key.Return && history.SearchItem.Length > 0)
            {
                SearchRecord(history.SearchItem);
            }
        }

        /// <summary>
        /// Search automaticaly
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void SearchData(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Typing searches automatically only after more than three characters. Shorter text is
            // searched with Return in SearchDataOnReturn.
            if (history.SearchItem.Length > 3)
            {
                SearchRecord(history.SearchItem);
            }
            // When text is typed and the date list is empty, the report fields are cleared so an
            // earlier report does not stay on screen.
            if (history.SearchItem.Length > 0 && history.lstDate.Items.Count <= 0)
            {
                history.ClearFields();
            }
        }

        /// <summary>
        /// Read Slected date
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ReadSelectedDate(object sender, MouseButtonEventArgs e)
        {
            // A mouse-up that leaves no selection does nothing.
            if (HistorySelectedReportData != null)
            {
                ReadSelectedDateReportData(HistorySelectedReportData);
            }
        }

        /// <summary>
        /// Read Slected Year
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void ReadSelectedYear(object sender, MouseButtonEventArgs e)
        {
            // A year of zero or less means none is selected. The fields are cleared before the
            // dates load, so the previous report text does not stay beside the new year's list.
            if (history.SelectedYear > 0)
            {
                history.ClearFields();
                LoadDate(history.SelectedYear.ToString());
            }
        }

        /// <summary>
        /// Export to file history data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnExportHistorySet_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is exported without a selected date. The file name takes the form
            // "date.year".
            if (HistorySelectedReportData != null && HistorySelectedReportData.ReportDate.Length > 0
                && history.SelectedYear > 0)
                manager.ExportTxtFile(HistorySelectedReportData.ReportDate + "." + history.SelectedYear,
                       history.ReportText, history.ReportTags);
            
        }

        /// <summary>
        /// Send email history data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnSendHistorySet_Click(object sender, RoutedEventArgs e)
        {
            // Sending needs a selected date, a selected year and non-empty text. The title takes
            // the same "date.year" form as the export file name. The window is owned by this one,
            // centred over it and shown modally.
            if (HistorySelectedReportData != null && HistorySelectedReportData.ReportDate.Length > 0 && history.SelectedYear > 0 && history.ReportText.Length > 0)
            {
                var sendDialogWindow = new FrmSendReport
                {
                    ReportTitle = HistorySelectedReportData.ReportDate + "." + history.SelectedYear,
                    ReportText = history.ReportText,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                    Owner = this
                };
                sendDialogWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Import selected files
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnImportHistorySet_Click(object sender, RoutedEventArgs e)
        {
            // Several files can be picked, and the filter shows only .txt files. RestoreDirectory
            // puts the process's current directory back after the dialog closes.
            var dlg = new OpenFileDialog();
            dlg.RestoreDirectory = true;
            dlg.Multiselect = true;
            dlg.DefaultExt = ".txt"; // Default file extension
            dlg.Filter = "Text documents (.txt)|*.txt"; // Filter files by extension

            // ShowDialog returns a nullable bool, and only true (OK) starts the import; Cancel or
            // closing the dialog returns false.
            var result = dlg.ShowDialog(); // Show open file dialog box

            // Process open file dialog box results
            if (result == true)
            {
                Cursor = System.Windows.Input.Cursors.Wait;
                // Import the file
                ImportFile(dlg.FileNames);
                // Afterwards the years are re-read and the date list is reloaded with a null year.
                // GetYearID turns that null into 0 when its lookup finds no row. The fields are
                // cleared so no report from before the import stays shown.
                LoadYears();
                LoadDate(null);
                history.ClearFields();
                Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Print History Report By Printer
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnPrintHistorySet_Click(object sender, RoutedEventArgs e)
        {
            // Topmost is switched off before printing so that windows opened by Print are not held
            // behind this one. It is not switched back on here.
            this.Topmost = false;
            // The title is built before the checks below, so with no selected date it starts
            // empty and the checks then show the warning.
            var reportTitle = HistorySelectedReportData?.ReportDate + " : " + history.SelectedYear;
            var reportTags = history.ReportTags.Length > 0 ? history.ReportTags : "";
            // The warning appears when any of the year, the date or the report text is missing;
            // the tags may be empty.
            if (history.SelectedYear > 0 && HistorySelectedReportData != null && history.ReportText.Length > 0)
                manager.Print(reportTitle, history.ReportText, reportTags); 
            else CustomMessageBox.Show(Properties.Resources.Warning_SelectReportToPrint, Properties.Resources.btnPrint, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        #endregion

        #region About

        /// <summary>
        /// Print About Report By Printer
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argumets</param>
        private void btnPrintAboutSet_Click(object sender, RoutedEventArgs e)
        {
            // Topmost is switched off for the same reason as history printing. The license text is
            // printed under the application name with no tags.
            this.Topmost = false;
            if (about.LicenseAgreement.Length > 0)
                manager.Print(Properties.Resources.AppName, about.LicenseAgreement, "");
            else CustomMessageBox.Show(Properties.Resources.Warning_SelectReportToPrint, Properties.Resources.btnPrint, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        #endregion
     
        #region FormsActions

        /// <summary>
        /// Inicialize Forms Controls
        /// </summary>
        private void InitializeControls()
        {
            // Each control is added to its grid here. Because the controls are fields, the same
            // instances and their state last for the whole life of the window.
            grEmailFields.Children.Add(emailSet);
            grRecipientsFields.Children.Add(recipients);
            grHistoryFields.Children.Add(history);
            grAboutFields.Children.Add(about);
        }

        /// <summary>
        /// Tabs enable controll 
        /// </summary>
        /// <param name="IsManaged"></param>
        public void ManagedTabEnable(bool IsManaged)
        {
            // With true, only the selected tab stays enabled. The three checks are separate, but
            // only one tab can be selected, so only one branch applies. The About tab is never
            // changed.
            if (IsManaged)
            {
                if (tabEmailSettings.IsSelected)
                {
                    tabEmailSettings.IsEnabled = true;
                    tabHistory.IsEnabled = false;
                    tabRecipients.IsEnabled = false;
                }

                if (tabHistory.IsSelected)
                {
                    tabEmailSettings.IsEnabled = false;
                    tabHistory.IsEnabled = true;
                    tabRecipients.IsEnabled = false;
                }

                if (tabRecipients.IsSelected)
                {
                    tabEmailSettings.IsEnabled = false;
                    tabHistory.IsEnabled = false;
                    tabRecipients.IsEnabled = true;
                }
            }
            else
            {
                // With false, all three tabs are enabled again, whichever one was in edit mode.
                tabEmailSettings.IsEnabled = true;
                tabHistory.IsEnabled = true;
                tabRecipients.IsEnabled = true;
                // Leaving edit mode reloads both tabs' lists as their Loaded handlers do, without
                // adding the list and button handlers a second time.
                UpdateViewEmailSettings(false);
                LoadEmailSettings();
                LoadStandartEmailSettings();
                UpdateViewRecipients(false);
                LoadRecipients();
            }
        }       

        #endregion

        #region Recipients

        /// <summary>
        /// Load rocipients from DB
        /// </summary>
        private void LoadRecipients()
        {
            //clear recipients list firs
            recipientsList.Clear();            
            // The shared list, the field values and the ListBox items are all cleared first, so
            // repeated loads do not pile up duplicate entries.
            recipients.ClearValues();
            recipients.lstRecipients.Items.Clear();

            // load new recipients list
            DataTable dt = MainQueries.LoadData(Properties.Resources.tblRecipients_colEmail, Properties.Resources.tblRecipients);
            // Every column of every row is appended. The query asks only for the email column, so
            // each row adds one address.
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    recipientsList.Add(dr[i].ToString());
                }
            }
            recipients.EmailList = recipientsList;
            recipients.LoadData();
            // Selects the default recipient and shows its description. When no row is flagged, the
            // selection is set to null.
            recipients.SelectedEmail = GetDefaultRecipientEmail();
            ReadRecipientData(recipients.SelectedEmail);
        }

        /// <summary>
        /// Get Default Email of recipient
        /// </summary>
        /// <returns>Default Recipient Email(or Email Account Owner)</returns>
        private string GetDefaultRecipientEmail()
        {
            string defaultRecipient = null;

            // Each cell overwrites the last, so the result is the final column of the final
            // flagged row, or null when no row matches. For example, with two flagged rows holding
            // "a" and "b", it returns "b".
            DataTable dt = MainQueries.LoadData(Properties.Resources.tblRecipients_colEmail, Properties.Resources.tblRecipients, Properties.Resources.tblRecipients_IsSelected, true);
            foreach (DataRow dr in dt.Rows)
                for (int i = 0; i < dt.Columns.Count; i++)
                    defaultRecipient = dr[i].ToString();

            return defaultRecipient;
        }
      
        /// <summary>
        /// Change current view if need it
        /// </summary>
        /// <param name="isEnableMode">true or false</param>
        private void UpdateViewRecipients(bool isEnableMode)
        {
            // Both branches clear the fields, so entering or leaving edit mode always discards
            // what is shown. On entry, New and Delete are disabled, Save is enabled and the input
            // gets focus.
            if (isEnableMode)
            {
                recipients.IsEnableMode = true;
                btnNewRecipient.IsEnabled = false;
                btnDelete.IsEnabled = false;
                btnSaveRecipient.IsEnabled = true;
                recipients.ClearValues();
                recipients.tbSelectedRecipient.Focus();
            }
            else
            {
                recipients.ClearValues();
                recipients.IsEnableMode = false;
                btnNewRecipient.IsEnabled = true;
                btnDelete.IsEnabled = true;
                btnSaveRecipient.IsEnabled = false;
            }
        }

        /// <summary>
        /// Save Email Settings
        /// </summary>
        /// <param name="email">Recipient email</param>
        /// <param name="description">Description</param>
        /// <param name="IsSelected">IsSelected email setings</param>
        private bool SaveRecipientEmail(string email, string description, bool IsSelected)
        {
            // Returns true on success. On any exception it shows the full exception text and
            // returns false, which the save handler uses to stay in edit mode.
            try
            {
                MainQueries.SaveData(Properties.Resources.tblRecipients, email, description, IsSelected);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Read Recipient Data from DB
        /// </summary>
        /// <param name="selectedEmail">Email for select</param>
        private void ReadRecipientData(string selectedEmail)
        {
            // Reads the description stored for this address. If several rows match, the last one
            // wins; if none match, Description keeps its current value.
            DataTable dt = MainQueries.SelectData(Properties.Resources.tblRecipients_colDescription, Properties.Resources.tblRecipients, Properties.Resources.tblRecipients_colEmail, selectedEmail);
            foreach (DataRow dr in dt.Rows)
            {
                recipients.Description = dr[0].ToString();
            }
        }

        /// <summary>
        /// Apeply Recipient Data as default
        /// </summary>
        /// <param name="selectedEmail">Email for apply</param>
        private void ApplyRecipientAsDefault(string selectedEmail)
        {
            // Two updates run in order. The first, with no condition, writes false to the flag
            // column; the second writes true where the email column equals selectedEmail. If the
            // first throws, the second is skipped and the exception text is shown instead.
            try
            {
                MainQueries.UpdateData(Properties.Resources.tblRecipients, Properties.Resources.tblRecipients_IsSelected, false);
                MainQueries.UpdateData(Properties.Resources.tblRecipients, Properties.Resources.tblEmailSettings_IsSelected, true, Properties.Resources.tblRecipients_colEmail, selectedEmail);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Check is Recipient presents
        /// </summary>
        /// <param name="value">value to check</param>
        /// <returns>value is presents or no</returns>
        private bool CheckRecipientPresents(object value)
        {
            var checkedValues = new List<string>();

            // Any returned row counts as present. The check queries the table, not the displayed
            // list, so what counts as a match is decided by SelectData.
            DataTable dt = MainQueries.SelectData(Properties.Resources.tblRecipients_colEmail, Properties.Resources.tblRecipients, Properties.Resources.tblRecipients_colEmail, value.ToString());
            foreach (DataRow dr in dt.Rows)
                for (int i = 0; i < dt.Columns.Count; i++)
                    checkedValues.Add(dr[i].ToString());
            return checkedValues.Count > 0;
        }

        /// <summary>
        /// Delete Selected Recipient
        /// </summary>
        /// <param name="selectedEmail">Recipient email for delete</param>
        private void DeleteSelectedRecipient(string selectedEmail)
        {
            try
            {
                // Database errors are shown and not rethrown, so the calling handler carries on as
                // if the delete had worked.
                MainQueries.DeleteRecord(Properties.Resources.tblRecipients, Properties.Resources.tblRecipients_colEmail, selectedEmail);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }  

        #endregion

        #region EmailSettings

        /// <summary>
        /// Change current view if need it
        /// </summary>
        /// <param name="isEnableMode">true or false</param>
        private void UpdateViewEmailSettings(bool isEnableMode)
        {
            // In edit mode, the standard-settings list is enabled and its Add button is disabled;
            // outside edit mode it is the reverse. The click handler for that list also checks
            // edit mode.
            if (isEnableMode)
            {
                emailSet.IsEnableMode = true;
                btnNewEmailSet.IsEnabled = false;
                btnDeleteEmailSet.IsEnabled = false;
                btnSaveEmailSet.IsEnabled = true;
                emailSet.ClearValues();
                emailSet.btnAddStandartSettings.IsEnabled = false;
                emailSet.lstStandartEmailServers.IsEnabled = true;
            }
            else
            {
                emailSet.ClearValues();
                emailSet.IsEnableMode = false;
                btnNewEmailSet.IsEnabled = true;
                btnDeleteEmailSet.IsEnabled = true;
                btnSaveEmailSet.IsEnabled = false;
                emailSet.btnAddStandartSettings.IsEnabled = true;
                emailSet.lstStandartEmailServers.IsEnabled = false;
            }
        }

        /// <summary>        
        /// Load Email settings data from DB
        /// </summary>
        private void LoadEmailSettings()
        {
            // Builds a new local list on each call and clears the control's fields and items
            // before filling them.
            var serversList = new List<string>();
            emailSet.ClearValues();
            emailSet.lstEmailServers.Items.Clear();

            // load new servers list
            DataTable dt = MainQueries.LoadData(Properties.Resources.tblEmailSettings_EmailName, Properties.Resources.tblEmailSettings);
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    serversList.Add(dr[i].ToString());
                }
            }
            emailSet.EmailServerList = serversList;
            emailSet.LoadDataServers();
            // Selects the default account and reads its values. With no flagged row, the name is
            // null and is passed on to ReadEmailSettingsData.
            emailSet.SelectedEmailServerName = GetDefaultEmailSettings();
            ReadEmailSettingsData(emailSet.SelectedEmailServerName);
        }

        /// <summary>
        /// Read Email settings data from DB
        /// </summary>
        /// <param name="selectedEmailServerName">Selected server name</param>
        private void ReadEmailSettingsData(string selectedEmailServerName)
        {
            // The name is shown first. Each of the five values below comes from its own query
            // keyed on that name, and a query that returns no row leaves that field at its
            // previous value.
            emailSet.EmailName = selectedEmailServerName;

            DataTable dtEmail = MainQueries.SelectData(Properties.Resources.tblEmailSettings_Email, Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);
            foreach (DataRow dr in dtEmail.Rows)
            {
                emailSet.EmailAddress = dr[0].ToString();
            }

            DataTable dtPassword = MainQueries.SelectData(Properties.Resources.tblEmailSettings_Password, Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);
            foreach (DataRow dr in dtPassword.Rows)
            {
                // The stored password is decrypted through manager. It is the counterpart of
                // EncyptPassword in SaveEmailSettings, so both must stay in step for saved
                // accounts to read back correctly.
                emailSet.Password = manager.DecriptPassword(dr[0].ToString());
            }

            DataTable dtServer = MainQueries.SelectData(Properties.Resources.tblEmailSettings_SmtpServer, Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);
            foreach (DataRow dr in dtServer.Rows)
            {
                emailSet.SmtpServer = dr[0].ToString();
            }

            DataTable dtPort = MainQueries.SelectData(Properties.Resources.tblEmailSettings_SmtpPort, Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);
            foreach (DataRow dr in dtPort.Rows)
            {
                // The port cell is converted with Convert.ToInt32 and the SSL cell with
                // Convert.ToBoolean, working from the boxed cell values.
                emailSet.SmtpPort = Convert.ToInt32(dr[0]);
            }

            DataTable dtSSL = MainQueries.SelectData(Properties.Resources.tblEmailSettings_IsSSL, Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);
            foreach (DataRow dr in dtSSL.Rows)
            {
                emailSet.IsSslUsed = Convert.ToBoolean(dr[0]);
            }
        }

        /// <summary>
        /// Get Default recipient email settings
        /// </summary>
        /// <returns>Default recipient email settings(or owner email setting acount)</returns>
        private string GetDefaultEmailSettings()
        {
            string defaultSettingName = null;

            // Like GetDefaultRecipientEmail, it returns the last cell of the flagged rows, or null
            // when none is flagged.
            DataTable values = MainQueries.LoadData(Properties.Resources.tblEmailSettings_EmailName, Properties.Resources.tblEmailSettings, Properties.Resources.tblRecipients_IsSelected, true);
            foreach (DataRow dr in values.Rows) for (int i = 0; i < values.Columns.Count; i++) defaultSettingName = dr[i].ToString();

            return defaultSettingName;
        }

        /// <summary>
        /// Apeply Email Settings as default
        /// </summary>
        /// <param name="selectedEmailServerName">Server name</param>
        private void ApplyEmailSettingsAsDefault(string selectedEmailServerName)
        {
            try
            {
                // The flag is cleared on every account first, then set on the row whose name
                // matches. If either call throws, the exception text is shown in the custom
                // message box.
                MainQueries.UpdateData(Properties.Resources.tblEmailSettings, Properties.Resources.tblRecipients_IsSelected, false);
                MainQueries.UpdateData(Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_IsSelected, true, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);

            }
            catch (Exception e)
            {
                CustomMessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Save Email Settings
        /// </summary>
        private bool SaveEmailSettings()
        {
            try
            {
                // The new account is stored with its password encrypted and the default flag set
                // to false. The Apply button sets the flag later.
                MainQueries.SaveData(Properties.Resources.tblEmailSettings,
                    emailSet.EmailName,
                    emailSet.EmailAddress,
                    manager.EncyptPassword(emailSet.Password),
                    emailSet.SmtpServer,
                    emailSet.SmtpPort,
                    emailSet.IsSslUsed,
                    false);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Delete Selected Email Settings
        /// </summary>
        /// <param name="selectedEmailServerName">Email Server name</param>
        private void DeleteSelectedEmailSettings(string selectedEmailServerName)
        {
            try
            {
                // Deletes the rows whose name column equals the given name. Errors are shown but
                // not passed on, so the list reload still follows.
                MainQueries.DeleteRecord(Properties.Resources.tblEmailSettings, Properties.Resources.tblEmailSettings_EmailName, selectedEmailServerName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>        
        /// Load Standart Email settings data from DB
        /// </summary>
        private void LoadStandartEmailSettings()
        {
            var serversList = new List<string>();
            // Only the list items are cleared here, not the fields, so a reload after the add
            // dialog keeps any values already typed.
            emailSet.lstStandartEmailServers.Items.Clear();

            // load new Standart email Settings list
            DataTable dt = MainQueries.LoadData(Properties.Resources.tblStandartEmailSettings_Name, Properties.Resources.tblStandartEmailSettings);
            foreach (DataRow dr in dt.Rows)
                for (int i = 0; i < dt.Columns.Count; i++)
                    serversList.Add(dr[i].ToString());
            emailSet.StandartEmailSettings = serversList;
            emailSet.LoadStandartEmailSettings();
        }

        /// <summary>
        /// Read Standart Email settings data from DB
        /// </summary>
        /// <param name="selectedStandartEmailSettings">Selected Standart Email Server name</param>
        private void ReadStandartEmailSettingsData(string selectedStandartEmailSettings)
        {
            // Sets only the name, server, port and SSL flag from the standard row. Each value
            // comes from its own query, and a missing row leaves that field unchanged.
            emailSet.EmailName = selectedStandartEmailSettings;
            DataTable dtServer = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_SmtpServer, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, selectedStandartEmailSettings);
            foreach (DataRow dr in dtServer.Rows)
            {
                emailSet.SmtpServer = dr[0].ToString();
            }

            DataTable dtPort = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_SmtpPort, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, selectedStandartEmailSettings);
            foreach (DataRow dr in dtPort.Rows)
            {
                emailSet.SmtpPort = Convert.ToInt32(dr[0]);
            }

            DataTable dtSSL = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_IsSSL, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, selectedStandartEmailSettings);
            foreach (DataRow dr in dtSSL.Rows)
            {
                emailSet.IsSslUsed = Convert.ToBoolean(dr[0]);
            }
        }       

        #endregion

        #region History

        /// <summary>
        /// Load History Data from DB
        /// </summary>
        private void LoadHistoryData()
        {
            // Years are loaded, and SelectedYear is then set to the year count minus one; for
            // example, three years give 2. The two handlers are called directly with null because
            // neither reads its arguments. Between the calls, the first date is selected so its
            // report is shown.
            LoadYears();
            history.SelectedYear = history.lstYear.Items.Count - 1;
            ReadSelectedYear(null, null);
            history.lstDate.SelectedIndex = 0;
            ReadSelectedDate(null, null);
        }

        /// <summary>
        /// Load Years From DB
        /// </summary>
        private void LoadYears()
        {
            var itemsList = new List<string>();
            // The ListBox is cleared before the new list is handed to the control, so reloading
            // after an import does not duplicate years.
            history.lstYear.Items.Clear();

            DataTable dt = MainQueries.LoadData(Properties.Resources.tblYears_colYear, Properties.Resources.tblYears);
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    itemsList.Add(dr[i].ToString());
                }
            }

            history.YearsList = itemsList;
            history.LoadYears();
        }

        /// <summary>
        /// Load Date from DB
        /// </summary>
        /// <param name="selectedYear">Selected Year</param>
        private void LoadDate(string selectedYear)
        {
            var itemsList = new List<clHistory.ReportData>();
            // Reports are looked up by year ID, not by year text; GetYearID translates between the
            // two. A null or unknown year gives ID 0.
            DataTable dt = MainQueries.LoadRecords(Properties.Resources.tblReports, Properties.Resources.tblReports_Year, GetYearID(selectedYear));
            foreach (DataRow dr in dt.Rows)
                for (int i = 0; i < dt.Columns.Count; i += 5) itemsList.Add(new clHistory.ReportData(Convert.ToInt32(dr[0]), dr[1].ToString(), dr[2].ToString(), dr[3].ToString(), Convert.ToInt32(dr[4])));
            // Replaces ItemsSource with a new list instead of editing Items.
            // HistorySelectedReportData and SearchRecord then cast these items back to ReportData.
            history.lstDate.ItemsSource = itemsList;

        }
        
        /// <summary>
        /// Get Year ID from DB
        /// </summary>
        /// <param name="selectedYear">Selected Year</param>
        /// <returns>Year ID</returns>
        private int GetYearID(string selectedYear)
        {
            string id = null;
            // Takes the first column of the last returned row. Convert.ToInt32 of a null string
            // returns 0, so a year with no row gives ID 0.
            DataTable dt = MainQueries.GetID(Properties.Resources.tblYears, Properties.Resources.tblYears_colYear, selectedYear);
            foreach (DataRow dr in dt.Rows)
                id = dr[0].ToString();
            return Convert.ToInt32(id);
        }

        /// <summary>
        /// Read selected date report
        /// </summary>
        /// <param name="selectedItem">Selected DB Report table record</param>
        private void ReadSelectedDateReportData(clHistory.ReportData selectedItem)
        {
            // Copies the selected record's text and tags into the control. Nothing is read from
            // the database here, because LoadDate already loaded the full rows.
            history.ReportText = selectedItem.ReportText;
            history.ReportTags = selectedItem.Tags;
        }

        /// <summary>
        /// Import file and save to DB
        /// </summary>
        /// <param name="fileNames">Files for import</param>
        private void ImportFile(IEnumerable<string> fileNames)
        {
            Cursor = System.Windows.Input.Cursors.Wait;
            foreach (string file in fileNames)
            {
                // The title and year come from the file's last-write time, not from its name or
                // content. "dd - MMMM" gives a two-digit day, " - " and the full month name in the
                // current culture, and "yyyy" gives a four-digit year. Files last written on the
                // same day therefore share a title and year, and only the first is kept.
                DateTime dtLastChange =File.GetLastWriteTime(file);
                var reportTitle = dtLastChange.ToString("dd - MMMM");
                var year = dtLastChange.ToString("yyyy");
                var reportText = manager.ReadTxtFile(file);

                // A file is saved only when no report with that title exists for that year and
                // both the title and the text are non-empty. Tags are saved empty, and GetYearID
                // is queried again for the save.
                if (!CheckDataPresents(reportTitle, GetYearID(year)) && reportTitle.Length > 0 && reportText.Length > 0)
                {
                    SaveImportedFile(reportTitle, reportText, "", GetYearID(year));
                }
            }
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Check is Data presents in DB
        /// </summary>
        /// <param name="value">value to check</param>
        /// <returns>value is presents or no</returns>
        private bool CheckDataPresents(string value, int yearId)
        {
            var checkedValues = new List<string>();

            // Matches both the date title and the year ID, so the same day title in different
            // years counts as a separate report.
            DataTable dt = MainQueries.SelectData(Properties.Resources.tblReports_ReportDate, Properties.Resources.tblReports, Properties.Resources.tblReports_ReportDate,
                value, Properties.Resources.tblReports_Year, yearId);
            foreach (DataRow dr in dt.Rows)
                for (int i = 0; i < dt.Columns.Count; i++)
                    checkedValues.Add(dr[i].ToString());
            return checkedValues.Count > 0;
        }

        /// <summary>
        /// Save Imported File Record
        /// </summary>
        /// <param name="reportTitle">Report title</param>
        /// <param name="reportText">Report text</param>
        /// <param name="tags">Report tags</param>
        /// <param name="yearId">Year ID</param>
        private void SaveImportedFile(string reportTitle, string reportText, string tags, int yearId)
        {
            // An error saving one file is shown and the loop goes on to the next file. The cursor
            // is set back to an arrow after each insert.
            Cursor = System.Windows.Input.Cursors.Wait;
            try
            {
                MainQueries.SaveData(Properties.Resources.tblReports, reportTitle, reportText, tags, yearId);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Search record by title
        /// </summary>
        /// <param name="searchItem">text to search</param>
        private void SearchRecord(string searchItem)
        {
            // Only the dates listed for the current year are searched. Each record whose title,
            // text or tags contains the text, matched case-sensitively with ordinal comparison,
            // opens a modal result window in turn. IsStopSearch ends the loop early, and any
            // exception ends the search silently through the empty catch.
            try
            {
                foreach (clHistory.ReportData dr in history.lstDate.Items)
                {
                    if (dr.ReportDate.Contains(searchItem) || dr.ReportText.Contains(searchItem) || dr.Tags.Contains(searchItem))
                    {
                        var searchResWindow = new Frm_SearchResult();
                        this.Topmost = false;
                        searchResWindow.SearchForYear = history.SelectedYear.ToString();
                        searchResWindow.ReportTitle = dr.ReportDate;
                        searchResWindow.ReportText = dr.ReportText;
                        searchResWindow.Tags = dr.Tags;
                        searchResWindow.ShowDialog();
                        if (searchResWindow.IsStopSearch) break;
                        // Runs after the modal window has returned, before the search moves on to
                        // the next matching record.
                        searchResWindow.Close();
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
