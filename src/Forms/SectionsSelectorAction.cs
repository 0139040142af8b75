/*
 * The three output actions that a sections selector can be asked to perform.
 */
using System;
using System.Windows.Forms;

namespace ReportManager.Forms
{
    #region Type Definition
    public enum SectionsSelectorAction
    {
        Export,
        Print,
        PrintPreview,
    }
    #endregion //Type Definition
}
