/*
 * Binds the "googledrive" connection type to CloudFileConnection and adds no members of its own.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

[SeldavexConnectionType("googledrive")]
public sealed class GoogleDriveConnection : CloudFileConnection
{
    internal GoogleDriveConnection(IRawDataSourceConnection xml)
        : base(xml)
    {
    }
}
