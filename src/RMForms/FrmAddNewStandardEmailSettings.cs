/*
 * Window code for managing named standard mail server settings (name, SMTP server, port, SSL flag)
 * stored in a database table through MainQueries. LoadEmailSettings fills the list, and clicking
 * an item runs ReadStandartEmailSet, which fills the fields for that name. Two flags, _isEditMode
 * and IsNewMode, set the form's state, and UpdateView must run after they change so the read-only
 * fields, buttons and list match that state. Save either updates the row matched by name, or
 * inserts a new row when the name is not yet stored, then reloads the list.
 */
namespace ReportManager.RMForms
{
    using ReportManager.RMClasses.DataBaseWrapper;
    using ReportManager.Properties;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// Логика взаимодействия для FrmAddNewStandardEmailSettings.xaml
    /// </summary>
    public partial class FrmAddNewStandardEmailSettings
    {
        // Приватные свойства
        
        private bool _isEditMode = false;
        
        /// <summary>
        /// Set by btnNew_Click and cleared after a successful insert or a cancel; UpdateView tests
        /// _isEditMode first, so the edit layout wins if both flags are true.
        /// </summary>
        public bool IsNewMode = false;
        
        private string EmailName
        {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }
        
        private string EmailSmtpServer
        {
            get { return tbSmtpServer.Text;  }
            set { tbSmtpServer.Text = value; }
        }
        
        private int EmailSmtpPort
        {
            get
            {
                int port;
                // Text that is not an integer gives 0, e.g. "25a" -> 0, and "-5" gives -5; both
                // fail the port > 0 check in btnSave_Click, so nothing is saved.
                return int.TryParse(tbSmtpPort.Text, out port) ? port : 0;
            }
            set { tbSmtpPort.Text = value.ToString(); }
        }
        
        private bool IsSslUsed
        {
            // IsChecked is a nullable bool; Convert.ToBoolean turns a null state into false.
            get { return Convert.ToBoolean(rbYes.IsChecked); }
            set
            {
                // Only one of the two buttons is ever checked here; the other is never unchecked
                // directly.
                if (value == true) rbYes.IsChecked = true;
                else rbNo.IsChecked = true;
            }
        }

        // Публичные свойства

        public object SelectedStandartEmailSettings
        {
            // Always returns a string, an empty one when nothing is selected, so callers can call
            // ToString().Length without a null check.
            get { return lstStandartEmailServers.SelectedItem != null ? lstStandartEmailServers.SelectedItem.ToString() : ""; }
        }
        
        // Конструктор
        
