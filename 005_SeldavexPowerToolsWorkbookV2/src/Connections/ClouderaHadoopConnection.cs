/*
 * Maps the hadoophive connection type onto HadoopConnectionBase unchanged; the internal
 * constructor only forwards the context, so instances are created only inside this assembly.
 */
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents a Cloudera Hadoop connection.
    /// </summary>
    [SeldavexConnectionType("hadoophive")]
    public sealed class ClouderaHadoopConnection :
        HadoopConnectionBase
    {
        internal ClouderaHadoopConnection(IDataSourceConnectionContext context)
            : base(context)
        {
        }
    }
}
