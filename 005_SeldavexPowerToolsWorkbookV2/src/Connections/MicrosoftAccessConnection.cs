namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    using System.Collections.Generic;
    using Seldavex.PowerTools.Workbook.Connections;
    using Seldavex.PowerTools.Workbook.Connections.Relations;
    using Seldavex.PowerTools.Workbook.Physical;

    /// <summary>
    /// Defines the <see cref="MicrosoftAccessConnection" />.
    /// </summary>
    [SeldavexConnectionType("msaccess")]
    public sealed class MicrosoftAccessConnection : DataSourceConnection, IFileBasedConnection, ICustomSqlConnection, ITableSpecificConnection
    {
        /// <summary>
        /// Defines the _customSql.
        /// </summary>
        private readonly ICustomSqlConnection _customSql;

        /// <summary>
        /// Defines the _tables.
        /// </summary>
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// Initializes a new instance of the <see cref="MicrosoftAccessConnection"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDataSourceConnectionContext"/>.</param>
        internal MicrosoftAccessConnection(IDataSourceConnectionContext context) : base(context)
        {
            // Both helpers wrap the same Raw object, so table and custom SQL listings come from
            // one underlying connection.
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        /// <summary>
        /// GetTableNames
        /// </summary>
        /// <returns>The <see cref="IEnumerable{String}"/>.</returns>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        /// <summary>
        /// The GetTables.
        /// </summary>
        /// <returns>The <see cref="IConnectionRelation"/> array.</returns>
        public IConnectionRelation[] GetTables() => _tables.GetTables();

        /// <summary>
        /// The GetCustomSqlQueries.
        /// </summary>
        /// <returns>The <see cref="IReadOnlyList{ICustomSqlQuery}"/>.</returns>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        /// <inheritdoc />
        public string FileName
        {
            // Unlike the extract connection, this type stores its path in the raw file name
            // setting, not in the database name setting.
            get => GetRawString(c => c.FileName);
            set => SetRawString(c => c.FileName, value);
        }
    }
}
