using Seldavex.PowerTools.Workbook.Attributes;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// The type string "hadoophive" maps to this class; all behaviour comes from the Hadoop base.
    /// </summary>
    [TableauConnectionType("hadoophive")]
    public sealed class ClouderaHadoopConnection : HadoopConnectionBase
    {
        internal ClouderaHadoopConnection(IRawDataSourceConnection xml)
            : base(xml)
        {
        }
    }
}
