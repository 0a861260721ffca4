/*
 * Maps a keyinfo response carrying a key name, modulus and exponent as strings, plus a session
 * token, key id and supported symmetric algorithm list.
 */
namespace Seldavex.PowerTools.Server.WgServer.Serialization
{
    using global::System;
    using global::System.IO;
    using global::System.Security.Cryptography;
    using global::System.Xml.Serialization;

    [XmlType("keyinfo")]
    public partial class KeyInfo
    {
        [XmlElement("keyname")]
        public string KeyName { get; set; }

        [XmlElement("modulus")]
        public string Modulus { get; set; }

        [XmlElement("exponent")]
        public string Exponent { get; set; }

        [XmlElement("session_token")]
        public string SessionToken { get; set; }

        [XmlElement("key_id")]
        public string KeyId { get; set; }

        /// <summary>
        /// A public field rather than a property; XmlSerializer still reads it from its element.
        /// </summary>
        [XmlElement("supported_symmetric_algorithms")]
        public string SupportedSymmetricAlgorithms;
    }
}
