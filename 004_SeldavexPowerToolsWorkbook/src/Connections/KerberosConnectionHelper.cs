/*
 * Reads and writes the Kerberos host, realm and service attributes of a connection's data
 * connections, through one private string getter and setter keyed by attribute name. The
 * constructor picks the list of data connections once, and every property goes through that list.
 * A read returns the first non-empty value found across the connections. A write updates every
 * connection in the list.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections;

internal sealed class KerberosConnectionHelper : IKerberosConnection, IServiceConnection
{
    private const string HOST_FQDN_ATTRIBUTE_NAME = "kerberos-host";
    private const string REALM_ATTRIBUTE_NAME = "kerberos-realm";
    private const string SERVICE_ATTRIBUTE_NAME = "kerberos-service";
    private readonly IEnumerable<DataConnection> _connections;

    public KerberosConnectionHelper(Connection connection)
        : this(connection.Raw)
    {
    }

    public KerberosConnectionHelper(IRawDataSourceConnection connectionXml)
    {
        // Named connections take precedence, and the plain connection list is used only when there
        // are no named ones.
        _connections = connectionXml?.NamedConnections;
        if (_connections.IsNullOrEmpty())
        {
            _connections = connectionXml.Connections;
        }
    }

    private string GetRawString(string attrName)
    {
        foreach (DataConnection c in _connections)
        {
            var attr = new XFeatureFlagTypedAttributeList<string>(c, attrName, XmlTypeCode.String);
            string value = attr.DefaultNonEmptyValue();
            // Connection order decides the result: if the first connection has an empty realm and
            // the second has one set, the second one's value is returned.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
        }

        return null;
    }

    private void SetRawString(string attrName, string value)
    {
        foreach (DataConnection c in _connections)
        {
            var attr = new XFeatureFlagTypedAttributeList<string>(c, attrName, XmlTypeCode.String);
            // Writes the same value to each connection, so later reads see it whichever connection
            // comes first.
            attr.SetAllOrCreateSingle(value);
        }
    }

    /// <inheritdoc />
    public string Fqdn
    {
        get { return GetRawString(HOST_FQDN_ATTRIBUTE_NAME); }
        set { SetRawString(HOST_FQDN_ATTRIBUTE_NAME, value); }
    }

    /// <inheritdoc />
    public string Realm
    {
        get { return GetRawString(REALM_ATTRIBUTE_NAME); }
        set { SetRawString(REALM_ATTRIBUTE_NAME, value); }
    }

    /// <inheritdoc />
    public string Service
    {
        get { return GetRawString(SERVICE_ATTRIBUTE_NAME); }
        set { SetRawString(SERVICE_ATTRIBUTE_NAME, value); }
    }
}
