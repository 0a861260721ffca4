/*
 * Maps a boolean SSL requirement onto the sslmode values of a data source's connections, using the
 * literal require as the true value. The constructor picks the named connections, or the plain
 * connections when there are none. Both accessors iterate that chosen sequence on every call.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    internal sealed class SslModeConnectionHelper : ISslConnection
    {
        private const string TRUE_VALUE = "require";
        
        private readonly IEnumerable<DataConnection> _connections;

        public SslModeConnectionHelper(Connection connection) : this( connection.Raw )
        {
        }

        public SslModeConnectionHelper(IRawDataSourceConnection connectionXml)
        {
            _connections = connectionXml?.NamedConnections;

            // default to main connection on snowflake, dunno why, but this is the
            // shipping behavior of the extension
            if (_connections.IsNullOrEmpty())
            {
                _connections = connectionXml.Connections;
            }
        }
        
        public bool RequiresSsl
        {
            get
            {
                foreach (var c in _connections)
                {
                    var val = c.SslMode.DefaultNonEmptyValue();

                    // Returns true if any connection's default sslmode is exactly require; a
                    // different case such as Require reads as false.
                    if (val != null && SeldavexConstants.CaseSensitiveStringComparer.Equals(val, TRUE_VALUE))
                    {
                        return true;
                    }
                }

                return false;
            }
            set
            {
                foreach (var c in _connections)
                {
                    if (value)
                    {
                        c.SslMode.SetAllOrCreateSingle(TRUE_VALUE);    
                    }
                    else
                    {
                        // Clearing removes sslmode rather than writing a false value, so the
                        // getter then finds nothing and returns false.
                        c.SslMode.Clear();
                    }
                }
            }
        }
    }
}
