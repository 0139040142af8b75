/*
 * Alignment choices for a div; Center is an alias of Default, both 1.
 */
using System;
using System.Windows.Forms;

using Utilities.Extensions;

namespace ReportManager.ReportParsers
{
    #region Type Definition
    public enum eDivAlign
    {
        Left, Default, Center = Default, Right
    }
    #endregion //Type Definition
}
