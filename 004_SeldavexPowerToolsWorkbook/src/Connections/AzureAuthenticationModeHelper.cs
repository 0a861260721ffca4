/*
 * Reads and writes the OAuth client and instance URL attributes on a data source's connection
 * elements, for the Azure connection classes that hold one of these helpers. The constructor picks
 * which connection list to work on. A getter returns the first non-empty value found in that list,
 * while a setter writes the value to every entry, so reads and writes follow the same list.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Used to share code for all the AzureADOAuth connections.
    /// </summary>
    internal sealed class AzureAuthenticationModeHelper : IAzureADOAuth
    {
        private const string OAUTH_CLIENT_ATTRIBUTE_NAME = "oauth-client";
        private const string INSTANCE_URL_ATTRIBUTE_NAME = "instanceurl";
        private readonly IEnumerable<DataConnection> _connections;

        public AzureAuthenticationModeHelper(Connection connection)
        : this(connection.Raw)
        {
        }

        /// <summary>
        /// Use when creating a connection
        /// </summary>
        /// <param name="connectionXml">The connection xml.</param>
        public AzureAuthenticationModeHelper(IRawDataSourceConnection connectionXml)
        {
            // Named connections are preferred; the plain Connections list is used only when the
            // named list is null or empty.
            _connections = connectionXml?.NamedConnections;
            if (_connections.IsNullOrEmpty())
            {
                _connections = connectionXml.Connections;
            }
        }

        private string? GetRawString(string attrName)
        {
            // Connections are checked in order and the first non-empty value wins. For example, if
            // the first entry's attribute is empty and the second holds a value, the second's
            // value is returned; null means no entry had one.
            foreach (var conn in _connections)
            {
                var attr = new XFeatureFlagTypedAttributeList<string>(conn, attrName, XmlTypeCode.String);
                var rawVal = attr.DefaultNonEmptyValue();
                if (!string.IsNullOrEmpty(rawVal))
                {
                    return rawVal;
                }
            }

            return null;
        }

        private void SetRawString(string attrName, string? value)
        {
            // Every connection in the list is updated, not only the one a later read would stop
            // at.
            foreach (var conn in _connections)
            {
                XFeatureFlagTypedAttributeList<string> attr = new XFeatureFlagTypedAttributeList<string>(conn, attrName, XmlTypeCode.String);
                attr.SetAllOrCreateSingle(value);
            }
        }

        /// <summary>
        /// Gets or sets the oauth client.
        /// </summary>
        /// <value>The oauth client.</value>
        public string? OAuthClient
        {
            get
            {
                return GetRawString(OAUTH_CLIENT_ATTRIBUTE_NAME);
            }
            set
            {
                SetRawString(OAUTH_CLIENT_ATTRIBUTE_NAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the instance URL.
        /// </summary>
        /// <value>URL.</value>
        public string? InstanceURL
        {
            get
            {
                return GetRawString(INSTANCE_URL_ATTRIBUTE_NAME);
            }
            set
            {
                SetRawString(INSTANCE_URL_ATTRIBUTE_NAME, value);
            }
        }
    }
}
