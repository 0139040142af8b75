/*
 * Builds SQL statements as text with string.Format and runs each one through the shared static
 * Connection, returning a DataTable for reads. Every string value goes through ConvertText, which
 * doubles single quotes, before it is wrapped in quotes. Table names, column names, integers and
 * booleans are written into the text as their plain ToString form. Each SaveData overload inserts
 * a null first value and then the given values in order, so it fits a table by column count and
 * position. Connection has to be assigned before any method here is called.
 */
using System;
using System.Data;

namespace ReportManager.RMClasses.DataBaseWrapper
{
    using System.Windows;

    /// <summary>
    /// Описывает структуру используемых запросов
    /// </summary>
    /// <see cref="SQLite"/>
    public class MainQueries
    {
       
        /// <summary>
        /// Shared by all methods here; each one calls ExecuteQuery on it without checking for null.
        /// </summary>
        public static SQLite Connection;
 

        //Запись новых данных в таблицу БД
        public static void SaveData(string table, string value1, string value2, string value3, int value4)
        {
            // With no column list, SQLite needs one value per column, so the target table has five
            // columns and the first one takes the null. The int is quoted like the strings, e.g.
            // '7'.
            string value = string.Format("INSERT INTO {0} VALUES (null, '{1}', '{2}', '{3}', '{4}')", table, ConvertText(value1), ConvertText(value2), ConvertText(value3), value4);
            Connection.ExecuteQuery(value);
        }

        //Запись новых данных в таблицу БД
        public static void SaveData(string table, string value1, string value2, bool value3)
        {
            // A bool is written by its ToString text, so true is stored as 'True' and false as
            // 'False'; LoadData and UpdateData write bools the same way.
            string value = string.Format("INSERT INTO {0} VALUES (null, '{1}', '{2}', '{3}')", table, ConvertText(value1), ConvertText(value2), value3);
            Connection.ExecuteQuery(value);
        }
       
        //Запись новых данных в таблицу БД
        public static void SaveData(string table, int value1)
        {
            // The int is left unquoted here, unlike in the other overloads.
            string value = string.Format("INSERT INTO {0} VALUES (null, {1})", table, value1);
            Connection.ExecuteQuery(value);
        }

       
        //Запись новых данных в таблицу БД
        public static void SaveData(string table, string value1, string value2, string value3, string value4, int value5, bool value6, bool value7)
        {
            // Eight columns: null, four escaped strings, the int and two bools, all quoted.
            string value = string.Format("INSERT INTO {0} VALUES (null, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}')", table, ConvertText(value1), ConvertText(value2), ConvertText(value3), ConvertText(value4), value5, value6, value7);
            Connection.ExecuteQuery(value);
        }

        //Запись новых данных в таблицу БД
        public static void SaveData(string table, string value1, string value2, int value3, bool value4)
        {
            string value = string.Format("INSERT INTO {0} VALUES (null, '{1}', '{2}', '{3}', '{4}')", table, ConvertText(value1), ConvertText(value2), value3, value4);
            Connection.ExecuteQuery(value);
        }

        //Обновление данных выбранной записи
        public static void UpdateData(String table, String column1, string value1, String column2, string value2, String column3, string value3, String column4, int value4)
        {
            // Only column1 and column2 are set; the third and fourth pairs form the WHERE filter,
            // and every matching row is updated.
            string value = string.Format(" UPDATE {0} SET {1} = '{2}', {3} = '{4}' WHERE {5} = '{6}' AND {7} = '{8}'", table, column1, ConvertText(value1), column2, ConvertText(value2), column3, ConvertText(value3), column4, value4);
            Connection.ExecuteQuery(value);

        }

        //Обновление данных выбранной записи
        public static void UpdateData(String table, String column1, bool value1, String column2, string value2)
        {
            // Sets one bool column on the rows where column2 equals the escaped string.
            string value = string.Format(" UPDATE {0} SET {1} = '{2}' WHERE {3} = '{4}'", table, column1, value1, column2, ConvertText(value2));
            Connection.ExecuteQuery(value);

        }

        //Обновление данных выбранной записи
        public static void UpdateData(String table, String column1, string value1, String column2, int value2, String column3, bool value3,  String column4, String value4)
        {
            // Three columns are set; the last pair is the filter.
            string value = string.Format(" UPDATE {0} SET {1} = '{2}', {3} = '{4}', {5} = '{6}' WHERE {7} = '{8}'", table, column1, ConvertText(value1), column2, value2, column3, value3, column4, ConvertText(value4));
            Connection.ExecuteQuery(value);

        }

