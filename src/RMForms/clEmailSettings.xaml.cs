/*
 * User control for viewing and entering an email account's settings: name, address, password, SMTP
 * server and port, and whether SSL is used, each read and written through a property over its
 * field. The caller assigns EmailServerList and StandartEmailSettings, then calls LoadDataServers
 * and LoadStandartEmailSettings to fill the two lists. IsEnableMode switches between an editable
 * state for new settings and a read-only state in which only Apply is enabled. In the read-only
 * state, clicking a server in lstEmailServers, or calling SelectLastRecord, copies the selected
 * item's text into the name field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ReportManager.RMForms
{
    /// <summary>
    /// Логика взаимодействия для clEmailSettings.xaml
    /// </summary>
    /// 
    #region clEmailSettings
    public partial class clEmailSettings : UserControl
    {
        /// <summary>
        /// Must be assigned before LoadDataServers, which loops over it directly and throws on
        /// null.
        /// </summary>
        public List<string> EmailServerList;
        /// <summary>
        /// The same rule holds for LoadStandartEmailSettings.
        /// </summary>
        public List<string> StandartEmailSettings;

        #region ValuesProperty

        /// <summary>
        /// The email name property
        /// </summary>
        public string EmailName
        {
            get
            {
                return tbName.Text;
            }
            set
            {                
                tbName.Text = value;
            }
        }

        /// <summary>
        /// The email address property
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return tbEmail.Text;
            }

            set
            {                
                tbEmail.Text = value;
            }
        }

        /// <summary>
        /// The email password property
        /// </summary>
        public string Password
        {
            get
            {
                return tbPassword.Password;
            }

            set
            {                
                tbPassword.Password = value;
            }

        }

        /// <summary>
        /// The smpt server property
        /// </summary>
        public string SmtpServer
        {
            get
            {
                return tbSmtpServer.Text;
            }

            set
            {                
                tbSmtpServer.Text = value;
            }
        }

        /// <summary>
        /// The smpt port property; a port that is empty or not an integer reads as 0, which the
        /// fields check rejects.
        /// </summary>
        public int SmtpPort
        {
            get
            {
                int port;
                return int.TryParse(tbSmtpPort.Text, out port) ? port : 0;
            }

            set
            {                
                tbSmtpPort.Text = value.ToString();
                
            }
        }
       
        /// <summary>
        /// The is ssl property
        /// </summary>
        public bool IsSslUsed
        {
            get
            {
                // IsChecked is a nullable bool; Convert.ToBoolean turns a null into false.
                return Convert.ToBoolean(rbYes.IsChecked);
            }

            set
            {                
                // False checks rbNo rather than clearing rbYes.
                if (value)
                {
                    rbYes.IsChecked = true;

                } else
                {
                    rbNo.IsChecked = true;

                }
                
            }
        }

        /// <summary>
        /// The selected email server name property
        /// </summary>
        public string SelectedEmailServerName
        {
            get
            {
                return lstEmailServers.SelectedItem != null?lstEmailServers.SelectedItem.ToString():"";
            }
            set
            {                
                if (value != null)
                {
                    lstEmailServers.SelectedItem = value;
                    // The name field is then filled from the getter, so it shows whatever the list
                    // holds as selected after the assignment.
                    EmailName = SelectedEmailServerName;
                }
            }
        }

        /// <summary>
        /// The enable mode property
        /// </summary>
        public bool IsEnableMode
        {
            get
            {
                // Checks only the name and address boxes; the setter always changes them together
                // with the others.
                return tbName.IsReadOnly == false && tbEmail.IsReadOnly == false;
            }

            set
            {                
                if (value)
                {
                    lblNewEmailSettings.Content = Properties.Resources.clEmailSettings_lblNewEmailSettings;
                    tbName.IsReadOnly = false;
                    tbEmail.IsReadOnly = false;
                    tbPassword.IsEnabled = true;
                    tbSmtpServer.IsReadOnly = false;
                    tbSmtpPort.IsReadOnly = false;
                    rbYes.IsEnabled = true;
                    rbNo.IsEnabled = true;
                    // Apply is off while the fields are editable and on only in the read-only
                    // state.
                    btnApply.IsEnabled = false;


                }
                else
                {
                    lblNewEmailSettings.Content = Properties.Resources.clEmailSettings_lblDefaultEmailSettings;
                    tbName.IsReadOnly = true;
                    tbEmail.IsReadOnly = true;
                    tbPassword.IsEnabled = false;
                    tbSmtpServer.IsReadOnly = true;
                    tbSmtpPort.IsReadOnly = true;
                    rbYes.IsEnabled = false;
                    rbNo.IsEnabled = false;
                    btnApply.IsEnabled = true;


                }

            }
        }

        public bool IsFieldsEmpty
        {
            get
            {
                // True when every field is filled: a non-empty name, address, password and server,
                // and a port above 0, so a port of "0" or "x" gives false.
                return this.EmailName.Length > 0 && this.EmailAddress.Length > 0 && this.Password.Length > 0 && this.SmtpServer.Length > 0 && this.SmtpPort > 0;
            }
        }

        public object SelectedStandartEmailSettings
        {
            get
            {
                // Returns the selected item's text, or an empty string, though the property is
                // typed as object.
                return this.lstStandartEmailServers.SelectedItem != null ? this.lstStandartEmailServers.SelectedItem.ToString() : "";
            }
        }

        #endregion




        public clEmailSettings()
        {
            InitializeComponent();

        }


        public void ClearValues()
        {
            // A port of 0 is shown as "0", and SSL goes back to yes.
            EmailName = null;
            EmailAddress = null;
            Password = null;
            SmtpServer = null;
            SmtpPort = 0;
            IsSslUsed = true;
        }
        public void LoadDataServers()
        {
            // Clears the fields but not lstEmailServers, so a second call adds every server again.
            ClearValues();

            foreach (var item in EmailServerList)
            {
                lstEmailServers.Items.Add(item);

            }

        }

     


        public void SelectLastRecord()
        {
            if (lstEmailServers.Items.Count>0)
            {
               // Selects the last entry and then calls the click handler directly; the handler
               // never reads its null arguments, so the name is copied as on a click. The entry is
               // then scrolled into view.
               lstEmailServers.SelectedIndex = lstEmailServers.Items.Count - 1;
               lstEmailServers_MouseLeftButtonUp(null, null);
               lstEmailServers.ScrollIntoView(lstEmailServers.Items[lstEmailServers.Items.Count - 1]);
            }

        }

        public void LoadStandartEmailSettings()
        {

            // Appends without clearing the list first.
            foreach (var item in StandartEmailSettings)
            {
                lstStandartEmailServers.Items.Add(item);

            }
        }
       
   


        private void lstEmailServers_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // In enable mode a click leaves the name field alone, so a name being typed is not
            // overwritten.
            if (!IsEnableMode)
                EmailName = SelectedEmailServerName;
            else
            {
            }
        }
    }
    #endregion
}
