/*
 * Tests the stored e-mail accounts, SMTP presets and recipients through MainQueries, plus one full
 * send through RmManager.SendEmail to a local SmtpSink, each test on its own TempDatabase held by
 * a using block. Each test saves rows, changes them, then reads them back through LoadData or
 * SelectData and compares the values, often flattened by TempDatabase.Column. The default account
 * and recipient are marked by an IsSelected flag set in two steps: clear it on every row, then set
 * it on one row by its key, so exactly one row stays flagged.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using ReportManager.Properties;
using ReportManager.RMClasses;
using ReportManager.RMClasses.DataBaseWrapper;
using Xunit;

namespace ReportManager.Tests
{
    /// <summary>
    /// FrmSendReport and the e-mail tab of FrmSettings.
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// RmManager.
        /// </summary>
        private readonly RmManager manager = new RmManager();

        /// <summary>
        /// Returns the last value of the column among rows whose IsSelected flag is true; with no
        /// flagged row the array is empty and the index -1 throws.
        /// </summary>
        private string Selected(string column, string table)
        {
            string[] values = TempDatabase.Column(MainQueries.LoadData(column, table, Resources.tblEmailSettings_IsSelected, true));
            return values[values.Length - 1];
        }

        [Fact]
        public async Task SendReadsTheSelectedRecipientAndAccountAndDelivers()
        {
            using (new TempDatabase())
            {
                SmtpSink sink = new SmtpSink();
                MainQueries.SaveData(Resources.tblRecipients, "boss@example.com", "Boss", false);
                MainQueries.SaveData(Resources.tblRecipients, "team@example.com", "Team", true);
                // The unselected account points at the reserved .invalid domain and port 1, so
                // reading it instead of the selected Work row would give no connection to the
                // sink.
                MainQueries.SaveData(Resources.tblEmailSettings, "Home", "home@example.com", manager.EncyptPassword("x"), "smtp.invalid", 1, true, false);
                MainQueries.SaveData(Resources.tblEmailSettings, "Work", "me@example.com", manager.EncyptPassword("secret"), "127.0.0.1", sink.Port, false, true);
                string t = Resources.tblEmailSettings;

                // Arguments are server, port, SSL flag, sender, recipient, subject, body and the
                // decrypted password, each read from the selected rows as a string and converted
                // where needed.
                manager.SendEmail(Selected(Resources.tblEmailSettings_SmtpServer, t), Convert.ToInt32(Selected(Resources.tblEmailSettings_SmtpPort, t)),
                    Convert.ToBoolean(Selected(Resources.tblEmailSettings_IsSSL, t)), Selected(Resources.tblEmailSettings_Email, t),
                    Selected(Resources.tblRecipients_colEmail, Resources.tblRecipients), "Report 01.05.2026", "Done today",
                    manager.DecriptPassword(Selected(Resources.tblEmailSettings_Password, t)));

                // Completes with the text the sink received, which the assertions below search.
                string message = await sink.Message;
                Assert.Contains("From: me@example.com", message);
                Assert.Contains("To: team@example.com", message);
                Assert.Contains("Subject: Report 01.05.2026", message);
                // The body is expected Base64-encoded from its UTF-8 bytes, not as plain text.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Done today")), message);
            }
        }

        [Fact]
        public void AccountKeepsItsPasswordEncodedAndOneIsDefault()
        {
            using (new TempDatabase())
            {
                string t = Resources.tblEmailSettings;
                MainQueries.SaveData(t, "Home", "home@example.com", manager.EncyptPassword("pa55"), "smtp.home", 25, false, false);
                MainQueries.SaveData(t, "Work", "me@example.com", manager.EncyptPassword("x"), "smtp.work", 587, true, false);

                string[] stored = TempDatabase.Column(MainQueries.SelectData(Resources.tblEmailSettings_Password, t, Resources.tblEmailSettings_EmailName, "Home"));
                // The stored form is compared with an exact value, so any change to
                // EncyptPassword's output fails here; the next line checks DecriptPassword returns
                // the original.
                Assert.Equal(new[] { "70613535" }, stored);
                Assert.Equal("pa55", manager.DecriptPassword(stored[0]));

                // Work is flagged first and Home second; afterwards only Home is flagged, which
                // holds only if the clearing update reaches every row.
                foreach (string name in new[] { "Work", "Home" })
                {
                    MainQueries.UpdateData(t, Resources.tblRecipients_IsSelected, false);
                    MainQueries.UpdateData(t, Resources.tblEmailSettings_IsSelected, true, Resources.tblEmailSettings_EmailName, name);
                }
                Assert.Equal(new[] { "Home" }, TempDatabase.Column(MainQueries.LoadData(Resources.tblEmailSettings_EmailName, t, Resources.tblRecipients_IsSelected, true)));

                MainQueries.DeleteRecord(t, Resources.tblEmailSettings_EmailName, "Home");
                // DeleteRecord removes only the row whose name matches, leaving Work.
                Assert.Equal(new[] { "Work" }, TempDatabase.Column(MainQueries.LoadData(Resources.tblEmailSettings_EmailName, t)));
            }
        }

        [Fact]
        public void PresetIsSavedOnceUpdatedByNameAndDeleted()
        {
            using (new TempDatabase())
            {
                string t = Resources.tblStandartEmailSettings, name = Resources.tblStandartEmailSettings_Name;
                MainQueries.SaveData(t, "Gmail", "smtp.gmail.com", 587, true);
                MainQueries.SaveData(t, "Other", "smtp.other", 25, false);
                Assert.NotEmpty(MainQueries.SelectData(name, t, name, "Gmail").Rows);

                // Three column and value pairs change the server, port and SSL flag of the row
                // named Gmail; the Other row is checked below to be unchanged.
                MainQueries.UpdateData(t, Resources.tblStandartEmailSettings_SmtpServer, "smtp2.gmail.com", Resources.tblStandartEmailSettings_SmtpPort, 465,
                    Resources.tblStandartEmailSettings_IsSSL, false, name, "Gmail");

                Assert.Equal("smtp2.gmail.com", MainQueries.SelectData(Resources.tblStandartEmailSettings_SmtpServer, t, name, "Gmail").Rows[0][0]);
                // Convert is used because the value comes back as whatever CLR type the database
                // column yields rather than int.
                Assert.Equal(465, Convert.ToInt32(MainQueries.SelectData(Resources.tblStandartEmailSettings_SmtpPort, t, name, "Gmail").Rows[0][0]));
                Assert.False(Convert.ToBoolean(MainQueries.SelectData(Resources.tblStandartEmailSettings_IsSSL, t, name, "Gmail").Rows[0][0]));
                Assert.Equal("smtp.other", MainQueries.SelectData(Resources.tblStandartEmailSettings_SmtpServer, t, name, "Other").Rows[0][0]);

                MainQueries.DeleteRecord(t, name, "Gmail");
                Assert.Equal(new[] { "Other" }, TempDatabase.Column(MainQueries.LoadData(name, t)));
            }
        }

        [Fact]
        public void RecipientIsSavedOnceOneIsDefaultAndDeleted()
        {
            using (new TempDatabase())
            {
                string t = Resources.tblRecipients, email = Resources.tblRecipients_colEmail;
                MainQueries.SaveData(t, "boss@example.com", "Boss", false);
                // An empty description is accepted as a value.
                MainQueries.SaveData(t, "team@example.com", "", false);
                Assert.NotEmpty(MainQueries.SelectData(email, t, email, "boss@example.com").Rows);

                foreach (string address in new[] { "boss@example.com", "team@example.com" })
                {
                    MainQueries.UpdateData(t, Resources.tblRecipients_IsSelected, false);
                    MainQueries.UpdateData(t, Resources.tblEmailSettings_IsSelected, true, email, address);
                }
                Assert.Equal(new[] { "team@example.com" }, TempDatabase.Column(MainQueries.LoadData(email, t, Resources.tblRecipients_IsSelected, true)));
                Assert.Equal(new[] { "Boss" }, TempDatabase.Column(MainQueries.SelectData(Resources.tblRecipients_colDescription, t, email, "boss@example.com")));

                MainQueries.DeleteRecord(t, email, "boss@example.com");
                Assert.Equal(new[] { "team@example.com" }, TempDatabase.Column(MainQueries.LoadData(email, t)));
            }
        }
    }
}
