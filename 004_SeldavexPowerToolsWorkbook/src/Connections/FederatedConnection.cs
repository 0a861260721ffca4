namespace Seldavex.PowerTools.Workbook.Connections;

using System.Collections.Generic;
using System.Linq;
using Collections.Generic;
using Physical;

/// <summary>
///   Represents a connection to a TDS/TWB/etc.; i.e. a connection to *another* Tableau artifact.
/// </summary>
/// <remarks>
///   The connections inside a "federated" connection are exposed as named connections, grouped by name.
/// </remarks>
[SeldavexConnectionType("federated")]
public sealed class FederatedConnection : Connection, IFederatedConnection
{
    internal FederatedConnection(IRawDataSourceConnection xml) : base(xml)
    {
    }

    /// <summary>
    /// Named connections from all connections are grouped by name, with null entries dropped. When
    /// Raw or Connections is null, an empty sequence is returned instead of null.
    /// </summary>
    IEnumerable<IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>> IFederatedConnection.
        GetNamedConnections() =>
        Raw?.Connections?.Where(c => c?.NamedConnections != null)
                           .SelectMany(c => c.NamedConnections) // /namedConnections
                           ?.SelectMany(ncs => ncs.NamedConnection) // /namedConnection
                           ?.ExceptNulls()
                           ?.GroupBy(nc => nc.Name.DefaultNonEmptyValue())
             ?? Enumerable.Empty<IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>>();
}
