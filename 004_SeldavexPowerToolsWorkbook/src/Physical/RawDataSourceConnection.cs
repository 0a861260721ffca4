/*
 * Holds the data connections read from the workbook, plus optional named-connection entries that
 * each group further connections. The constructor checks the inputs, and the properties then
 * expose read-only views of them. The name, caption and type getters scan the named entries in
 * order and return the first usable result, or null. Setting the caption writes to every named
 * entry, and is allowed only when at least one exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.Physical
{
    [Obfuscation(Exclude = true)]
    internal sealed class RawDataSourceConnection : IRawDataSourceConnection
    {
        private readonly IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType> _namedConnections;

        internal RawDataSourceConnection(IEnumerable<DataConnection> xmlConnections,
                                         IEnumerable<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType> namedConnections)
        {
            Guard.AgainstNullOrEmpty(xmlConnections, nameof(xmlConnections));
            Connections = xmlConnections;

            if (namedConnections != null)
            {
                foreach (var nc in namedConnections)
                {
                    // Any named entry with no inner connections makes construction fail with
                    // ArgumentException, so each stored entry has connections to inspect later.
                    if (nc.Connection.IsNullOrEmpty())
                    {
                        throw new System.ArgumentException("Named connections must have at least one non-named connection.");
                    }
                }
            }

            // A null argument becomes an empty sequence, so the getters below can enumerate
            // without null checks, and IsNamedConnection reports false.
            _namedConnections = namedConnections ?? Enumerable.Empty<DataConnection.NamedConnectionsLocalType.NamedConnectionLocalType>();
        }

        public IEnumerable<DataConnection> Connections { get; }
        public bool IsNamedConnection => !_namedConnections.IsNullOrEmpty();
        public string NamedConnectionName
        {
            get
            {
                // The first entry whose name yields a non-empty value wins. For example, entries
                // named null and "Sales" give "Sales". If no entry has one, the result is null.
                foreach (var nc in _namedConnections)
                {
                    var name = nc.Name?.DefaultNonEmptyValue();
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                }

                return null;
            }
        }

        public string NamedConnectionCaption
        {
            get
            {
                foreach (var nc in _namedConnections)
                {
                    var displayCaption = nc.GetDisplayCaption();
                    if (!string.IsNullOrEmpty(displayCaption))
                    {
                        return displayCaption;
                    }
                }

                return null;
            }
            set
            {
                // Without named entries the loop below would do nothing, so the call is rejected
                // instead of being silently ignored.
                if (!IsNamedConnection)
                {
                    throw new System.InvalidOperationException($"{nameof(NamedConnectionCaption)} can only be set when {nameof(IsNamedConnection)} is true.");
                }

                foreach (var nc in _namedConnections)
                {
                    nc.SetDisplayCaption(value);
                }
            }
        }
        /// <summary>
        /// Flattens the inner connections of all named entries, keeping entry order.
        /// </summary>
        public IEnumerable<DataConnection> NamedConnections => _namedConnections.SelectMany(nc => nc.Connection);

        public IConnectionType ConnectionType => Seldavex.PowerTools.Workbook.Connections.ConnectionType.FromFeatureFlaggedConnection(Connections);

        public IConnectionType NamedConnectionType
        {
            get
            {
                // Returning null here keeps the result separate from ConnectionType, which reads
                // the main connections.
                if (!IsNamedConnection)
                {
                    return null;
                }

                foreach (var nc in _namedConnections)
                {
                    // The first entry whose connections resolve to a non-null type decides the
                    // result.
                    var connectionType = Seldavex.PowerTools.Workbook.Connections.ConnectionType.FromFeatureFlaggedConnection(nc.Connection);
                    if (connectionType != null)
                    {
                        return connectionType;
                    }
                }
                return null;
            }
        }
    }
}
