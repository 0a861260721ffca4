namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using Seldavex.PowerTools.Workbook.Connections;
    using Seldavex.PowerTools.Workbook.Physical;

    /// <summary>
    /// Defines the <see cref="HortonworksHadoopHiveConnection" />.
    /// </summary>
    [SeldavexConnectionType("hortonworkshadoophive")]
    public sealed class HortonworksHadoopHiveConnection : HadoopConnectionBase, IDatabaseConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HortonworksHadoopHiveConnection"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal HortonworksHadoopHiveConnection(IDataSourceConnectionContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets or sets the DatabaseName.
        /// </summary>
        public string DatabaseName
        {
            // For this Hive connection the database name lives in the raw schema setting, not in
            // the database name setting the other connections use.
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
        }
    }
}
