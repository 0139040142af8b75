using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using ReportManager.RMClasses;


namespace ReportManager.RMForms
{
    public partial class FrmInfo : System.Windows.Window
    {
        public string EmailAddress
        {
            // Prepends the mailto scheme to the bare address shown in tbEmail.
            get { return "mailto:" + Properties.Resources.tbEmailString; }            
        }

        private RmManager manager = new RmManager();
        public FrmInfo()
        {
            InitializeComponent();
            tbLicense.Text = Properties.Resources.LicenseText;
            
            tbApplicationName.Text = Properties.Resources.AppName;
            tbVersion.Text = manager.GetAppVersion();
            tbDevelopedBy.Text = Properties.Resources.tbDevelopedByString;
            tbEmail.Text = Properties.Resources.tbEmailString;
            tbSite.Text = Properties.Resources.tbWebSiteString;
            tbCopyright.Text = manager.GetAppCopyright();
        }

        private void MainLayoutTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is held, so other buttons are ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between maximized and normal; the tooltip is then set to name what the next
            // click will do.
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

        private void tbEmail_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (EmailAddress.Length > 0)
                manager.RunProcess(EmailAddress);
        }

        private void tbSite_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Passes the site string as shown in tbSite, with no scheme added.
            manager.RunProcess(Properties.Resources.tbWebSiteString);
        }
    }
}