        //Обновление данных выбранной записи
        public static void UpdateData(String table, String column1, bool value1)
        {
            // With no WHERE clause, every row of the table receives the value.
            string value = string.Format(" UPDATE {0} SET {1} = '{2}'", table, column1, value1);
            Connection.ExecuteQuery(value);

        }

        //Выборка данных из таблицы
        public static DataTable SelectData(string column1, string table, string column2, string value1, String column3, int value2)
        {

            // Both conditions must hold; the int is compared as quoted text, e.g. Year = '3'.
            string sqlstr = string.Format("SELECT {0} FROM {1} WHERE {2} = '{3}' AND {4} = '{5}' ", column1, table, column2, ConvertText(value1), column3, value2);
            return Connection.ExecuteQuery(sqlstr);

        }

        //Выборка данных из таблицы
        public static DataTable SelectData(string column1, string table, string column2, string value1)
        {

            string sqlstr = string.Format("SELECT {0} FROM {1} WHERE {2} = '{3}' ", column1, table, column2, ConvertText(value1));
            return Connection.ExecuteQuery(sqlstr);
        }

        //Выборка id из таблицы
        public static DataTable GetID(string table, string column, string value)
        {
            // Reads a column literally named Id; a value that matches several rows gives several
            // rows.
            string queryString = string.Format("SELECT Id FROM {0} WHERE {1}='{2}' ", table, column, ConvertText(value));
            return Connection.ExecuteQuery(queryString);
        }

        //выборка данных из выбранного столбца
        public static DataTable LoadData(string columnName1, string tableName, string columnName2, int value)
        {
            string sqlstr = string.Format("SELECT {0} FROM {1} WHERE {2} = '{3}'", columnName1, tableName, columnName2, value);
            return Connection.ExecuteQuery(sqlstr);
        }

        //выборка данных из выбранного столбца
        public static DataTable LoadData(string columnName1, string tableName, string columnName2, bool value)
        {
            // Matches only rows whose column holds 'True' or 'False', exactly as this class writes
            // bools.
            string sqlstr = string.Format("SELECT {0} FROM {1} WHERE {2} = '{3}'", columnName1, tableName, columnName2, value);
            return Connection.ExecuteQuery(sqlstr);
        }

        //выборка данных из выбранного столбца
        public static DataTable LoadData(string columnName1, string tableName)
        {
            
            // No filter and no ORDER BY, so every row comes back in no set order.
            string sqlstr = string.Format("SELECT {0} FROM {1}", columnName1, tableName);
            return Connection.ExecuteQuery(sqlstr);
        }

        //Удаление записи из таблицы
        public static void DeleteRecord(string table, string column, string value)
        {          
            // Deletes every row whose column equals the escaped value, not only the first one.
            string queryString = string.Format("DELETE FROM {0} WHERE {1}='{2}'", table, column, ConvertText(value));
            Connection.ExecuteQuery(queryString);
         
        }

        //Выполняет поиск по заголовку или содержанию отчетов
        public static DataTable SearchData(string column, string table, string column1, string value1, string column2, string value2, string column3, string value3, string column4, int value4)
        {
            // The first pattern matches only at the start of column1 (value1 "ab" finds "abc" but
            // not "cab"); the other two match anywhere in their columns. A % or _ in the values is
            // not escaped and so acts as a wildcard, and value4 is compared unquoted.
            string sqlstr = string.Format("SELECT {0} FROM {1} WHERE ({2} LIKE '{3}%' OR {4} LIKE '%{5}%' OR {6} LIKE '%{7}%') AND {8} = {9}", column, table, column1, ConvertText(value1),  column2, ConvertText(value2), column3, ConvertText(value3), column4, value4);
            return Connection.ExecuteQuery(sqlstr);

        }

        //Экранирует символ одиночной кавычки в тексте
        private static object ConvertText(string text)
        {
            // Doubling a single quote keeps it inside the SQL literal: it's becomes 'it''s'. A
            // null stays null, which string.Format writes as empty text, so it ends up as ''.
            return text != null ? text.Replace("'", "''") : text;
        }

        //Выборка MAX(id) из таблицы
        public static DataTable GetMaxID(string column, string table)
        {
            // On an empty table MAX gives one row whose LargestValue is NULL, not an empty result.
            string queryString = string.Format("SELECT MAX({0})AS LargestValue FROM {1}",column, table);
            return Connection.ExecuteQuery(queryString);
        }

      

        public static DataTable LoadRecords(string tableName, string columnName, int value)
        {

            // Returns all columns of the matching rows; the int is quoted as in LoadData.
            string sqlstr = string.Format("SELECT * FROM {0} WHERE {1} = '{2}'", tableName,  columnName, value);
            return Connection.ExecuteQuery(sqlstr);
        }
    }
}
