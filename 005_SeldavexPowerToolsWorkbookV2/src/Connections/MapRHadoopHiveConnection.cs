namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using Seldavex.PowerTools.Workbook.Connections;

    /// <summary>
    /// Defines the <see cref="MapRHadoopHiveConnection" />.
    /// </summary>
    [SeldavexConnectionType("maprhadoophive")]
    public sealed class MapRHadoopHiveConnection : HadoopConnectionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapRHadoopHiveConnection"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal MapRHadoopHiveConnection(IDataSourceConnectionContext context) : base(context)
        {
        }
    }
}
