using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Represents a single data source connection.
    /// There are many possible connection types. Properties are dependent on the specific connection type.
    /// </summary>
    public interface IDataSourceConnection
    {
        /// <summary>
        /// Gets the raw <see cref="IRawDataSourceConnection"/> instance.
        /// </summary>
        IRawDataSourceConnection Raw { get; }

        /// <summary>
        /// Gets the type of this connection. The connection type informs you of the interface you should cast to.
        /// For specific connection-type properties, select the appropriate interface from <see cref="IDataSourceConnection" />.
        /// </summary>
        IConnectionType ConnectionType { get; }

        /// <summary>
        /// The authentication mode stored in the workbook for this connection.
        /// </summary>
        WorkbookAuthMode WorkbookAuthMode { get; }

        /// <summary>
        /// Gets the data source with which this connection is associated.
        /// </summary>
        IDataSource DataSource { get; }

        /// <summary>
        /// Options that control how the connection prepares its data.
        /// </summary>
        IDataPreparationOptions DataPreparation { get; }
    }
}
