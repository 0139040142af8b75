/*
 * Tests start-up queries against a fresh database from TempDatabase. They cover adding the current
 * year and finding its id, and listing this year's report dates before reading the text and keys
 * of the newest one.
 */
using System;
using System.Linq;
using ReportManager.Properties;
using ReportManager.RMClasses.DataBaseWrapper;
using Xunit;

namespace ReportManager.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewDatabaseTakesTheYearAndFindsItsId()
        {
            // TempDatabase points MainQueries.Connection at a new file and clears it on dispose.
            using (new TempDatabase())
            {
                string year = DateTime.Now.ToString("yyyy");
                // A fresh database has no row for the current year.
                Assert.Empty(MainQueries.GetID(Resources.tblYears, Resources.tblYears_colYear, year).Rows);

                MainQueries.SaveData(Resources.tblYears, Convert.ToInt32(year));

                // The first year row inserted gets id 1.
                Assert.Equal(new[] { "1" }, TempDatabase.Column(MainQueries.GetID(Resources.tblYears, Resources.tblYears_colYear, year)));
                // A query on an unknown table throws rather than returning an empty table.
                Assert.Throws<SQLiteException>(() => MainQueries.LoadData("Id", "tblMissing"));
            }
        }

        [Fact]
        public void ThisYearsDatesAreListedAndTheNewestIsShown()
        {
            using (TempDatabase db = new TempDatabase())
            {
                // Inserting 2000 first makes this year's id 2, so year id 1 below belongs to 2000.
                MainQueries.SaveData(Resources.tblYears, 2000);
                int yearId = db.ThisYear();
                // This report is filed under 2000 and must not be listed.
                MainQueries.SaveData(Resources.tblReports, "03 - May", "last year", "", 1);
                MainQueries.SaveData(Resources.tblReports, "01 - May", "first", "a", yearId);
                MainQueries.SaveData(Resources.tblReports, "02 - May", "second", "b", yearId);

                string[] dates = TempDatabase.Column(MainQueries.LoadData(Resources.tblReports_ReportDate, Resources.tblReports, Resources.tblReports_Year, yearId));

                Assert.Equal(new[] { "01 - May", "02 - May" }, dates);
                // dates.Last() is "02 - May", so the lookup by date and year id returns that
                // report's text, and then its keys below.
                Assert.Equal(new[] { "second" }, TempDatabase.Column(MainQueries.SelectData(Resources.tblReports_ReportText,
                    Resources.tblReports, Resources.tblReports_ReportDate, dates.Last(), Resources.tblReports_Year, yearId)));
                Assert.Equal(new[] { "b" }, TempDatabase.Column(MainQueries.SelectData(Resources.tblReports_Keys,
                    Resources.tblReports, Resources.tblReports_ReportDate, dates.Last(), Resources.tblReports_Year, yearId)));
            }
        }
    }
}
