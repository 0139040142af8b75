/*
 * Window listing every stored recipient email address; a click on an entry keeps it selected and
 * closes the window, leaving it readable through SelectedRecipientEmail.
 */
using ReportManager.RMClasses.DataBaseWrapper;
using System.Data;
using System.Windows;
using System.Windows.Input;

namespace ReportManager.RMForms
{
    /// <summary>
    /// Логика взаимодействия для FrmRecipientsList.xaml
    /// </summary>
    public partial class FrmRecipientsList : Window
    {
        #region SelectedRecipientEmail

        /// <summary>
        /// The selected recipient email property
        /// </summary>
        public string SelectedRecipientEmail
        {
            get
            {
                // Reads as an empty string when nothing is selected.
                return lstRecipients.SelectedItem != null ? lstRecipients.SelectedItem.ToString() : "";
            }

            set
            {

                // A null value leaves the current selection as it is.
                if (value != null)
                    lstRecipients.SelectedItem = value;
            }
        }
        #endregion

        public FrmRecipientsList()
        {
            InitializeComponent();                
            this.LoadRecipientsData();
        }

        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void lstRecipients_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (lstRecipients.SelectedItem != null)
            {
                // Assigns the selected item to itself, so the selection is unchanged when the
                // window closes.
                this.SelectedRecipientEmail = lstRecipients.SelectedItem.ToString();

                this.Close();
            }
        }
        private void LoadRecipientsData()
        {
            // Cleared first so that loading again does not list each address twice.
            lstRecipients.Items.Clear();
            DataTable selectResult = MainQueries.LoadData(Properties.Resources.tblRecipients_colEmail, Properties.Resources.tblRecipients);


            foreach (DataRow rows in selectResult.Rows)
            {
                for (int i = 0; i < selectResult.Columns.Count; i++)
                {
                    // Adds one entry per cell; the query selects only the email column, so this is
                    // one entry per row.
                    this.lstRecipients.Items.Add(rows[i].ToString());
                }

            }
        }
    }
}
