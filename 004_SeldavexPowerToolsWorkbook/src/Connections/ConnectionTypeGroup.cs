/*
 * Defines named groups that prefix connection type tokens, as in group:type-subtype, and turns the
 * part after the colon into a composite ConnectionType. ConnectionType.FromClass finds a group
 * through Get and then calls GetConnectionType, which resolves the base and optional subtype
 * tokens back through FromClass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public sealed class ConnectionTypeGroup : IConnectionTypeGroup, IEquatable<IConnectionTypeGroup>
        , IEquatable<ConnectionTypeGroup?>
    {
        public static readonly ConnectionTypeGroup CloudFile = new ConnectionTypeGroup(CloudFileGroupToken);

        public const string CloudFileGroupToken = "cloudfile";

        /// <summary>
        /// Declared after CloudFile so that field is already set when this array is initialized;
        /// Get searches only these entries.
        /// </summary>
        private static readonly ConnectionTypeGroup[] _all = new ConnectionTypeGroup[]
        {
            CloudFile
        };

        public static ConnectionTypeGroup[] GetAll()
        {
            return _all;
        }

        private ConnectionTypeGroup(string groupToken)
        {
            Token = groupToken;
        }

        public string Token { get; }

        /// <summary>
        /// Ordinal exact match. For an unknown group it returns null, and FromClass then treats the
        /// whole string as a plain token.
        /// </summary>
        public static ConnectionTypeGroup? Get(string groupToken)
        {
            Guard.AgainstNull(groupToken, nameof(groupToken));
            return _all.FirstOrDefault(x => string.Equals(x.Token, groupToken, StringComparison.Ordinal));
        }

        public ConnectionType? GetConnectionType(string connectionTypeToken)
        {
            if (string.IsNullOrEmpty(connectionTypeToken))
            {
                return null;
            }

            IConnectionType? subType = null;
            // Splits at the first dash only when that dash is neither first nor last.
            // "googledrive-excel-direct" gives base "googledrive" and subtype "excel-direct",
            // while "-x" or "x-" keep the whole string as the base with no subtype.
            var dash = connectionTypeToken.IndexOf('-', StringComparison.Ordinal);
            if (dash > 0 && (dash + 1) < connectionTypeToken.Length)
            {
                subType = ConnectionType.FromClass(connectionTypeToken.Substring(dash + 1));
                connectionTypeToken = connectionTypeToken.Substring(0, dash);
            }

            // FromClass returns an instance for any non-null token, so an unrecognised base
            // becomes an unknown type here. Every call returns a new grouped copy.
            return new ConnectionType(ConnectionType.FromClass(connectionTypeToken)!, this, subType);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as IConnectionTypeGroup);
        }

        public bool Equals(IConnectionTypeGroup? other)
        {
            return other != null &&
                   string.Equals(Token, other.Token, StringComparison.Ordinal);
        }

        public bool Equals(ConnectionTypeGroup? other)
        {
            return Equals((IConnectionTypeGroup?)other);
        }

        public override int GetHashCode()
        {
            return -524128606 + EqualityComparer<string>.Default.GetHashCode(Token);
        }

        /// <summary>
        /// EqualityComparer.Default goes through IEquatable and so compares by Token, which makes
        /// distinct instances with the same token equal and handles nulls.
        /// </summary>
        public static bool operator ==(ConnectionTypeGroup? group1, ConnectionTypeGroup? group2)
        {
            return EqualityComparer<ConnectionTypeGroup?>.Default.Equals(group1, group2);
        }

        public static bool operator !=(ConnectionTypeGroup? group1, ConnectionTypeGroup? group2)
        {
            return !(group1 == group2);
        }
    }
}
