using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Hex_Converter;
using Microsoft.Win32;
using System.Text;
using System.Net;
using System.Net.Mail;

namespace ReportManager.RMClasses
{
    /// <summary>
    /// Report Manager main function library, contains application infomations, file, email, password management functions.
    /// </summary>
    public class RmManager
    {
        /// <summary>
        /// Geting version from Assembly.
        /// </summary>
        /// <returns>Type of string, returns with application version.</returns>
        public string GetAppVersion()
        {
            Assembly info = Assembly.GetExecutingAssembly();
            string version = info.GetName().Version.ToString();
            return version;
        }

        /// <summary>
        /// Geting copyritght from Assebly.
        /// </summary>
        /// <returns>Type of string, returns with application copyright.</returns>
        public string GetAppCopyright()
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (customAttributes.Length == 0)
                return "";
            else
                return ((AssemblyCopyrightAttribute)(customAttributes[0])).Copyright;
        }

        /// <summary>
        /// Export function for file management. Saving report.
        /// </summary>
        /// <param name="title">Report title.</param>
        /// <param name="text">Report body, main report text.</param>
        /// <param name="tags">Report tags.</param>
        public void ExportTxtFile(string title, string text, string tags)
        {
            SaveFileDialog _fileExport = new SaveFileDialog();
            // The report title becomes the suggested file name; DefaultExt adds ".txt" when the
            // user types none.
            _fileExport.FileName = title;
            _fileExport.Title = "Save " + title;
            _fileExport.DefaultExt = "txt";
            _fileExport.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            _fileExport.RestoreDirectory = true;

            // ShowDialog returns a nullable bool, so only an explicit true writes the file; cancel
            // writes nothing.
            if (_fileExport.ShowDialog() == true)
            {
                // StreamWriter overwrites an existing file and writes UTF-8; an exception here
                // leaves the file unclosed.
                TextWriter _file = new StreamWriter(_fileExport.FileName);
                // The layout is "Title : ", two blank lines, the text, two blank lines, then "Tags
                // : ".
                _file.WriteLine("Title : " + title + "\n\n"+ text + "\n\nTags : " + tags);
                _file.Close();
            }
        }

        /// <summary>
        /// Reading file.
        /// </summary>
        /// <param name="filePath">File path for reading.</param>
        /// <returns>Contents in string.</returns>
        public string ReadTxtFile(string filePath)
        {
            // Reads the whole file into memory; a missing path throws before anything is returned.
            TextReader reader = new StreamReader(filePath);
            string sText = reader.ReadToEnd();
            reader.Close();

            return sText;
        }
        
        /// <summary>
        /// Function for runing process.
        /// </summary>
        /// <param name="text">pathway to file.</param>
        public void RunProcess(string text)
        {
            // The string is handed to the shell, so a file path opens in its associated program.
            Process.Start(text);
        }
        
        /// <summary>
        /// Sending email function.
        /// </summary>
        /// <param name="SmtpServer">use for setting Smtp server.</param>
        /// <param name="SmtpPort">use for setting Smtp port.</param>
        /// <param name="IsSSL">set on/off ssl.</param>
        /// <param name="From">from whom sending e-mail, sender e-mail address.</param>
        /// <param name="To">email adress of recipient.</param>
        /// <param name="Subject">e-mail subject.</param>
        /// <param name="Body">body of e-mail.</param>
        /// <param name="Password">Represents your email accounts password, sender password.</param>
        public void SendEmail(string SmtpServer, int SmtpPort, bool IsSSL, string From, string To, string Subject, string Body, string Password)
        {
             using (MailMessage m = new MailMessage())
             // The port is set after construction because this SmtpClient constructor takes only
             // the host.
             using (SmtpClient sc = new SmtpClient(SmtpServer))
             {
                 m.From = new MailAddress(From);
                 // To holds a single address; Add throws on an empty or malformed address.
                 m.To.Add(To);
                 m.Subject = Subject;
                 m.Body = Body;
                 m.SubjectEncoding = Encoding.UTF8;
                 m.BodyEncoding = Encoding.UTF8;
                 sc.Port = SmtpPort;
                 // The sender address doubles as the login name, so the account must accept its full
                 // e-mail as user name.
                 sc.Credentials = new NetworkCredential(From, Password);
                 sc.EnableSsl = IsSSL;
                 // Send blocks the caller until the server answers and throws on failure; the client
                 // and the message are disposed either way.
                 sc.Send(m);
             }
        }

        /// <summary>
        /// Encrypting main password.
        /// </summary>
        /// <param name="password">user password with password what need to encypt.</param>
        /// <returns>Encrypted password.</returns>
        public string EncyptPassword(string password)
        {
            HexConverter converter = new HexConverter();
            // The argument is passed by ref, so the converter may change the local copy, but the
            // caller's string is untouched.
            return converter.PasswordEncription(ref password);
        }

        /// <summary>
        /// Decrypting login password.
        /// </summary>
        /// <param name="password">user password with enctrypted password what need to decypt.</param>
        /// <returns>Decrypted password.</returns>
        public string DecriptPassword(string password)
        {
            HexConverter converter = new HexConverter();
            return converter.PasswordDecription(ref password);
        }

        /// <summary>
        /// Printing function for text print. Prints host information.
        /// </summary>
        /// <param name="headerText">use for title printing.</param>
        /// <param name="bodyText">print body, main text.</param>
        /// <param name="bottomText">bottom text.</param>
        public void Print(string headerText, string bodyText, string bottomText)
        {
            string printText =headerText + "\n\n" +bodyText + "\n\n" + bottomText + "\n\n-------------------------------------------------\n" + Properties.Resources.Msg_PrintedWithRM + " v: " + GetAppVersion() + "\n" + GetAppCopyright();
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                TextBlock textBlock = new TextBlock();
                textBlock.Margin = new Thickness(20, 20, 20, 20);
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.TextWrapping = TextWrapping.Wrap;
                textBlock.FontSize = 12;
                textBlock.Text = printText;
                // The TextBlock is never placed in a window, so it is measured and arranged on the
                // printable area here; unlaid out, it would print as a blank page.
                textBlock.Measure(new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight));
                textBlock.Arrange(new Rect(textBlock.DesiredSize));
                printDialog.PrintVisual(textBlock, "Printing");
            }
        }
    }
}
