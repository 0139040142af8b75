namespace ReportManager.RMForms
{
    using ReportManager.Properties;
    using ReportManager.RMClasses;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// Логика взаимодействия для clAbout.xaml
    /// </summary>

    public partial class clAbout
    {
        public string EmailAddress
        {
            // The "mailto:" prefix is always present, so Length is at least 7 and the check in
            // tbEmail_PreviewMouseDown always passes.
            get { return "mailto:" + Properties.Resources.tbEmailString; }
        }

        public string LicenseAgreement
        {
            get { return tbLicense.Text; }
        }

        /// <summary>
        /// Конструктор. Заполняет текст-боксы сведениями о программе и текстом лицензии
        /// </summary>
        public clAbout()
        {
            InitializeComponent();
            tbLicense.Text = Properties.Resources.LicenseText;
            tbApplicationName.Text = Properties.Resources.AppName;
            // The manager field initializer runs before the constructor body, so manager is
            // already set here even though it is declared below.
            tbVersion.Text = manager.GetAppVersion();
            tbDevelopedBy.Text = Properties.Resources.tbDevelopedByString;
            tbEmail.Text = Properties.Resources.tbEmailString;
            tbSite.Text = Properties.Resources.tbWebSiteString;
            tbCopyright.Text = manager.GetAppCopyright();
        }

        private RmManager manager = new RmManager();

        /// <summary>
        /// Обработчик событий клавиатуры/мыши. Делегирует событие вызова процесса сторонней программы.
        /// </summary>
        private void tbEmail_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EmailAddress.Length > 0) manager.RunProcess(EmailAddress);
        }

        private void tbSite_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike the email handler, the site address is passed as stored, with no prefix.
            manager.RunProcess(Properties.Resources.tbWebSiteString);
        }
    }
}
