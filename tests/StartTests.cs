using System;
using System.Data;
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
            using (new TempDatabase())
            {
                string year = DateTime.Now.ToString("yyyy");
                Assert.Empty(MainQueries.GetID(Resources.tblYears, Resources.tblYears_colYear, year).Rows);

                MainQueries.SaveData(Resources.tblYears, Convert.ToInt32(year));

                DataTable id = MainQueries.GetID(Resources.tblYears, Resources.tblYears_colYear, year);
                Assert.Equal(1L, id.Rows[0][0]);
                Assert.Throws<SQLiteException>(() => MainQueries.LoadData("Id", "tblMissing"));
            }
        }
    }
}
