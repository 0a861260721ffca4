namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a connection to a Hive server over MapR authentication.
/// </summary>
[SeldavexConnectionType("maprhadoophive")]
public sealed class MapRHadoopHiveConnection : HadoopConnectionBase
{
    /// <summary>
    /// All settings come from HadoopConnectionBase. There is no database name, unlike the
    /// Hortonworks connection.
    /// </summary>
    internal MapRHadoopHiveConnection(Physical.IRawDataSourceConnection xml)
        : base(xml)
    {
    }
}
