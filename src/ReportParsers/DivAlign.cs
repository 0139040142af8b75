/*
 * Converts text to an eDivAlign member ignoring letter case; null or empty text gives Default, and
 * a failed parse is logged, then also gives Default.
 */
using System;

namespace ReportManager.ReportParsers
{
    public class DivAlign
    {
        public static eDivAlign ToEnum(string _Value)
        {
            if (string.IsNullOrEmpty(_Value)) return eDivAlign.Default;
            try
            {
                return (eDivAlign)Enum.Parse(typeof(eDivAlign), _Value, true);
            }
            catch (Exception ex) { Logger.EventLogger.WriteEntry("CM/ RM", "Message:\r\n" + ex.Message + "\r\nStackTrace:\r\n" + ex.StackTrace); return eDivAlign.Default; }

        }

    }
}
