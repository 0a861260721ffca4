/*
 * Registers a Hadoop connection under the "hadoophive" type; its behaviour comes entirely from
 * HadoopConnectionBase.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    [SeldavexConnectionType("hadoophive")]
    public sealed class ClouderaHadoopConnection : HadoopConnectionBase
    {
        internal ClouderaHadoopConnection(IRawDataSourceConnection xml)
            : base(xml)
        {
        }
    }
}
