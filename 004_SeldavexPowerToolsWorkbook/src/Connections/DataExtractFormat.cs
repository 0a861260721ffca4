/*
 * Extract file formats; Unknown, the zero default, carries no stored string.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum DataExtractFormat : byte
    {
        Unknown,
        [SeldavexValue("dataengine")]
        Tde,
        [SeldavexValue("hyper")]
        Hyper
    }
}
