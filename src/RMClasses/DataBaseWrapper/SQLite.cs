using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace ReportManager.RMClasses.DataBaseWrapper
{
    /// <summary>
    /// Соединение с файлом БД, через которое MainQueries выполняет запросы
    /// </summary>
    public class SQLite
    {
        private SQLiteConnection connection;

        //Открывает файл БД; новый файл создается по схеме Schema.sql, лежащей рядом с программой
        public void OpenDatabase(string fileName)
        {
            bool isNew = !File.Exists(fileName);
            connection = new SQLiteConnection("Data Source=" + fileName);
            connection.Open();
            if (isNew)
            {
                string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                using (SQLiteCommand command = new SQLiteCommand(schema, connection))
                    command.ExecuteNonQuery();
            }
        }

        //Выполняет запрос; возвращает строки SELECT, для остальных запросов - пустую таблицу
        public DataTable ExecuteQuery(string query)
        {
            DataTable table = new DataTable();
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                using (DbDataReader reader = command.ExecuteReader())
                    table.Load(reader);
            }
            catch (DbException e)
            {
                throw new SQLiteException(e.Message);
            }
            return table;
        }
    }
}
