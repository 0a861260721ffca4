/*
 * Yields the named connections of a federated connection as a sequence of sequences of named
 * connection records.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

internal interface IFederatedConnection
{
    IEnumerable<IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>> GetNamedConnections();
}
