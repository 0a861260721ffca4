/*
 * Reads the named connections out of a federated connection's raw record. It flattens every
 * connection's named-connection lists into one sequence and groups the entries by name.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("federated")]
    public sealed class FederatedConnection : DataSourceConnection, IFederatedConnection, IDataSourceConnection
    {
        internal FederatedConnection(IDataSourceConnectionContext context) : base(context)
        {
        }

        /// <summary>
        /// Nulls are dropped before grouping, and entries from different connections that share a
        /// key land in one group. If Raw or its Connections list is null, the method returns an
        /// empty sequence instead of null.
        /// </summary>
        public IEnumerable<IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>> GetNamedConnections()
        {
            return Raw?.Connections?
                       .SelectMany(c => c?.NamedConnections)
                       .SelectMany(ncs => ncs.NamedConnection)
                       .ExceptNulls()
                       .GroupBy(nc => nc.Name.DefaultNonEmptyValue())
                   ?? Enumerable.Empty<IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>>();
        }
    }
}
