/*
 * Recipient panel: a list of addresses filled from EmailList, with description and address boxes.
 * IsEnableMode switches between viewing, where a list click copies the selected address into the
 * box, and entering a new recipient, where the boxes are editable and Apply is disabled.
 * IsStringValid gives a basic format check of the typed address.
 */
namespace ReportManager.RMForms
{
    using ReportManager.Properties;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// Логика взаимодействия для clRecipeints.xaml
    /// </summary>
    public partial class clRecipeints
    {
        /// <summary>
        /// Must be assigned before LoadData is called, since LoadData iterates over it.
        /// </summary>
        public List<string> EmailList;

        public string Description
        {
            get { return tbRecipientDescription.Text; }
            set { tbRecipientDescription.Text = value; }
        }

        public string RecipienEmail
        {
            get { return tbSelectedRecipient.Text; }
            set { tbSelectedRecipient.Text = value; }
        }

        public string SelectedEmail
        {
            get { return lstRecipients.SelectedItem != null ? lstRecipients.SelectedItem.ToString() : ""; }
            set
            {
                // A null value is ignored; otherwise the address box is set to match the newly
                // selected item.
                if (value != null)
                {
                    lstRecipients.SelectedItem = value;
                    RecipienEmail = lstRecipients.SelectedItem.ToString();
                }
            }
        }

        public bool IsEnableMode
        {
            // True only when both boxes are editable, which is how the setter leaves them in edit
            // mode.
            get { return !tbRecipientDescription.IsReadOnly & !tbSelectedRecipient.IsReadOnly; }
            set
            {
                if (value == true)
                {
                    tbRecipientDescription.IsReadOnly = false;
                    tbSelectedRecipient.IsReadOnly = false;
                    lblNewRecipient.Content = Properties.Resources.lblNewRecipient;
                    // Apply stays disabled while a new recipient is being entered and is enabled
                    // again in view mode.
                    btnApply.IsEnabled = false;
                }
                else
                {
                    tbRecipientDescription.IsReadOnly = true;
                    tbSelectedRecipient.IsReadOnly = true;
                    lblNewRecipient.Content = Properties.Resources.lblRecipient;
                    btnApply.IsEnabled = true;
                }
            }
        }

        public bool IsStringValid
        {
            get { return RecipienEmail.Contains("@") & RecipienEmail.Contains("."); }
        }

        public clRecipeints()
        {
            InitializeComponent();
        }

        private void lstRecipients_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // In edit mode a list click leaves the typed address untouched.
            if (!IsEnableMode)
                RecipienEmail = SelectedEmail;
            else
            {
                // Режим редактирования значений - независимо от выбранного элемента listbox
            }
        }


        public void ClearValues()
        {
            Description = null;
            RecipienEmail = null;
        }

        public void LoadData()
        {
            // The boxes are cleared but existing list items are not, so repeated calls add the
            // addresses again.
            ClearValues();
            foreach (string email in EmailList)
            {
                lstRecipients.Items.Add(email);
            }
        }


        public void SelectLastRecord()
        {
            if (lstRecipients.Items.Count > 0)
            {
                lstRecipients.SelectedIndex = lstRecipients.Items.Count - 1;
                // The handler is called directly with null arguments, which it does not use, so
                // the address box follows the selection when not in edit mode.
                lstRecipients_MouseLeftButtonUp(null, null);
                lstRecipients.ScrollIntoView(lstRecipients.Items[lstRecipients.Items.Count - 1]);
            }
        }
    }
}
