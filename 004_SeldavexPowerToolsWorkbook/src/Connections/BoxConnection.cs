/*
 * Registers a cloud file connection under the "box" type, adding nothing to CloudFileConnection.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    [SeldavexConnectionType("box")]
    public sealed class BoxConnection : CloudFileConnection
    {
        internal BoxConnection(IRawDataSourceConnection xml)
            : base(xml)
        {
        }
    }
}
