/*
 * Tests report rows keyed by date title and year id: a new report saved under today's title, an
 * edit touching just one date of one year, and the search over date, text and tags within one
 * year. Each test gets its own TempDatabase and a current-year id from ThisYear.
 */
using System;
using ReportManager.Properties;
using ReportManager.RMClasses.DataBaseWrapper;
using Xunit;

namespace ReportManager.Tests
{
    /// <summary>
    /// FrmNewReport (new and edit mode) and FrmMain's search.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Titles matching both the given date title and year id; an empty array means no report
        /// for that day in that year.
        /// </summary>
        private static string[] Dates(string title, int yearId)
        {
            return TempDatabase.Column(MainQueries.SelectData(Resources.tblReports_ReportDate, Resources.tblReports,
                Resources.tblReports_ReportDate, title, Resources.tblReports_Year, yearId));
        }

        private static string[] Text(string title, int yearId)
        {
            return TempDatabase.Column(MainQueries.SelectData(Resources.tblReports_ReportText, Resources.tblReports,
                Resources.tblReports_ReportDate, title, Resources.tblReports_Year, yearId));
        }

        [Fact]
        public void NewReportIsSavedOnceUnderTodaysTitle()
        {
            using (TempDatabase db = new TempDatabase())
            {
                int yearId = db.ThisYear();
                string title = DateTime.Now.ToString("dd - MMMM");
                // Same title under the next year id, to show the lookup below stays within yearId.
                MainQueries.SaveData(Resources.tblReports, title, "last year's", "", yearId + 1);
                Assert.Empty(Dates(title, yearId));

                MainQueries.SaveData(Resources.tblReports, title, "It's done", "work", yearId);

                Assert.Equal(new[] { title }, Dates(title, yearId));
                Assert.Equal(new[] { "It's done" }, Text(title, yearId));
            }
        }

        [Fact]
        public void EditChangesOnlyThatDateOfThatYear()
        {
            using (TempDatabase db = new TempDatabase())
            {
                int yearId = db.ThisYear();
                MainQueries.SaveData(Resources.tblReports, "01 - May", "old", "t", yearId);
                MainQueries.SaveData(Resources.tblReports, "02 - May", "other day", "t", yearId);
                MainQueries.SaveData(Resources.tblReports, "01 - May", "other year", "t", yearId + 1);

                // Sets text and tags where the date is 01 - May and the year is yearId; the checks
                // below show the other date and the other year keep their text.
                MainQueries.UpdateData(Resources.tblReports, Resources.tblReports_ReportText, "new", Resources.tblReports_Keys, "t2",
                    Resources.tblReports_ReportDate, "01 - May", Resources.tblReports_Year, yearId);

                Assert.Equal(new[] { "new" }, Text("01 - May", yearId));
                Assert.Equal(new[] { "t2" }, TempDatabase.Column(MainQueries.SelectData(Resources.tblReports_Keys, Resources.tblReports,
                    Resources.tblReports_ReportDate, "01 - May", Resources.tblReports_Year, yearId)));
                Assert.Equal(new[] { "other day" }, Text("02 - May", yearId));
                Assert.Equal(new[] { "other year" }, Text("01 - May", yearId + 1));
            }
        }

        [Fact]
        public void SearchMatchesDatePrefixTextOrTagsOfThisYear()
        {
            using (TempDatabase db = new TempDatabase())
            {
                int yearId = db.ThisYear();
                MainQueries.SaveData(Resources.tblReports, "01 - May", "alpha", "x", yearId);
                MainQueries.SaveData(Resources.tblReports, "12 - June", "beta", "gamma", yearId);
                MainQueries.SaveData(Resources.tblReports, "01 - June", "alpha", "gamma", yearId + 1);
                // Searches the date, text and tags columns for the same item, limited to yearId.
                Func<string, string[]> search = item => TempDatabase.Column(MainQueries.SearchData(Resources.tblReports_ReportDate,
                    Resources.tblReports, Resources.tblReports_ReportDate, item, Resources.tblReports_ReportText, item,
                    Resources.tblReports_Keys, item, Resources.tblReports_Year, yearId));

                // "01" finds only 01 - May: 01 - June has the same prefix but another year.
                Assert.Equal(new[] { "01 - May" }, search("01"));
                Assert.Equal(new[] { "01 - May" }, search("lph"));
                Assert.Equal(new[] { "12 - June" }, search("amm"));
                // "June" finds nothing: 12 - June does not start with it, so the date is matched
                // by prefix, while text and tags matched inner parts such as lph and amm; 01 -
                // June is another year.
                Assert.Empty(search("June"));
            }
        }
    }
}
