// Stand-in for WinForm.BrowseCtrl, a folder picker from the maker's library that can't be had:
// a text box with the folder and a button that opens FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace WinForm
{
    public class BrowseCtrl : UserControl
    {
        private readonly TextBox dirTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Button browseButton = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };

        public BrowseCtrl()
        {
            Height = dirTextBox.Height;
            Controls.Add(dirTextBox);
            Controls.Add(browseButton);
            browseButton.Click += OnBrowse;
        }

        public string SelectedDir
        {
            get { return dirTextBox.Text; }
            set { dirTextBox.Text = value; }
        }

        public string BrowseDirTitle { get; set; }

        public bool ShowNewFolderButton { get; set; }

        private void OnBrowse(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = BrowseDirTitle;
                dialog.ShowNewFolderButton = ShowNewFolderButton;
                dialog.SelectedPath = SelectedDir;
                if (dialog.ShowDialog(this) == DialogResult.OK) SelectedDir = dialog.SelectedPath;
            }
        }
    }
}
