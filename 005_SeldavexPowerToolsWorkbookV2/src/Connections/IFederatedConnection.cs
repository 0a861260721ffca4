using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// A connection whose child connections are stored as named connections.
    /// </summary>
    internal interface IFederatedConnection
    {
        IEnumerable<IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>> GetNamedConnections();
    }
}
