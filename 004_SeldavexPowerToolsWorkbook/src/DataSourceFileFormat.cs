/*
 * Two data source file formats, Tds and Tdsx, with Tds as default.
 */
namespace Seldavex.PowerTools.Workbook
{
    public enum DataSourceFileFormat
    {
        Tds,
        Tdsx
    }
}
