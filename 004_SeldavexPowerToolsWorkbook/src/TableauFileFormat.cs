/*
 * Two workbook file formats; Twb is the zero default.
 */
namespace Seldavex.PowerTools.Workbook
{
    public enum TableauFileFormat
    {
        Twb,
        Twbx
    }
}
