/*
 * A Hortonworks Hive connection that takes all of its Hadoop settings from HadoopConnectionBase.
 */
namespace Seldavex.PowerTools.Workbook.Connections;

[SeldavexConnectionType("hortonworkshadoophive")]
public sealed class HortonworksHadoopHiveConnection : HadoopConnectionBase,
                                                       IDatabaseConnection
{
    internal HortonworksHadoopHiveConnection(Physical.IRawDataSourceConnection xml)
        : base(xml)
    {
    }

    /// <inheritdoc />
    public string DatabaseName
    {
        // DatabaseName reads and writes the raw schema attribute, not a database-name attribute.
        get { return RawSchema; }
        set { RawSchema = value; }
    }
}
