/*
 * Names the datasource file formats TDS and TDSX, plus AutoDetect.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public enum DataSourceFileFormat
    {
        AutoDetect,
        Tds,
        Tdsx,
    }
}
