/*
 * Enumerates report parameter kinds, numbered from Header at 0 to IBAN at 4.
 */
using System;

namespace ReportManager.Enum
{
    public enum ReportParams
    {
        Header=0,
        Filter,
        Warehouse,
        Destination,
        IBAN
    }
}
