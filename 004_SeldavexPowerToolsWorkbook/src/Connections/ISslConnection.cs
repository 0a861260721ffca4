/*
 * Implemented by connections that can demand SSL through a single flag.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface ISslConnection
    {
        bool RequiresSsl { get; set; }
    }
}
