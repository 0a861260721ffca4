/*
 * A dashboard zone that shows a web page at a settable URL.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardWebPage : IDashboardZone
    {
        string Url { get; set; }
    }
}
