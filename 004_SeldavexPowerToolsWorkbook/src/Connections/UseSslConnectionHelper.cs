/*
 * Reads and writes the use-ssl attribute on the connection elements of one raw data source
 * connection. The constructor chooses which element list to use, and the getter and setter both
 * walk that same list.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections
{
    internal sealed class UseSslConnectionHelper : ISslConnection
    {
        private const string SSL_ATTRIBUTE_NAME = "use-ssl";
        private const string TRUE_VALUE = "true";

        private readonly IEnumerable<DataConnection> _connections;

        public UseSslConnectionHelper(Connection connection) : this(connection.Raw) { }
        public UseSslConnectionHelper(IRawDataSourceConnection connectionXml)
        {
            // Named connections take priority; the unnamed list is used only when the named list
            // is null or empty.
            _connections = connectionXml?.NamedConnections;
            if (_connections.IsNullOrEmpty()) {
                // This is an unnamed connection
                _connections = connectionXml.Connections;
            }
        }

        public bool RequiresSsl
        {
            get
            {
                foreach (var xmlConnection in _connections)
                {
                    var attr = new XFeatureFlagTypedAttributeList<string>(xmlConnection, SSL_ATTRIBUTE_NAME, System.Xml.Schema.XmlTypeCode.String);
                    string value = attr.DefaultNonEmptyValue();

                    // The match ignores case, so "TRUE" or "True" also counts, while any other
                    // value, such as "1", counts as off.
                    if (value != null && SeldavexConstants.CaseInsensitiveStringComparer.Equals(value, TRUE_VALUE))
                    {
                        return true; // When any connection has use-ssl enabled, return true
                    }
                }
                
                // Reached for an empty list or when no element holds a true value.
                return false;
            }
            set
            {
                // There may be more than one set of connection-level configurations, so act accordingly
                foreach (var connection in _connections)
                {
                    var attr = new XFeatureFlagTypedAttributeList<string>(connection, SSL_ATTRIBUTE_NAME, System.Xml.Schema.XmlTypeCode.String);
                    // Turning SSL off clears the attribute on each element instead of writing
                    // false. Turning it on writes "true" to every element, so the getter then
                    // reports true.
                    if (!value)
                    {
                        attr.Clear();
                    }
                    else
                    {
                        attr.SetAllOrCreateSingle(TRUE_VALUE);
                    }
                }
            }
        }
    }
}
