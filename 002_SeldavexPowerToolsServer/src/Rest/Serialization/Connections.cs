/*
 * Defines the XML shapes for listing connections, reading one connection and updating one, grouped
 * under the partial Connections class. Reading and updating use different ConnectionType classes,
 * and only the read one is exposed through IConnection.
 */
using System;
using System.Xml.Serialization;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization;

public partial class Connections
{
    [XmlType("tsResponse")]
    public class ConnectionsResponse
    {
        [XmlElement("connections")]
        public ConnectionsType Connections { get; set; } = new();

        public class ConnectionsType
        {
            [XmlElement("connection")]
            public ConnectionType[] Connection { get; set; } = Array.Empty<ConnectionType>();
        }
    }

    [XmlType("tsResponse")]
    public class ConnectionResponse
    {
        [XmlElement("connection")]
        public ConnectionType Connection { get; set; }
    }

    /// <summary>
    /// This is the read-side connection. It carries id and type but no password fields, and
    /// ServerPort stays a string exactly as sent.
    /// </summary>
    public class ConnectionType : IConnection
    {
        [XmlAttribute("id")]
        public Guid Id { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("serverAddress")]
        public string ServerAddress { get; set; }

        [XmlAttribute("serverPort")]
        public string ServerPort { get; set; }

        [XmlAttribute("userName")]
        public string Username { get; set; }
    }

    [XmlType("tsRequest")]
    public class UpdateConnectionRequest
    {
        [XmlElement("connection")]
        public ConnectionType Connection { get; set; }

        public class ConnectionType
        {
            [XmlAttribute("serverAddress")]
            public string ServerAddress { get; set; }

            [XmlAttribute("serverPort")]
            public string ServerPort { get; set; }

            [XmlAttribute("userName")]
            public string Username { get; set; }

            [XmlAttribute("password")]
            public string Password { get; set; }

            [XmlAttribute("embedPassword")]
            public string EmbedPassword { get; set; }
        }
    }
}
