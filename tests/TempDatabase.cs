using System;
using System.IO;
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

        public void Dispose()
        {
            MainQueries.Connection = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
