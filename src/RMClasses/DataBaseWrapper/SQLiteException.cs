/*
 * Exception carrying only a message, with no members of its own.
 */
using System;

namespace ReportManager.RMClasses.DataBaseWrapper
{
    public class SQLiteException : Exception
    {
        public SQLiteException(string message) : base(message) { }
    }
}
