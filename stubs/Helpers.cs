// Stand-ins for two of the maker's libraries that can't be had: Common.Helper's Logger, which here
// writes to the trace output, and StandardHelper's ReportFormat.
using System;
using System.Diagnostics;

namespace Common.Helper
{
    public static class Logger
    {
        public static void Error(Exception exception, int code)
        {
            Trace.WriteLine(string.Format("Error {0}: {1}", code, exception.Message));
        }
    }
}

namespace StandardHelper.Enum
{
    public enum ReportFormat
    {
        PDF,
        Excel
    }
}
