/*
 * Main connection type, adding channel and server user id attributes and an optional set of
 * federated connections. The federated set is not stored as text. Whenever the federated-keychain
 * attribute is read, OnGetAttribute rebuilds it as a nested keychain XML string, and while any
 * federated connection exists the password is wiped. The write override sets a masking flag for
 * the length of the base write, so nested passwords follow the same masking as the outer element.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Connections;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains
{
    public class KeychainConnection : BaseKeychainConnection, IKeychainConnection
    {
        public const string CHANNEL_KEY = "channel";
        public const string SERVER_USER_ID_KEY = "server-userid";
        public const string FEDERATED_KEYCHAIN_KEY = "federated-keychain";
        public const string EMBEDDED_USER_KEYCHAIN = "embedded-user-keychain";

        /// <summary>
        /// Created on the first AddFederatedConnection, so null means no federated connection was
        /// ever added.
        /// </summary>
        private HashSet<IFederatedKeychainConnection>? _federatedConnections;
        /// <summary>
        /// True only while a masked write is in progress. FederatedKeychainAttributeValue reads it
        /// when the hook rebuilds the nested keychain.
        /// </summary>
        private bool _maskFederatedPasswords;

        public KeychainConnection()
        {
            // These placeholders make the three attributes go into the value element whenever they
            // later get a value.
            SetAttributePosition(PASSWORD_KEY, KeychainConnectionAttributePosition.Value);
            SetAttributePosition(FEDERATED_KEYCHAIN_KEY, KeychainConnectionAttributePosition.Value);
            SetAttributePosition(SERVER_USER_ID_KEY, KeychainConnectionAttributePosition.Value);
        }

        /// <summary>
        /// This constructor chains to the base constructor, not the default one above, so the three
        /// placeholders are not created. ServerUserId and Username start at the Connection
        /// position, and only embedded-user-keychain is moved to the value element.
        /// </summary>
        public KeychainConnection(long serverUserId, string username)
        {
            this.ServerUserId = serverUserId;
            this.Username = username;

            SetAttributePosition(EMBEDDED_USER_KEYCHAIN, KeychainConnectionAttributePosition.Value);
            this.SetAttribute(EMBEDDED_USER_KEYCHAIN, "true");
        }

        public static KeychainConnection TableauServerConnection(string channel, long? serverUserId = null, string? dbName = null, string? server = null, string? username = null, string? password = null)
        {
            // The initializer runs after the default constructor, so password and server user id
            // keep their value-element position. Arguments left null create attributes with null
            // values, which are not written.
            return new KeychainConnection
            {
                Class = "sqlproxy",
                Username = username,
                Password = password,
                Channel = channel,
                ServerUserId = serverUserId,
                DatabaseName = dbName,
                Server = server
            };
        }

        public string? Channel
        {
            get => GetAttribute(CHANNEL_KEY)?.Value;
            set => SetAttribute(CHANNEL_KEY, value);
        }

        public long? ServerUserId
        {
            get => GetInt64Attribute(SERVER_USER_ID_KEY);
            set => SetInt64Attribute(SERVER_USER_ID_KEY, value);
        }

        public IEnumerable<IFederatedKeychainConnection> FederatedConnections()
        {
            if (_federatedConnections != null)
            {
                return _federatedConnections.AsEnumerable();
            }

            return Enumerable.Empty<IFederatedKeychainConnection>();
        }

        public void AddFederatedConnection(IFederatedKeychainConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (_federatedConnections == null)
            {
                _federatedConnections = new HashSet<IFederatedKeychainConnection>();
            }

            _federatedConnections.Add(connection);
        }

        public void ClearFederatedConnections()
        {
            // Returns early when no federated connection was ever added. Otherwise it also nulls
            // the stored attribute value, though the hook recomputes it on the next read.
            if (_federatedConnections == null)
            {
                return;
            }

            _federatedConnections.Clear();
            ClearAttributeValue(FEDERATED_KEYCHAIN_KEY);
        }

        public override void WriteConnectionElement(XmlWriter writer, bool maskSensitiveData)
        {
            // Set before writing because the base writer reads every attribute through
            // GetAttribute and so through OnGetAttribute, which builds the nested keychain.
            _maskFederatedPasswords = maskSensitiveData;
            try
            {
                base.WriteConnectionElement(writer, maskSensitiveData);
            }
            finally
            {
                // Reset in finally, even if writing throws, so later plain reads of the attribute
                // build the unmasked nested keychain.
                _maskFederatedPasswords = false;
            }
        }

        protected override KeychainConnectionAttribute? OnGetAttribute(string name, KeychainConnectionAttribute? existingAttr)
        {
            if (name == FEDERATED_KEYCHAIN_KEY)
            {
                // Recomputed on every read, so the value always matches the current federated set
                // and is null when the set is empty.
                existingAttr!.Value = FederatedKeychainAttributeValue();
            }
            else if (name == PASSWORD_KEY)
            {
                var hasFederatedConnections = _federatedConnections?.Any() == true;
                if (hasFederatedConnections)
                {
                    // This overwrites the stored password rather than hiding it, so clearing the
                    // federated connections later does not bring the password back.
                    existingAttr!.Value = null;
                }
            }

            // The same object is returned, so for this class GetAttribute never replaces or
            // removes the stored entry.
            return existingAttr;
        }

        private string? FederatedKeychainAttributeValue()
        {
            // A null result leaves the federated-keychain attribute unwritten.
            if (_federatedConnections == null || !_federatedConnections.Any())
            {
                return null;
            }

            // Need to push this content out to a keychain XML, then feed that into this connection
            var stringBuilder = new StringBuilder();
            var xws = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true
            };

            using (var writer = XmlWriter.Create(stringBuilder, xws))
            {
                writer.WriteStartElement("keychain");
                writer.WriteAttributeString("version", "6.3");

                foreach (var connection in _federatedConnections)
                {
                    // This string becomes an attribute value, and output masking checks only the
                    // password name, so nested passwords are masked here while this connection is
                    // written masked (the display form) and left in clear otherwise.
                    connection.WriteConnectionElement(writer, maskSensitiveData: _maskFederatedPasswords);
                }

                writer.WriteEndElement();
            }

            return stringBuilder.ToString();
        }
    }
}
