/*
 * Tests the history data: listing years, loading the reports filed under one year id, and the
 * import rule that titles a text file by the day and month of its last write and saves it only
 * when that title is new in the year and the text is not empty.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using ReportManager.Properties;
using ReportManager.RMClasses;
using ReportManager.RMClasses.DataBaseWrapper;
using Xunit;

namespace ReportManager.Tests
{
    /// <summary>
    /// The history tab of FrmSettings.
    /// </summary>
    public class HistoryTests
    {
        [Fact]
        public void YearsAndTheirReportsAreListed()
        {
            using (TempDatabase db = new TempDatabase())
            {
                MainQueries.SaveData(Resources.tblYears, 2000);
                // yearId is the current year's row, which the first assertion expects listed after
                // 2000.
                int yearId = db.ThisYear();
                // Filed under year id 1 rather than yearId, so LoadRecords by yearId must leave it
                // out.
                MainQueries.SaveData(Resources.tblReports, "01 - May", "old", "", 1);
                MainQueries.SaveData(Resources.tblReports, "02 - May", "text", "tags", yearId);

                Assert.Equal(new[] { "2000", DateTime.Now.ToString("yyyy") }, TempDatabase.Column(MainQueries.LoadData(Resources.tblYears_colYear, Resources.tblYears)));
                DataTable dt = MainQueries.LoadRecords(Resources.tblReports, Resources.tblReports_Year, yearId);
                DataRow dr = Assert.Single(dt.Rows.Cast<DataRow>());
                // FrmSettings.LoadDate builds clHistory.ReportData(id, date, text, tags, year) from these.
                Assert.Equal(new object[] { 2, "02 - May", "text", "tags", yearId },
                    new object[] { Convert.ToInt32(dr[0]), dr[1].ToString(), dr[2].ToString(), dr[3].ToString(), Convert.ToInt32(dr[4]) });
            }
        }

        [Fact]
        public void ImportedFileIsTitledFromItsLastWriteAndSavedOnce()
        {
            using (TempDatabase db = new TempDatabase())
            {
                int yearId = db.ThisYear();
                string file = Path.Combine(db.Folder, "report.txt");
                File.WriteAllText(file, "imported text");
                // The title uses the current culture's month name: 5 March gives "05 - March"
                // under English month names.
                DateTime written = new DateTime(DateTime.Now.Year, 3, 5, 10, 0, 0);
                File.SetLastWriteTime(file, written);

                // Two passes import the same file twice; the second finds the title already in
                // this year and saves nothing.
                for (int i = 0; i < 2; i++)
                {
                    DateTime dtLastChange = File.GetLastWriteTime(file);
                    string title = dtLastChange.ToString("dd - MMMM");
                    string text = new RmManager().ReadTxtFile(file);
                    if (MainQueries.SelectData(Resources.tblReports_ReportDate, Resources.tblReports, Resources.tblReports_ReportDate, title,
                        Resources.tblReports_Year, yearId).Rows.Count == 0 && text.Length > 0)
                        MainQueries.SaveData(Resources.tblReports, title, text, "", yearId);
                }

                Assert.Equal(new[] { written.ToString("dd - MMMM") }, TempDatabase.Column(MainQueries.LoadData(Resources.tblReports_ReportDate, Resources.tblReports)));
                Assert.Equal(new[] { "imported text" }, TempDatabase.Column(MainQueries.LoadData(Resources.tblReports_ReportText, Resources.tblReports)));
            }
        }
    }
}
