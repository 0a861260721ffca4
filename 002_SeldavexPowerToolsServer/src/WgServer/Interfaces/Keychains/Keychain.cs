/*
 * Holds a set of connections and serializes them into one keychain element that wraps each
 * connection's own element, optionally with passwords masked. Duplicates, as judged by the set's
 * equality, are kept once. Output order follows the set's enumeration order.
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
    public class Keychain : IKeychain
    {
        private readonly HashSet<IKeychainConnection> _connections;

        public Keychain()
        {
            _connections = new HashSet<IKeychainConnection>();
        }

        public Keychain(IEnumerable<IKeychainConnection> connections)
        {
            // A null sequence gives an empty keychain, and null entries are dropped rather than
            // rejected.
            connections ??= Enumerable.Empty<IKeychainConnection>();
            _connections = new HashSet<IKeychainConnection>(connections.Where(x => x != null));
        }

        /// <summary>
        /// The cast selects the IEnumerable constructor; without it, the call would bind to this
        /// params constructor itself.
        /// </summary>
        public Keychain(params IKeychainConnection[] connections) : this((IEnumerable<IKeychainConnection>)connections)
        {
        }

        public void AddConnection(IKeychainConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            _connections.Add(connection);
        }

        public void ClearConnections()
        {
            _connections.Clear();
        }

        public IEnumerable<IKeychainConnection> Connections()
        {
            return _connections.AsEnumerable();
        }

        public string BuildKeychainXml(bool maskSensitiveData)
        {
            // Can't generate without a connection
            if (!_connections.Any())
            {
                // An empty keychain produces an empty string, not an empty keychain element, so
                // callers can test the result for emptiness.
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            var xws = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true
            };

            using (var writer = XmlWriter.Create(stringBuilder, xws))
            {
                writer.WriteStartElement("keychain");
                writer.WriteAttributeString("version", "6.3");

                foreach (var connection in _connections)
                {
                    if (connection != null)
                    {
                        // Each connection writes its own element into the shared writer and
                        // receives the same mask flag.
                        connection.WriteConnectionElement(writer, maskSensitiveData);
                    }
                }

                writer.WriteEndElement();
            }

            // The builder is read only after the using block, so the disposed writer has already
            // flushed into it.
            return stringBuilder.ToString();
        }

        public override string ToString()
        {
            return BuildKeychainXml(maskSensitiveData: true);
        }
    }
}