        public FrmAddNewStandardEmailSettings()
        {
            this.InitializeComponent();
            // The list is filled before UpdateView sets its enabled state; the click handler is
            // attached here in code.
            LoadEmailSettings();
            UpdateView();
            lstStandartEmailServers.MouseLeftButtonUp += lstEmailServers_MouseLeftButtonUp;
        }
        
        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed) 
            {
                this.DragMove();
            }
        }

        private void lstEmailServers_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // An empty selection skips the database reads, so the fields keep their values.
            if (SelectedStandartEmailSettings.ToString().Length > 0) ReadStandartEmailSet(SelectedStandartEmailSettings.ToString());
        }
        
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
                btnMax.ToolTip = Properties.Resources.btnMaximize;
            }
            else
            {
                this.WindowState = WindowState.Maximized;
                btnMax.ToolTip = Properties.Resources.btnRestoreDown;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            _isEditMode = false;
            // UpdateView runs before ClearFields, so the name box is already editable and focused
            // when the fields are emptied.
            IsNewMode = true;
            UpdateView();
            ClearFields();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Saving needs a name, a server and a port above 0; if that fails, or if the name
            // already exists in new mode, nothing is written and no message is shown.
            if (EmailName.Length > 0 && EmailSmtpServer.Length > 0 && EmailSmtpPort > 0)
            {
                if (_isEditMode)
                {
                    // UpdateRecord shows its own errors and does not rethrow, so edit mode is
                    // cleared even when the update fails.
                    UpdateRecord();
                    _isEditMode = false;
                }
                else if (IsNewMode && CheckDataPresents(EmailName) == false)
                {
                    // A failed insert keeps new mode and the typed fields.
                    if (!SaveStandardSettings()) return;
                    // The list is reloaded and its last item selected, which also reads that
                    // item's stored values back into the fields.
                    LoadEmailSettings();
                    SelectLastRecord();
                    IsNewMode = false;
                }
            }

            // Runs on every path, including failed validation, where the modes are left unchanged.
            UpdateView();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedStandartEmailSettings.ToString().Length > 0)
            {
                if (CustomMessageBox.Show(Properties.Resources.MsgString_Delete + "\n" + SelectedStandartEmailSettings, Properties.Resources.FrmStandartEmailSet_Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Delete errors are shown inside DeleteSelectedEmailSettings, and the list is
                    // still reloaded and the fields cleared afterwards.
                    DeleteSelectedEmailSettings(SelectedStandartEmailSettings.ToString());
                    LoadEmailSettings();
                    ClearFields();
                }
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            _isEditMode = true;
            UpdateView();
            // UpdateRecord finds the row by name, so the name must not change while editing.
            tbName.IsReadOnly = true;
        }

        private void btnCloseForm_Click(object sender, RoutedEventArgs e)
        {
            // In edit or new mode this button only returns to browsing and does not restore
            // earlier field values; otherwise it closes the window.
            if (_isEditMode || IsNewMode)
            {
                _isEditMode = false;
                IsNewMode = false;
                UpdateView();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Возвращает значение, указывающее, имеются ли запрашиваемые данные в таблице. True - данные имеются. False - данные отсутствуют.
        /// </summary>
        /// <param name="value">Искомое значение</param>
        /// <returns>True, если данные есть, False - отсутствуют</returns>
        private bool CheckDataPresents(string value)
        {
            List<string> checkedValues = new List<string>();
            // Selects the name column of the rows whose name equals value; each cell of each row
            // is collected, so one match with one column gives a count of 1 and returns true.
            DataTable dataTable = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_Name, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, value);
            foreach (DataRow dr in dataTable.Rows)
            {
                for (int i = 0; i < dataTable.Columns.Count; i++) 
                    checkedValues.Add(dr[i].ToString());
            }

            return checkedValues.Count > 0;
        }
        
        /// <summary>
        /// Сохранение введенных данных.
        /// </summary>
        private bool SaveStandardSettings()
        {
            try
            {
                // Returning false instead of rethrowing lets btnSave_Click keep new mode and the
                // typed values after a failure.
                MainQueries.SaveData(Properties.Resources.tblStandartEmailSettings, EmailName, EmailSmtpServer, EmailSmtpPort, IsSslUsed);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        
        /// <summary>
        /// Выгружает сохраненные настройки стандартных почтовых серверов
        /// </summary>
        private void LoadEmailSettings()
        {
            // Every cell of every returned row becomes a list item, so with only the name column
            // loaded there is one item per record.
            lstStandartEmailServers.Items.Clear();
            DataTable dataTable = MainQueries.LoadData(Properties.Resources.tblStandartEmailSettings_Name, Properties.Resources.tblStandartEmailSettings );
            foreach (DataRow dr in dataTable.Rows)
            {
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    lstStandartEmailServers.Items.Add(dr[i].ToString());
                }
            }
        }

        /// <summary>
        /// Удаляет запись по выбранному значению
        /// </summary>
        /// <param name="selectedEmailServer">Значение названия Email сервера</param>
        private void DeleteSelectedEmailSettings(string selectedEmailServer)
        {
            try
            {
                // The row is matched on the name column only.
                MainQueries.DeleteRecord(Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, selectedEmailServer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        
        /// <summary>
        /// Обновление внешнего вида
        /// </summary>
        public void UpdateView()
        {
            // Edit mode is checked first; new mode differs only in an editable name box that gets
            // focus.
            if (_isEditMode)
            {
                tbName.IsReadOnly = true;
                tbSmtpPort.IsReadOnly = false;
                tbSmtpServer.IsReadOnly = false;
                rbYesNo.IsEnabled = true;
                btnNew.IsEnabled = false;
                btnEdit.IsEnabled = false;
                btnDelete.IsEnabled = false;
                btnSave.IsEnabled = true;
                lstStandartEmailServers.IsEnabled = false;
            }
            else if (IsNewMode)
            {
                tbName.IsReadOnly = false;
                tbName.Focus();
                tbSmtpPort.IsReadOnly = false;
                tbSmtpServer.IsReadOnly = false;
                rbYesNo.IsEnabled = true;
                btnNew.IsEnabled = false;
                btnEdit.IsEnabled = false;
                btnDelete.IsEnabled = false;
                btnSave.IsEnabled = true;
                lstStandartEmailServers.IsEnabled = false;
            }
            else
            {
                // The browsing state: fields read-only, list and New, Edit and Delete enabled,
                // Save disabled.
                tbName.IsReadOnly = true;
                tbSmtpPort.IsReadOnly = true;
                tbSmtpServer.IsReadOnly = true;
                rbYesNo.IsEnabled = false;
                btnNew.IsEnabled = true;
                btnEdit.IsEnabled = true;
                btnDelete.IsEnabled = true;
                btnSave.IsEnabled = false;
                lstStandartEmailServers.IsEnabled = true;
            }
        }

        /// <summary>
        /// Очистка полей
        /// </summary>
        private void ClearFields()
        {
            // The SSL choice is not reset, and the port box shows "0" after clearing.
            EmailName = null;
            EmailSmtpServer = null;
            EmailSmtpPort = 0;
        }
        
        /// <summary>
        /// Выбирает последний записанный в таблицу элемент
        /// </summary>
        private void SelectLastRecord()
        {
            if (lstStandartEmailServers.Items.Count > 0)
            {
                // The click handler is called directly with null arguments, which it does not use,
                // to load the fields for the selected item.
                lstStandartEmailServers.SelectedIndex = lstStandartEmailServers.Items.Count - 1;
                lstEmailServers_MouseLeftButtonUp(null, null);
                lstStandartEmailServers.ScrollIntoView(lstStandartEmailServers.Items[lstStandartEmailServers.Items.Count - 1]);
            }
        }
        
        private void ReadStandartEmailSet(string EmailSettings)
        {
            // Each value comes from its own query; with several matching rows the last one wins,
            // and with none the field keeps its previous value.
            EmailName = EmailSettings;
            DataTable dataTable_EmailSmtpServer = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_SmtpServer, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, EmailSettings);
            foreach (DataRow dr in dataTable_EmailSmtpServer.Rows)
                EmailSmtpServer = dr[0].ToString();
            
            DataTable dataTable_EmailSmtpPort = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_SmtpPort, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, EmailSettings);
            foreach (DataRow dr in dataTable_EmailSmtpPort.Rows)
                EmailSmtpPort = Convert.ToInt32(dr[0]);
            
            DataTable dataTable_EmailSmtpSSL = MainQueries.SelectData(Properties.Resources.tblStandartEmailSettings_IsSSL, Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_Name, EmailSettings);
            foreach (DataRow dr in dataTable_EmailSmtpSSL.Rows)
                IsSslUsed = Convert.ToBoolean(dr[0]);
        }
        
        /// <summary>
        /// обновляет запись данных в БД.
        /// </summary>
        private void UpdateRecord()
        {
            try
            {
                // Server, port and SSL are passed as column and value pairs, and the name pair
                // passed last selects the row.
                MainQueries.UpdateData(Properties.Resources.tblStandartEmailSettings, Properties.Resources.tblStandartEmailSettings_SmtpServer, EmailSmtpServer,
                                          Properties.Resources.tblStandartEmailSettings_SmtpPort, EmailSmtpPort, Properties.Resources.tblStandartEmailSettings_IsSSL, IsSslUsed,
                                          Properties.Resources.tblStandartEmailSettings_Name, EmailName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
