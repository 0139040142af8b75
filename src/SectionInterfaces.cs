/*
 * Declares two contracts: a range with settable start and end plus a read-only length, and a
 * section's title and two names.
 */
namespace ReportManager
{
    #region Interface Definition
    public interface IRange
    {
        int iStart { get; set; }
        int iEnd { get; set; }
        int iLength { get; }
    }

    public interface ISectionInfo
    {
        string Title { get; set; }
        string InternalName { get; set; }
        string LocalizedName { get; set; }
    }
    #endregion //Interface Definition
}
