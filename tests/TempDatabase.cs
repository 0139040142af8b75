using System;
using System.Data;
using System.IO;
using System.Linq;
using ReportManager.RMClasses.DataBaseWrapper;

namespace ReportManager.Tests
{
    /// <summary>
    /// A new Data.db in a temp folder, opened as FrmMain.ManagedConnection opens it.
    /// </summary>
    public class TempDatabase : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "rm-" + Guid.NewGuid().ToString("N"));

        public TempDatabase()
        {
            Directory.CreateDirectory(Folder);
            SQLite sqlite = new SQLite();
            sqlite.OpenDatabase(Path.Combine(Folder, Properties.Resources.DBName));
            MainQueries.Connection = sqlite;
        }

        /// <summary>
        /// Adds this year's row, as FrmMain.CheckCurrentYear does on the first start in a year, and
        /// gives its id, as FrmMain.GetYearID reads it.
        /// </summary>
        public int ThisYear()
        {
            string year = DateTime.Now.ToString("yyyy");
            MainQueries.SaveData(Properties.Resources.tblYears, Convert.ToInt32(year));
            return Convert.ToInt32(Column(MainQueries.GetID(Properties.Resources.tblYears, Properties.Resources.tblYears_colYear, year)).Last());
        }

        /// <summary>
        /// The first column of every row, as the forms fill their lists.
        /// </summary>
        public static string[] Column(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => row[0].ToString()).ToArray();
        }

        public void Dispose()
        {
            MainQueries.Connection = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
